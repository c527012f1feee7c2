// Stand-in for Evriza.exe, the PDF creator's own program, which is not here. It does none of the
// creator's work: it appends what it was handed to Evriza.log in its own folder and prints it.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Evriza
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string line = DateTime.Now.ToString("s") + " Evriza.exe " + string.Join(" ", args.Select(arg => arg.Contains(" ") ? "\"" + arg + "\"" : arg));
            // A switch is "/" and a word such as /f, /a+ or /faq-ribbon; anything else first is a file.
            if (args.Length > 0 && !Regex.IsMatch(args[0], @"^/[\w+-]+$"))
            {
                line += File.Exists(args[0]) ? " | file exists, " + new FileInfo(args[0]).Length + " bytes" : " | file missing";
            }
            if (args.Contains("/buy"))
            {
                line += " | stand-in: nothing was bought";
            }
            File.AppendAllText(Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "Evriza.log"), line + Environment.NewLine);
            Console.WriteLine(line);
        }
    }
}
