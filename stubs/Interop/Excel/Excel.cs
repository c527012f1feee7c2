// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel), which no registry serves:
// only the types and members that PeldaVex calls. OfficeHost's Excel stand-in implements them.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlApplicationInternational
    {
        xlCountryCode = 1
    }

    public interface _Workbook
    {
        string FullName { get; }
        void PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter,
                        object PrintToFile, object Collate, object PrToFileName);
    }

    public interface Workbook : _Workbook
    {
    }

    public interface _Worksheet
    {
        void PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter,
                        object PrintToFile, object Collate, object PrToFileName);
    }

    public interface _Application
    {
        Workbook ActiveWorkbook { get; }
        object ActiveSheet { get; }
        string ActivePrinter { get; set; }
        Application Application { get; }
        object get_International(object Index);
    }

    public interface Application : _Application
    {
    }
}
