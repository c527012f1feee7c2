/*
 * Tests the helper classes on their own. It covers INI values written and read by section and key,
 * a .reg import into the current user's registry, value names sorted by their data, and the logger
 * passing a non-string message through with its exception. The registry tests use the base class's
 * import, which waits until the import has finished.
 */
using System;
using System.IO;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Core;
using Xunit;

namespace PeldaVex.Tests
{
    public class HelperTests : AddinTest
    {
        [Fact]
        public void IniValuesAreWrittenThenReadBack()
        {
            string ini = Path.Combine(Folder, "settings.ini");

            IniFIleParser.IniWriteValue("Letter", "Set", "Blue", ini);
            IniFIleParser.IniWriteValue("Letter", "Pages", "2", ini);
            IniFIleParser.IniWriteValue("Other", "Set", "Red", ini);
            // Writing Letter/Set again replaces its value in place, so Set stays first in its
            // section in the file text checked below.
            IniFIleParser.IniWriteValue("Letter", "Set", "Aqua", ini);
            IniFIleParser.IniWriteValue("Letter", "Long", new string('x', 300), ini);

            Assert.Equal("Aqua", IniFIleParser.IniReadValue("Letter", "Set", ini));
            Assert.Equal("2", IniFIleParser.IniReadValue("Letter", "Pages", ini));
            Assert.Equal("Red", IniFIleParser.IniReadValue("Other", "Set", ini));
            // The file stores the 300-character value whole, but reading it returns only the first
            // 254 characters.
            Assert.Equal(254, IniFIleParser.IniReadValue("Letter", "Long", ini).Length);
            Assert.Equal("[Letter]\nSet=Aqua\nPages=2\nLong=" + new string('x', 300) + "\n[Other]\nSet=Red\n", File.ReadAllText(ini));
        }

        [Fact]
        public void AMissingIniFileSectionOrKeyReadsEmpty()
        {
            string ini = Path.Combine(Folder, "settings.ini");
            // A file that does not exist yet reads as an empty string, and so do a missing key and
            // a missing section.
            Assert.Equal("", IniFIleParser.IniReadValue("Letter", "Set", ini));

            IniFIleParser.IniWriteValue("Letter", "Set", "Blue", ini);
            Assert.Equal("", IniFIleParser.IniReadValue("Letter", "Pages", ini));
            Assert.Equal("", IniFIleParser.IniReadValue("Other", "Set", ini));
        }

        [Fact]
        public void RunRegFileImportsTheCurrentUsersStringValues()
        {
            // Only the current user's string values are imported: the HKEY_LOCAL_MACHINE block and
            // the dword value are both skipped. Escaped backslashes and quotes come back
            // unescaped.
            ImportRegFile("[HKEY_LOCAL_MACHINE\\Software\\Evriza Test]\r\n\"Skipped\"=\"1\"\r\n\r\n" +
                          "[HKEY_CURRENT_USER\\Software\\Evriza Test]\r\n\"Count\"=dword:00000002\r\n\"Folder\"=\"C:\\\\Letters \\\"A\\\"\"\r\n");

            Assert.Equal("C:\\Letters \"A\"", Read(@"Software\Evriza Test", "Folder"));
            Assert.Null(RegistryHelper.ReadValue<object>(Microsoft.Win32.Registry.CurrentUser, @"Software\Evriza Test", "Count"));
            Assert.Null(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Evriza Test"));
        }

        [Fact]
        public void ValueNamesAreSortedByTheirDataTiesIncludedAndReadAfresh()
        {
            const string Sets = @"Software\Evriza Test\Setnames";
            ImportRegFile("[HKEY_CURRENT_USER\\" + Sets + "]\r\n\"Blue\"=\"1\"\r\n\"Aqua\"=\"1\"\r\n\"Red\"=\"0\"\r\n");
            string[] names = RegistryHelper.GetSubKeySortValueNames(Microsoft.Win32.Registry.CurrentUser, Sets);
            // Red, with data 0, sorts ahead of the two 1s. The tied Aqua and Blue are compared
            // after ordering them, since their relative order is not fixed. All names come back
            // upper-cased.
            Assert.Equal("RED", names[0]);
            Assert.Equal(new[] { "AQUA", "BLUE" }, names.Skip(1).OrderBy(name => name));

            ImportRegFile("[HKEY_CURRENT_USER\\" + Sets + "]\r\n\"Red\"=\"2\"\r\n");
            // Once Red is changed to 2, a second call lists it last, so each call reads the key
            // again.
            Assert.Equal("RED", RegistryHelper.GetSubKeySortValueNames(Microsoft.Win32.Registry.CurrentUser, Sets).Last());
        }

        [Fact]
        public void AnErrorWhoseMessageIsNoStringIsLoggedWithItsException()
        {
            Logger logger = Logger.GetLogger(typeof(HelperTests));
            var memory = new MemoryAppender();
            log4net.Config.BasicConfigurator.Configure(memory);
            var exception = new InvalidOperationException("printer offline");

            try
            {
                // A number is passed as the message and reaches the logged event unchanged,
                // together with the exception.
                logger.Error(404, exception);
            }
            finally
            {
                // The reset in finally detaches the memory appender even when logging throws, so
                // later tests are not affected.
                LogManager.GetRepository().ResetConfiguration();
            }

            LoggingEvent logged = Assert.Single(memory.GetEvents());
            Assert.Equal(404, logged.MessageObject);
            Assert.Same(exception, logged.ExceptionObject);
        }
    }
}
