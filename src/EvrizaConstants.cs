/*
 * Holds, as compile-time constants, the registry paths, registry value names, printer name and
 * folder and file names shared across the program, and numbers the two Office applications in
 * OfficeTypes.
 */
namespace PeldaVex
{
    public static class EvrizaConstants
    {
        #region Registry Constants

        /// <summary>
        /// Subkey paths are relative to a registry hive chosen by the caller, and the verbatim
        /// string keeps each backslash as a path separator.
        /// </summary>
        public const string EvrizaPDFCreatorKey = @"Software\Evriza PDF Creator (Printer)";
        public const string EvrizaPDFSettingsKey = @"Software\Evriza PDF Creator (Settings)";
        public const string EvrizaOverlayKey = @"Overlay";
        /// <summary>
        /// RegistryHelper.ReadValue and WriteValue upper-case the value names passed to them, so
        /// Addletterhead is stored and looked up as ADDLETTERHEAD; Windows matches value names
        /// without regard to case.
        /// </summary>
        public const string EvrizaOverlayDBKey = "Overlay_DB";
        public const string EvrizaLetterHeadDefaultKey = "Addletterhead";
        public const string EvrizaRunKey = "Run";
        public const string EvrizaLastSetLetterHeadKey = "LastSet";
        public const string EvrizaLetterHeadKeys = "Setnames";
        /// <summary>
        /// Windows lists installed printers as value names under this key.
        /// </summary>
        public const string EvrizaPrinterPortKey = @"Software\Microsoft\Windows NT\CurrentVersion\Devices";
        public const string RibbonSaveAsKey = "LastSavedPath";
        public const string RibbonKey = "ribbon";
        public const string RibbonPrinterTranslationKey = "PrinterTranslation";
        public const string RibbonPrinterExcelSettKey = "ExcelPrintAll";
        public const string RibbonPrinterWordSettKey = "WordPrintAll";
        public const string EvrizaInstallPathKey = "InstallPath";
        public const string EvrizaLocalAppDataKey = "LocalAppData";
        public const string EvrizaVersionDate = "VersionDate";
        public const string EvrizaOutputFileKey = "OutputFile";
        public const string EvrizaBypassSaveAsKey = "BypassSaveAs";

        public const string EvrizaAppDataFolder = "Evriza";

        public const string EvrizaPrinter = "Evriza PDF Creator (Printer)";
        public const string EvrizaPrinterViewPdf = "ViewPDF";
        public const string EvrizaLoggerName = "PeldaVex.Log.txt";

        /// <summary>
        /// A Windows environment-variable token, not usable as a path until it is expanded.
        /// </summary>
        public const string DefaultLocalAppData = "%localappdata%";


        public const string FabreasIconsBlockedKey = "IconsBlocked";
        public const string FabreasIconsBlockedSetup = "Setup";
        public const string FabreasIconsBlockedToggle = "Toggle";
        public const string FabreasIconsBlockedSavePDF = "SavePDF";
        public const string FabreasIconsBlockedPrintPDF = "PrintPDF";
        public const string FabreasIconsBlockedemailPDF = "EmailPDF";
        public const string FabreasIconsBlockedMagicWand = "MagicWand";
        public const string FabreasIconsBlockedBuy = "Buy";
        public const string FabreasIconsBlockedHelp = "Help";
        public const string FabreasIconsBlockedSets = "Sets";
        


        #endregion

    }

    /// <summary>
    /// No member has the value 0, so an unset OfficeTypes field, which defaults to 0, matches
    /// neither Word nor Excel.
    /// </summary>
    public enum OfficeTypes
    {
        Word = 1,
        Excel = 2
        
    }
}
