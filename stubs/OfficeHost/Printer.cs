// Stand-in for the virtual printer "Evriza PDF Creator (Printer)", a device that is not here: a job
// for it becomes a small PDF, one page for each printed page with its text, written to the path in
// the printer's OUTPUTFILE value. A job for any other printer, or with no page, makes no file.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;

namespace OfficeHost
{
    public static class VirtualPrinter
    {
        public const string Name = "Evriza PDF Creator (Printer)";
        public const string DefaultPrinter = "Default Printer";

        public static void Print(string printer, IList<string> pages)
        {
            if (printer == null || !printer.StartsWith(Name) || pages.Count == 0)
            {
                return;
            }
            string output;
            // Closed after use, as RegistryHelper does, so that no open key pins Mono's cached values.
            using (RegistryKey settings = Registry.CurrentUser.OpenSubKey(@"Software\Evriza PDF Creator (Printer)"))
            {
                output = settings?.GetValue("OUTPUTFILE") as string;
            }
            if (string.IsNullOrEmpty(output))
            {
                return;
            }
            // The value is a Windows path.
            output = output.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(output));
            File.WriteAllBytes(output, Pdf(printer, pages));
        }

        /// <summary>The PDF's Creator is the printer's name as the job named it.</summary>
        private static byte[] Pdf(string printer, IList<string> pages)
        {
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((page, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
            };
            for (int i = 0; i < pages.Count; i++)
            {
                string text = "BT /F1 12 Tf 14 TL 72 750 Td " + string.Join(" ", pages[i].Replace("\r", "").Split('\n').Select(line =>
                    "(" + Escape(line) + ") Tj T*")) + " ET";
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                objects.Add("<< /Length " + Latin1.GetByteCount(text) + " >>\nstream\n" + text + "\nendstream");
            }
            objects.Add("<< /Creator (" + Escape(printer) + ") >>");
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(Latin1.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = Latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            offsets.ForEach(offset => pdf.Append(offset.ToString("D10")).Append(" 00000 n \n"));
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R /Info ").Append(objects.Count).Append(" 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Latin1.GetBytes(pdf.ToString());
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }

        // Characters outside Latin-1 print as "?".
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
    }
}
