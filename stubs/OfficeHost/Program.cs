// Stand-in for Office, which is not here: a host that does Office's part for a COM add-in and no more.
//   register|unregister <add-in.dll>       what regasm does: calls its [ComRegisterFunction]s
//   word <document>                          Word with the document open, and its add-ins loaded
//   excel <workbook> [country code]          Excel likewise; the country code defaults to 1
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Win32;

namespace OfficeHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string command = args.Length > 1 ? args[0] : null;
            switch (command)
            {
                case "register":
                case "unregister":
                    AddinLoader.InDomainOf(args[1]).Register(command == "unregister");
                    return 0;
                case "word":
                    return Run("Word", ADXRibbons.msrWordDocument, typeof(WordApplication), args[1]);
                case "excel":
                    return Run("Excel", ADXRibbons.msrExcelWorkbook, typeof(ExcelApplication), args[1],
                               args.Length > 2 ? int.Parse(args[2]) : 1);
            }
            Console.Error.WriteLine("usage: OfficeHost.exe register|unregister <add-in.dll> | word <document> | excel <workbook> [country code]");
            return 2;
        }

        private static int Run(string application, ADXRibbons ribbon, Type applicationType, params object[] arguments)
        {
            arguments[0] = Path.GetFullPath((string)arguments[0]);
            var addins = new List<AddinLoader>();
            foreach (RegistryKey root in new[] { Registry.LocalMachine, Registry.CurrentUser })
            {
                RegistryKey keys = root.OpenSubKey(@"Software\Microsoft\Office\" + application + @"\Addins");
                foreach (string progId in keys?.GetSubKeyNames() ?? new string[0])
                {
                    RegistryKey addin = keys.OpenSubKey(progId);
                    if (3.Equals(addin.GetValue("LoadBehavior")))
                    {
                        AddinLoader loader = AddinLoader.InDomainOf((string)addin.GetValue("CodeBase"));
                        loader.Load((string)addin.GetValue("Class"), applicationType.FullName, arguments);
                        addins.Add(loader);
                    }
                }
            }
            if (addins.Count == 0)
            {
                Console.Error.WriteLine("No add-in is registered for " + application + ": run OfficeHost.exe register <add-in.dll> first.");
            }
            Application.EnableVisualStyles();
            Application.Run(new RibbonWindow(application + " - " + Path.GetFileName((string)arguments[0]), ribbon, addins));
            return 0;
        }
    }

    /// <summary>
    /// Works inside an add-in's own AppDomain, configured by the add-in's .dll.config, as Add-in
    /// Express's loader does. The application is made in that domain too, because Mono keeps a
    /// registry cache per domain and the printer must see the values that the add-in has just written.
    /// </summary>
    public class AddinLoader : MarshalByRefObject
    {
        private string _codeBase;
        private ADXAddinModule _module;

        public static AddinLoader InDomainOf(string codeBase)
        {
            codeBase = Path.GetFullPath(codeBase);
            var setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(codeBase) + Path.DirectorySeparatorChar, ConfigurationFile = codeBase + ".config" };
            var loader = (AddinLoader)AppDomain.CreateDomain(Path.GetFileName(codeBase), null, setup)
                .CreateInstanceFromAndUnwrap(typeof(AddinLoader).Assembly.Location, typeof(AddinLoader).FullName);
            loader._codeBase = codeBase;
            return loader;
        }

        /// <summary>What regasm does: calls the methods that carry the attribute, with each public type that has a ProgId.</summary>
        public void Register(bool unregister)
        {
            Type attribute = unregister ? typeof(ComUnregisterFunctionAttribute) : typeof(ComRegisterFunctionAttribute);
            foreach (Type type in Assembly.LoadFrom(_codeBase).GetExportedTypes().Where(t => t.IsDefined(typeof(ProgIdAttribute), false)))
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                                                  .Where(m => m.IsDefined(attribute, false)))
                {
                    method.Invoke(null, new object[] { type });
                }
            }
        }

        public void Load(string className, string applicationType, object[] arguments)
        {
            object application = Activator.CreateInstance(typeof(AddinLoader).Assembly.GetType(applicationType), arguments);
            _module = (ADXAddinModule)Assembly.LoadFrom(_codeBase).CreateInstance(className);
            _module.OnConnection(application);
        }

        public void StartupComplete()
        {
            _module.OnStartupComplete();
        }

        public ADXRibbonTab[] Tabs => _module.GetContainer().Components.OfType<ADXRibbonTab>().ToArray();
    }
}
