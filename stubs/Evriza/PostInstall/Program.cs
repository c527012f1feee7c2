// Stand-in for Evriza_PostInstall.exe, the PDF creator's post-install step, which is not here: it
// records the install and installs the printer as Windows lists it, with the printer's own settings
// that the add-in backs up and restores around each job, under the names the add-in reads.
using System;
using System.IO;
using Microsoft.Win32;

namespace Evriza.PostInstall
{
    public static class Program
    {
        public static void Main()
        {
            using (RegistryKey printer = Registry.CurrentUser.CreateSubKey(@"Software\Evriza PDF Creator (Printer)"))
            {
                printer.SetValue("VERSIONDATE", DateTime.Today.ToString("yyyy-MM-dd"));
                printer.SetValue("INSTALLPATH", Path.GetDirectoryName(typeof(Program).Assembly.Location));
                printer.SetValue("BYPASSSAVEAS", "0");
                printer.SetValue("OUTPUTFILE", "");
                printer.SetValue("VIEWPDF", "1");
            }
            using (RegistryKey devices = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Devices"))
            {
                devices.SetValue("EVRIZA PDF CREATOR (PRINTER)", "winspool,Ne01:");
            }
            Console.WriteLine("Evriza_PostInstall: printer installed");
        }
    }
}
