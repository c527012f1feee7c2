/*
 * Runs the host program's register and unregister commands on the built add-in. It checks the
 * Office add-in keys for Word and Excel that each command writes or removes under the local
 * machine hive.
 */
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace PeldaVex.Tests
{
    public class OfficeHostTests : AddinTest
    {
        private static string AddinKey(string application)
        {
            return @"Software\Microsoft\Office\" + application + @"\Addins\PeldaVex.AddinModule";
        }

        [Fact]
        public void RegisterWritesTheWordAndExcelAddinKeysAndUnregisterRemovesThem()
        {
            string host = Path.Combine(AddinFolder, "OfficeHost.exe");
            string addin = Path.Combine(AddinFolder, "PeldaVex.dll");

            // The add-in path is quoted so it stays a single argument; Run fails the test on any
            // non-zero exit code.
            Run(host, "register \"" + addin + "\"");
            foreach (string application in new[] { "Word", "Excel" })
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(AddinKey(application)))
                {
                    // LoadBehavior must be stored as a number, because the boxed int 3 does not
                    // equal a string value.
                    Assert.Equal(3, key.GetValue("LoadBehavior"));
                    Assert.Equal("PeldaVex", key.GetValue("FriendlyName"));
                    Assert.Equal(addin, key.GetValue("CodeBase"));
                    Assert.Equal("PeldaVex.AddinModule", key.GetValue("Class"));
                }
            }

            Run(host, "unregister \"" + addin + "\"");
            Assert.Null(Registry.LocalMachine.OpenSubKey(AddinKey("Word")));
            Assert.Null(Registry.LocalMachine.OpenSubKey(AddinKey("Excel")));
        }
    }
}
