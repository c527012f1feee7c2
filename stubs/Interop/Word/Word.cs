// Stand-in for Word's interop assembly (Microsoft.Office.Interop.Word), which no registry serves:
// only the types and members that PeldaVex calls. OfficeHost's Word stand-in implements them.
namespace Microsoft.Office.Interop.Word
{
    public enum WdPrintOutRange
    {
        wdPrintAllDocument = 0,
        wdPrintCurrentPage = 2
    }

    public interface _Document
    {
        string FullName { get; }
    }

    public interface Document : _Document
    {
    }

    public interface _Application
    {
        Document ActiveDocument { get; }
        string ActivePrinter { get; set; }
        void PrintOut(ref object Background, ref object Append, ref object Range, ref object OutputFileName,
                      ref object From, ref object To, ref object Item, ref object Copies, ref object Pages,
                      ref object PageType, ref object PrintToFile, ref object Collate, ref object FileName,
                      ref object ActivePrinterMacGX, ref object ManualDuplexPrint, ref object PrintZoomColumn,
                      ref object PrintZoomRow, ref object PrintZoomPaperWidth, ref object PrintZoomPaperHeight);
    }
}
