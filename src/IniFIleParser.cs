/*
 * Reads and writes single key values in Windows INI files through the kernel32 profile-string
 * functions, and both helpers log and swallow exceptions instead of throwing them.
 */
using System.Runtime.InteropServices;
using System.Text;
namespace PeldaVex
{
    public class IniFIleParser
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal,
                                                          int size, string filePath);

        public static void IniWriteValue(string Section, string Key, string Value, string Filepath)
        {
            try
            {
                // The API returns zero when the write failed, which is logged like an exception.
                if (WritePrivateProfileString(Section, Key, Value, Filepath) == 0)
                {
                    Logger.GetLogger(typeof(IniFIleParser)).Error("WritePrivateProfileString failed for " + Filepath);
                }
            }
            catch (System.Exception e)
            {
                Logger.GetLogger(typeof(IniFIleParser)).Error("exception occured in Peldavex : ", e);
            }
        }

        public static string IniReadValue(string Section, string Key, string Filepath)
        {
            try
            {
                // The buffer holds 255 characters and the same size is passed to the API, so
                // longer values come back truncated, while a missing key or file gives the empty
                // default passed just before it.
                StringBuilder temp = new StringBuilder(255);
                GetPrivateProfileString(Section, Key, "", temp, 255, Filepath);
                return temp.ToString();
            }
            catch (System.Exception e)
            {
                // After logging, control falls through to the empty-string return, so callers get
                // the same result as for a missing key.
                Logger.GetLogger(typeof(IniFIleParser)).Error("exception occured in Peldavex : ", e);
            }
            return string.Empty;
        }
    }
}
