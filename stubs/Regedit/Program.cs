// Stand-in for Windows' regedit.exe, which is not here: "regedit -s <file.reg>" imports the file's
// [HKEY_CURRENT_USER\...] keys and their string values ("name"="value"), and nothing else of regedit.
// Windows compares value names without case and Mono does not, so each name is written upper-case,
// as RegistryHelper does.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace RegImport
{
    public static class Program
    {
        private const string Quoted = "\"((?:[^\"\\\\]|\\\\.)*)\"";

        public static int Main(string[] args)
        {
            string file = args.LastOrDefault(arg => arg != "-s");
            if (file == null || !File.Exists(file))
            {
                return 1;
            }
            RegistryKey key = null;
            foreach (string line in File.ReadAllLines(file).Select(line => line.Trim()))
            {
                if (line.StartsWith("["))
                {
                    key?.Close();
                    Match name = Regex.Match(line, @"^\[HKEY_CURRENT_USER\\(.+)\]$");
                    key = name.Success ? Registry.CurrentUser.CreateSubKey(name.Groups[1].Value) : null;
                    continue;
                }
                Match value = Regex.Match(line, "^" + Quoted + "=" + Quoted + "$");
                if (key != null && value.Success)
                {
                    key.SetValue(Unescape(value.Groups[1].Value).ToUpper(), Unescape(value.Groups[2].Value));
                }
            }
            key?.Close();
            return 0;
        }

        private static string Unescape(string text)
        {
            return Regex.Replace(text, @"\\(.)", "$1");
        }
    }
}
