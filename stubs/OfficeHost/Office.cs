// Stand-ins for Word and Excel, which are not here: each opens one text file as its active document
// or workbook, its pages or sheets split at form feeds, and prints them to the virtual printer.
using System;
using System.IO;
using System.Linq;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;

namespace OfficeHost
{
    public class OfficeFile : MarshalByRefObject
    {
        public OfficeFile(string file)
        {
            FullName = Path.GetFullPath(file);
            Pages = File.ReadAllText(FullName).Split('\f');
        }

        public string FullName { get; }
        public string[] Pages { get; }
    }

    public class WordDocument : OfficeFile, Word.Document
    {
        public WordDocument(string file) : base(file) { }
    }

    public class WordApplication : MarshalByRefObject, Word._Application
    {
        private readonly WordDocument _document;

        public WordApplication(string file)
        {
            _document = new WordDocument(file);
        }

        public Word.Document ActiveDocument => _document;
        public string ActivePrinter { get; set; } = VirtualPrinter.DefaultPrinter;

        /// <summary>
        /// Only Range and PageType are read; Word also honours From, To, Pages and Copies.
        /// </summary>
        public void PrintOut(ref object Background, ref object Append, ref object Range, ref object OutputFileName,
                             ref object From, ref object To, ref object Item, ref object Copies, ref object Pages,
                             ref object PageType, ref object PrintToFile, ref object Collate, ref object FileName,
                             ref object ActivePrinterMacGX, ref object ManualDuplexPrint, ref object PrintZoomColumn,
                             ref object PrintZoomRow, ref object PrintZoomPaperWidth, ref object PrintZoomPaperHeight)
        {
            // The stand-in's current page is the first one. PageType, as Word reads it: 1 keeps the odd
            // pages of the range, 2 the even ones, counting from page 1.
            bool currentPage = Range is Word.WdPrintOutRange range && range == Word.WdPrintOutRange.wdPrintCurrentPage;
            int pageType = PageType is System.Reflection.Missing ? 0 : Convert.ToInt32(PageType);
            VirtualPrinter.Print(ActivePrinter, _document.Pages.Take(currentPage ? 1 : _document.Pages.Length)
                .Where((page, i) => pageType == 0 || (i + 1) % 2 == pageType % 2).ToList());
        }
    }

    public class ExcelWorkbook : OfficeFile, Excel.Workbook
    {
        private readonly ExcelApplication _application;

        public ExcelWorkbook(ExcelApplication application, string file) : base(file)
        {
            _application = application;
        }

        /// <summary>
        /// Ignores From, To and Copies, which Excel honours.
        /// </summary>
        public void PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter,
                             object PrintToFile, object Collate, object PrToFileName)
        {
            VirtualPrinter.Print(ActivePrinter as string ?? _application.ActivePrinter, Pages);
        }
    }

    /// <summary>The active sheet: the workbook's first.</summary>
    public class ExcelWorksheet : MarshalByRefObject, Excel._Worksheet
    {
        private readonly ExcelApplication _application;

        public ExcelWorksheet(ExcelApplication application)
        {
            _application = application;
        }

        public void PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter,
                             object PrintToFile, object Collate, object PrToFileName)
        {
            VirtualPrinter.Print(ActivePrinter as string ?? _application.ActivePrinter, _application.Workbook.Pages.Take(1).ToList());
        }
    }

    public class ExcelApplication : MarshalByRefObject, Excel.Application
    {
        private readonly int _countryCode;

        public ExcelApplication(string file, int countryCode)
        {
            Workbook = new ExcelWorkbook(this, file);
            ActiveSheet = new ExcelWorksheet(this);
            _countryCode = countryCode;
        }

        public ExcelWorkbook Workbook { get; }
        public Excel.Workbook ActiveWorkbook => Workbook;
        public object ActiveSheet { get; }
        public string ActivePrinter { get; set; } = VirtualPrinter.DefaultPrinter;
        public Excel.Application Application => this;

        public object get_International(object Index)
        {
            // Any index but xlCountryCode gives null here; Excel answers each setting.
            return Excel.XlApplicationInternational.xlCountryCode.Equals(Index) ? (object)_countryCode : null;
        }
    }
}
