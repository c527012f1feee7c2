using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PeldaVex.Tests
{
    /// <summary>
    /// Gives each test an empty registry and LocalAppData in a temporary folder. Mono reads HOME once
    /// at start-up, so this process's registry is moved through Mono's own KeyHandler fields; the
    /// programs it starts get HOME, MONO_REGISTRY_PATH and localappdata.
    /// </summary>
    public abstract class AddinTest : IDisposable
    {
        protected const string Printer = @"Software\Evriza PDF Creator (Printer)";
        protected const string Settings = @"Software\Evriza PDF Creator (Settings)\";
        protected const string Devices = @"Software\Microsoft\Windows NT\CurrentVersion\Devices";
        protected const string Ribbon = Settings + "ribbon";
        protected const string PriorOutputFile = @"C:\Users\me\Documents\last.pdf";
        protected static readonly string AddinFolder = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory);
        protected static readonly string EvrizaFolder = Path.GetDirectoryName(AddinFolder);
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "PeldaVex.Tests", Guid.NewGuid().ToString("N"));

        static AddinTest()
        {
            // The regedit.exe stand-in, which RegistryHelper.RunRegFile starts by its bare name.
            string regedit = Path.Combine(Path.GetDirectoryName(EvrizaFolder), "regedit");
            Environment.SetEnvironmentVariable("PATH", regedit + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        protected AddinTest()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("HOME", Folder);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Folder, "machine"));
            Environment.SetEnvironmentVariable("localappdata", Path.Combine(Folder, "local"));
            Type handler = typeof(Registry).Assembly.GetType("Microsoft.Win32.KeyHandler");
            Func<string, FieldInfo> field = name => handler.GetField(name, BindingFlags.Static | BindingFlags.NonPublic);
            field("user_store").SetValue(null, Path.Combine(Folder, ".mono", "registry"));
            field("machine_store").SetValue(null, Path.Combine(Folder, "machine"));
            ((Hashtable)field("key_to_handler").GetValue(null)).Clear();
            ((Hashtable)field("dir_to_handler").GetValue(null)).Clear();
        }

        /// <summary>The temporary PDF of Letter.txt, as the add-in names it.</summary>
        protected static string TempPdf => Environment.GetEnvironmentVariable("localappdata") + @"\temp\Letter.pdf";

        private string EvrizaLog => Path.Combine(Folder, "Evriza", "Evriza.log");

        /// <summary>What Evriza_PostInstall.exe leaves, with Evriza.exe in this test's own install folder.</summary>
        protected void Install(bool printer = true)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(EvrizaLog));
            File.Copy(Path.Combine(EvrizaFolder, "Evriza.exe"), Path.Combine(Folder, "Evriza", "Evriza.exe"));
            Write(Printer, "VersionDate", "2026-01-01");
            Write(Printer, "InstallPath", Path.GetDirectoryName(EvrizaLog));
            Write(Printer, "BypassSaveAs", "0");
            Write(Printer, "OutputFile", PriorOutputFile);
            Write(Printer, "ViewPDF", "1");
            if (printer)
            {
                Write(Devices, "Evriza PDF Creator (Printer)", "winspool,Ne01:");
            }
        }

        /// <summary>What Evriza.exe was handed, a line each, without the time.</summary>
        protected string[] EvrizaCalls => File.Exists(EvrizaLog)
            ? File.ReadAllLines(EvrizaLog).Select(line => line.Substring(line.IndexOf(" Evriza.exe ") + 12)).ToArray()
            : new string[0];

        protected static void AssertPrinterSettingsRestored()
        {
            Assert.Equal("0", Read(Printer, "BypassSaveAs"));
            Assert.Equal(PriorOutputFile, Read(Printer, "OutputFile"));
            Assert.Equal("1", Read(Printer, "ViewPDF"));
        }

        /// <summary>
        /// Clicks a ribbon button as the host does. A dialog that opens meanwhile is answered with its
        /// button named <paramref name="answer"/>; the result tells whether one opened.
        /// </summary>
        protected static bool Click(AddinModule module, string caption, string answer = "Cancel")
        {
            bool dialog = false;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        Button button = Buttons(form).FirstOrDefault(b => b.Text.Replace("&", "") == answer);
                        if (button != null)
                        {
                            dialog = true;
                            timer.Stop();
                            button.PerformClick();
                        }
                    }
                };
                timer.Start();
                Control<ADXRibbonButton>(module, caption).RaiseOnClick(false);
            }
            return dialog;
        }

        private static IEnumerable<Button> Buttons(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(child => Buttons(child).Concat(new[] { child as Button }.Where(b => b != null)));
        }

        protected static void Write(string subKey, string name, string value)
        {
            RegistryHelper.WriteValue(Registry.CurrentUser, subKey, name, value);
        }

        protected static string Read(string subKey, string name)
        {
            return RegistryHelper.ReadValue<string>(Registry.CurrentUser, subKey, name);
        }

        /// <summary>
        /// Imports a .reg file as the add-in does, and waits for the import to end: a last key of its
        /// own, which the test reads, shows that it has.
        /// </summary>
        protected void ImportRegFile(string keys)
        {
            string file = Path.Combine(Folder, "import.reg");
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\PeldaVex Tests", false);
            File.WriteAllText(file, "Windows Registry Editor Version 5.00\r\n\r\n" + keys +
                              "\r\n[HKEY_CURRENT_USER\\Software\\PeldaVex Tests]\r\n\"Imported\"=\"1\"\r\n", System.Text.Encoding.Unicode);
            RegistryHelper.RunRegFile(file);
            var clock = Stopwatch.StartNew();
            while (Read(@"Software\PeldaVex Tests", "Imported") == null && clock.Elapsed.TotalSeconds < 30)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>A text document whose pages are split at form feeds, as the Office stand-ins read it.</summary>
        protected string Document(params string[] pages)
        {
            string path = Path.Combine(Folder, "Letter.txt");
            File.WriteAllText(path, string.Join("\f", pages));
            return path;
        }

        /// <summary>Creates and connects the module as the host does, then raises AddinStartupComplete.</summary>
        protected static AddinModule Start(object application)
        {
            var module = (AddinModule)Activator.CreateInstance(typeof(AddinModule));
            module.OnConnection(application);
            module.OnStartupComplete();
            return module;
        }

        protected static T Control<T>(AddinModule module, string caption = null) where T : ADXRibbonControl
        {
            return module.GetContainer().Components.OfType<T>().Last(control => caption == null || control.Caption == caption);
        }

        protected static Color GlyphColor(object glyph)
        {
            return ((Bitmap)glyph).GetPixel(0, 0);
        }

        protected static Color ResourceColor(string name)
        {
            return GlyphColor(new ResourceManager("PeldaVex.Properties.Resources", typeof(AddinModule).Assembly).GetObject(name));
        }

        protected static void Run(string program, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        public virtual void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
