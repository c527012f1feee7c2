using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using Microsoft.Office.Interop.Word;
using AddinExpress.MSO;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace PeldaVex
{
    public class EvrizaPdfHandler
    {
        private string _strSavedTempFileName;
        /// <summary>
        /// These three fields hold a single backup. Only one handler may run per instance at a
        /// time, or a nested backup overwrites the values the outer restore needs.
        /// </summary>
        private string _strBkpByPassValue;
        private string _strBkpOutputFileValue;
        private string _strBkpViewPDFValue;

        public EvrizaPdfHandler()
        {
            // The temp path stays empty until a document is printed. RestoreEvrizaRegistry checks
            // it on every call.
            _strSavedTempFileName = string.Empty;
        }

        public void EvrizaEmailHandler(bool bToggleState, bool bPrintAll = true)
        {
            //basic flow of the operations : 
            // (1) backup all the associated Registry information which will be translated into Evriza.exe
            // (2) create the pdf file with given document at a temporary location
            // (3) exec the Evriza.exe with /e [command to create the email].
            // (4) with [/e or /a+ or /a-] options no need to copy the file as its already have latest pdf file.
            // (5) restore the Registry backup 
            //
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("starting");
            // The backup is taken before the try, so the finally block never writes back values
            // from a backup that did not run.
            BackupEvrizaRegistry();
            try
            {
                if (CreateEvrizaDocument(bPrintAll))
                {
                    string strCommand = "\"" + _strSavedTempFileName + "\"" + " /e /o " + GetToggleCommand(bToggleState);
                    ExecuteShellCommand(strCommand);
                }
            }
            finally
            {
                // RestoreEvrizaRegistry also deletes the temp PDF, so anything that needs the
                // file has to finish inside the try. There is no catch here, so an exception
                // reaches the caller, but only after the registry is restored.
                RestoreEvrizaRegistry();
            }
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
        }

        public void EvrizaFolderHandler(bool bToggleState, bool bPrintAll = true)
        {
            //basic flow of the operations : 
            // (1) backup all the associated Registry information which will be translated into Evriza.exe
            // (2) create the pdf file with given document at a temporary location
            // (3) exec the Evriza.exe with /f [command to create the file in Outlook folder] toggle option is by default On
            // (4) copy the already generated pdf file from temp location to new location which will be used by Evriza.exe 
            // (5) restore the Registry backup
            //
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("starting");
            BackupEvrizaRegistry();
            try
            {
                if (CreateEvrizaDocument(bPrintAll))
                {
                    string strCommand = "\"" + _strSavedTempFileName + "\"" + " /f /o " + GetToggleCommand(bToggleState);
                    if (ExecuteShellCommand(strCommand))
                    {
                        // This must run before the finally block, because RestoreEvrizaRegistry
                        // deletes the temp PDF that this copies. The dialog is shown only when
                        // Evriza.exe was started and has exited.
                        SaveAsPDFfile();
                    }
                }
            }
            finally
            {
                RestoreEvrizaRegistry();
            }

            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
        }

        public void SetLastLetterheadSetReg(string value)
        {
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("starting");
            RegistryHelper.WriteValue(Registry.CurrentUser, "Software\\Evriza PDF Creator (Settings)\\Evriza\\Run", "LastSet", value);
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
        }

        public string GetLastLetterheadSetFromReg()
        {
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("starting");
            string strSetValue = RegistryHelper.ReadValue<string>(Registry.CurrentUser, "Software\\Evriza PDF Creator (Settings)\\Evriza\\Run", "LastSet");

            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
            return strSetValue;
        }

        public string[] GetLetterheadSetsFromRegistry()
        {
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("starting");
            // "Default" is always the first entry, followed by the value names RegistryHelper
            // returns for Setnames.
            List<string> arrValues = new List<string> { "Default" };
            arrValues.AddRange(RegistryHelper.GetSubKeySortValueNames(Registry.CurrentUser,   //HKEY_CURRENT_USER
                    "Software\\Evriza PDF Creator (Settings)\\Evriza\\Overlay_DB\\Setnames"));
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
            return arrValues.ToArray();
        }

        public void EvrizaMagicWandHandler(bool bToggleState, bool bPrintAll = true)
        {
            //basic flow of the operations : 
            // (1) backup all the associated Registry information which will be translated into Evriza.exe
            // (2) create the pdf file with given document at a temporary location
            // (3) exec the Evriza.exe with /m [command for MagicWand] toggle is sent for Autolookup for recipient
            // (4) copy the already generated pdf file from temp location to new location which will be used by Evriza.exe 
            // (5) restore the Registry backup
            //
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("starting");
            BackupEvrizaRegistry();
            try
            {
                if (CreateEvrizaDocument(bPrintAll))
                {
                    string strCommand = "\"" + _strSavedTempFileName + "\"" + " /m /o " + GetToggleCommand(bToggleState);
                    ExecuteShellCommand(strCommand);
                    // Unlike the folder handler, the save dialog opens even when
                    // ExecuteShellCommand returned false. It still has to come before the restore,
                    // which deletes the temp file.
                    SaveAsPDFfile();
                }

            }
            catch (Exception e)
            {
                Logger.GetLogger(typeof(EvrizaPdfHandler)).Error("exception occured in Peldavex : ", e);
            }
            finally
            {
                RestoreEvrizaRegistry();
            }

            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
        }

        public void EvrizaPrintHandler(bool bToggleState, bool bPrintAll = true)
        {
            //basic flow of the operations : 
            // (1) backup all the associated Registry information which will be translated into Evriza.exe
            // (2) create the pdf file with given document at a temporary location
            // (3) exec the Evriza.exe with /p [command for Print] 
            // (4) With /p switch exe will handle the saveAs pdf file so no need to copy.
            // (5) restore the Registry backup
            //
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("starting");
            BackupEvrizaRegistry();
            try
            {
                if (CreateEvrizaDocument(bPrintAll))
                {
                    string strCommand = "\"" + _strSavedTempFileName + "\"" + " /p /o " + GetToggleCommand(bToggleState);
                    ExecuteShellCommand(strCommand);
                }
            }
            catch (Exception e)
            {
                Logger.GetLogger(typeof(EvrizaPdfHandler)).Error("exception occured in Peldavex : ", e);
            }
            finally
            {
                RestoreEvrizaRegistry();
            }

            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
        }

        public void EvrizaSettingsHandler()
        {
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("starting");
            BackupEvrizaRegistry();
            try
            {
                // This command has no file argument. The registry backup and restore around it
                // still run like in the other handlers.
                string strCommand = " /s";
                ExecuteShellCommand(strCommand);
            }
            catch (Exception e)
            {
                Logger.GetLogger(typeof(EvrizaPdfHandler)).Error("exception occured in Peldavex : ", e);
            }
            finally
            {
                RestoreEvrizaRegistry();
            }

            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
        }

        #region Private Methods

        private bool CreateEvrizaDocument(bool bPrintAll = true)
        {
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("starting");
            try
            {
                if (AddinModule.CurrentInstance != null)
                {
                    if (AddinModule.CurrentInstance.WordApp != null)
                    {
                        // [Evriza Word Handling Start]
                        //
                        ////////////////////////////////////////////////////
                        ///[3] Set Registry settings to support the virtual print operation to get the word document as pdf in temp location.
                        ///[2] and then Print the pdf on the evriza virtual printer
                        ///[1] Printing of the document will save the output as specified output file path and other requested options and return back
                        ///// 
                        /// [Code - Start]
                        /// 
                        Word._Application oWordApp = AddinModule.CurrentInstance.WordApp;
                        // [1] Set the registry settings BypassSaveAs, OutputFile and ViewPDF
                        //
                        RegistryHelper.WriteValue(Registry.CurrentUser, "Software\\Evriza PDF Creator (Printer)",
                                                  "BypassSaveAs", "1");

                        string strLocalData =
                            RegistryHelper.ReadValue<string>(Registry.CurrentUser,
                                                             "Software\\Evriza PDF Creator (Printer)", "LocalAppData");
                        if (string.IsNullOrEmpty(strLocalData))
                        {
                            strLocalData = Environment.ExpandEnvironmentVariables("%localappdata%");
                        }

                        // Example: "C:\Docs\Report.docx" gives "Report.pdf", so the temp file is
                        // "<LocalAppData>\temp\Report.pdf". Two documents with the same base name
                        // map to the same temp file.
                        string outputFileName = Path.GetFileNameWithoutExtension(oWordApp.ActiveDocument.FullName);
                        if (String.IsNullOrEmpty(outputFileName))
                        {
                            // The file name is empty only when FullName has no part after its last
                            // separator. In that case the whole FullName gets ".pdf" appended.
                            outputFileName = oWordApp.ActiveDocument.FullName + ".pdf";
                        }
                        else
                        {
                            outputFileName = outputFileName + ".pdf";
                        }

                        strLocalData = strLocalData + "\\temp\\" + outputFileName;
                        _strSavedTempFileName = strLocalData;
                        Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("Saving the word document to " + _strSavedTempFileName);
                        // A leftover file from an earlier run has to go. The final File.Exists
                        // check is the only success test, and a stale file would make a failed
                        // print look successful.
                        if (File.Exists(_strSavedTempFileName))
                        {
                            File.Delete(_strSavedTempFileName);
                        }
                        // These values tell the virtual printer where to write the file and keep
                        // it from opening a viewer. BackupEvrizaRegistry took the original values
                        // before this.
                        RegistryHelper.WriteValue(Registry.CurrentUser, "Software\\Evriza PDF Creator (Printer)",
                                                  "OutputFile", strLocalData);
                        RegistryHelper.WriteValue(Registry.CurrentUser, "Software\\Evriza PDF Creator (Printer)",
                                                  "ViewPDF", "0");

                        object intRangeType = Type.Missing;

                        //If Printing all ranges of the document - Specify WdPrintOutRange as wdPrintAllDocument
                        //Otherwise only the current page is printed - Specify WdPrintOutRange as wdPrintCurrentPage
                        if (bPrintAll)
                        {
                            intRangeType = WdPrintOutRange.wdPrintAllDocument;
                        }
                        else
                        {
                            intRangeType = WdPrintOutRange.wdPrintCurrentPage;
                        }

                        //Evriza doesn't call save as dialog when print manager printers are pre-selected.
                        string strSavedPrinter = oWordApp.ActivePrinter;
                        Logger.GetLogger(typeof(EvrizaPdfHandler)).Warn("Current Active Printer == " + strSavedPrinter);
                        // Word takes the plain printer name. The Excel branch below must build the
                        // "name on port" form.
                        oWordApp.ActivePrinter = "Evriza PDF Creator (Printer)";
                        Logger.GetLogger(typeof(EvrizaPdfHandler)).Warn("Setting Active Printer == Evriza PDF Creator (Printer)");

                        object oMissing = System.Type.Missing;
                        object oFalse = false;
                        // The first argument is Background = false, so Word returns only after the
                        // print job has been handed off, before the file check at the end runs.
                        // The range goes to Range alone: PageType stays missing, so every page of
                        // the range prints, not only its odd or even ones.
                        try
                        {
                            oWordApp.PrintOut(ref oFalse, ref oMissing, ref intRangeType, ref oMissing, ref oMissing,
                                    ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                                    ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                        }
                        finally
                        {
                            // The user's printer is put back right after printing, also when PrintOut
                            // throws, so later prints from Word are not sent to the PDF printer.
                            oWordApp.ActivePrinter = strSavedPrinter;
                            Logger.GetLogger(typeof(EvrizaPdfHandler)).Warn("Resetting Active Printer back to == " + strSavedPrinter);
                        }
                        // 
                        // [Code - End]
                        //
                        // [Evriza Word Handling - End]
                    }
                    else if (AddinModule.CurrentInstance.ExcelApp != null)
                    {
                        // [Evriza Excel Handling Start]
                        //
                        ////////////////////////////////////////////////////
                        ///[3] Set the evriza virtual printer as evriza.exe will translate later
                        ///[2] and then Print the pdf on the evriza virtual printer
                        ///[1] Printing of the document will save the output as specified output file path and other requested options and return back
                        ///// 
                        /// [Code - Start]
                        /// 
                        Excel._Application oExcelApp = AddinModule.CurrentInstance.ExcelApp;
                        // [1] Set the registry settings BypassSaveAs, OutputFile and ViewPDF
                        //
                        RegistryHelper.WriteValue(Registry.CurrentUser, "Software\\Evriza PDF Creator (Printer)",
                                                  "BypassSaveAs", "1");

                        string strLocalData =
                            RegistryHelper.ReadValue<string>(Registry.CurrentUser,
                                                             "Software\\Evriza PDF Creator (Printer)", "LocalAppData");
                        if (string.IsNullOrEmpty(strLocalData))
                        {
                            strLocalData = Environment.ExpandEnvironmentVariables("%localappdata%");
                        }

                        // Same naming rule as Word: "C:\Data\Budget.xlsx" becomes
                        // "<LocalAppData>\temp\Budget.pdf".
                        string outputFileName = Path.GetFileNameWithoutExtension(oExcelApp.ActiveWorkbook.FullName);
                        if (String.IsNullOrEmpty(outputFileName))
                        {
                            outputFileName = oExcelApp.ActiveWorkbook.FullName + ".pdf";
                        }
                        else
                        {
                            outputFileName = outputFileName + ".pdf";
                        }

                        strLocalData = strLocalData + "\\temp\\" + outputFileName;
                        _strSavedTempFileName = strLocalData;

                        if (File.Exists(_strSavedTempFileName))
                        {
                            File.Delete(_strSavedTempFileName);
                        }

                        Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("Saving the excel sheet to " + _strSavedTempFileName);

                        RegistryHelper.WriteValue(Registry.CurrentUser, "Software\\Evriza PDF Creator (Printer)",
                                                  "OutputFile", strLocalData);
                        RegistryHelper.WriteValue(Registry.CurrentUser, "Software\\Evriza PDF Creator (Printer)",
                                                  "ViewPDF", "0");
                        
                        // Excel needs the printer name together with its port. An empty result
                        // means the printer entry was not found, nothing is printed, and the
                        // method returns false.
                        string strPrinterName = GetEvrizaPrinterName();

                        if (!string.IsNullOrEmpty(strPrinterName))
                        {
                            string strActivePrinter = string.Empty;
                            try
                            {

                                // If this read fails, strActivePrinter stays empty and the reset
                                // further down is skipped.
                                strActivePrinter = oExcelApp.ActivePrinter;
                                //
                                //Save off teh current Active Printer
                                Logger.GetLogger(typeof(EvrizaPdfHandler)).Warn("Back up the Active printer == " + strActivePrinter);
                            }
                            catch (Exception exePrinter)
                            {
                                Logger.GetLogger(typeof(EvrizaPdfHandler)).Error("exception occured in Peldavex : ", exePrinter);
                            }
                            
                            bool bOkPrint = false;
                            try
                            {
                                //
                                // Set the Evriza printer as active printer, so that the print
                                // is done on it even when the print manager preselected another printer.
                                oExcelApp.ActivePrinter = strPrinterName;
                                Logger.GetLogger(typeof(EvrizaPdfHandler)).Warn("Setting the  Active printer == " + strPrinterName);

                                //
                                // Print immediate without user involvement
                                if (bPrintAll)
                                {
                                    oExcelApp.ActiveWorkbook.PrintOut(Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                                }
                                else
                                {
                                    (oExcelApp.ActiveSheet as Excel._Worksheet).PrintOut(Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                                }
                                
                                bOkPrint = true;
                            }
                            catch (Exception ex)
                            {
                                //
                                // Some issue where the print has failed.
                                Logger.GetLogger(typeof(EvrizaPdfHandler)).Error("Error Occur during the Excel printer job trying to recover the job : ", ex);
                                bOkPrint = false;
                            }

                            try
                            {
                                //
                                //run a second print to workaround the issue.
                                if (!bOkPrint)
                                {

                                    // The retry names the printer through PrintOut's ActivePrinter
                                    // argument instead of relying on the ActivePrinter property
                                    // set earlier.
                                    if (bPrintAll)
                                    {
                                        oExcelApp.ActiveWorkbook.PrintOut(System.Type.Missing,
                                                                         System.Type.Missing, System.Type.Missing,
                                                                         System.Type.Missing, strPrinterName,
                                                                         System.Type.Missing, System.Type.Missing,
                                                                         System.Type.Missing);
                                    }
                                    else
                                    {
                                        (oExcelApp.ActiveSheet as Excel._Worksheet).PrintOut(System.Type.Missing, System.Type.Missing,
                                                System.Type.Missing, Type.Missing, strPrinterName, Type.Missing, Type.Missing, Type.Missing);
                                    }
                                    Logger.GetLogger(typeof (EvrizaPdfHandler)).Warn("Print Error recovered");
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.GetLogger(typeof(EvrizaPdfHandler)).Error("Error Occur during the Excel printer job . Not able to recover the failure : ", ex);
                            }

                            try
                            {
                                //Reset the activeprinter 
                                if (!string.IsNullOrEmpty(strActivePrinter))
                                {
                                    // This runs whether or not either print attempt succeeded, so
                                    // the user's printer is always put back once it was read.
                                    oExcelApp.ActivePrinter = strActivePrinter;
                                    Logger.GetLogger(typeof(EvrizaPdfHandler)).Warn("Resetting Active Printer back to == " + strActivePrinter);
                                }

                            }
                            catch (Exception ex)
                            {
                                Logger.GetLogger(typeof(EvrizaPdfHandler)).Error("exception occured in Peldavex : ", ex);
                            }
                        }
                        //
                        // [Code - End]
                        //
                        // [Evriza Excel Handling End]
                    }
                }
            }
            catch(Exception e)
            {
                Logger.GetLogger(typeof(EvrizaPdfHandler)).Error("exception occured in Peldavex : ", e);
                return false;
            }

            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
            // Success means only that the printer produced the temp file. Every exception above is
            // logged and turns into false, so callers skip Evriza.exe.
            if (!File.Exists(_strSavedTempFileName))
            {
                return false;
            }
            return true;
        }

        #region Registry Operations

        private void BackupEvrizaRegistry()
        {
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("starting");
            _strBkpByPassValue = RegistryHelper.ReadValue<string>(Registry.CurrentUser, "Software\\Evriza PDF Creator (Printer)", "BypassSaveAs");
            _strBkpOutputFileValue = RegistryHelper.ReadValue<string>(Registry.CurrentUser, "Software\\Evriza PDF Creator (Printer)", "OutputFile");
            _strBkpViewPDFValue = RegistryHelper.ReadValue<string>(Registry.CurrentUser, "Software\\Evriza PDF Creator (Printer)", "ViewPDF");
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");

        }

        private void RestoreEvrizaRegistry()
        {
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("starting");
            RegistryHelper.WriteValue(Registry.CurrentUser, "Software\\Evriza PDF Creator (Printer)",
                                                 "BypassSaveAs", _strBkpByPassValue);
            RegistryHelper.WriteValue(Registry.CurrentUser, "Software\\Evriza PDF Creator (Printer)",
                                                 "OutputFile", _strBkpOutputFileValue);
            RegistryHelper.WriteValue(Registry.CurrentUser, "Software\\Evriza PDF Creator (Printer)",
                                                 "ViewPDF", _strBkpViewPDFValue);
            // Deleting here also clears a temp PDF left by an earlier document run, even in
            // handlers that print nothing.
            if (File.Exists(_strSavedTempFileName))
            {
                File.Delete(_strSavedTempFileName);
            }
            
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
        }

        #endregion

        private bool ExecuteShellCommand(string strCommand)
        {
            try
            {
                string strEvrizaInstallPath =
                RegistryHelper.ReadValue<string>(Registry.CurrentUser, "Software\\Evriza PDF Creator (Printer)", "InstallPath");

                if (string.IsNullOrEmpty(strEvrizaInstallPath))
                {
                    // If InstallPath is missing, Evriza.exe is expected next to the add-in's own
                    // base directory.
                    strEvrizaInstallPath = AppDomain.CurrentDomain.BaseDirectory;
                }

                if (!string.IsNullOrEmpty(strEvrizaInstallPath))
                {
                    var startInfo = new ProcessStartInfo();
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    startInfo.FileName = strEvrizaInstallPath + "\\Evriza.exe";
                    startInfo.CreateNoWindow = true;
                    startInfo.Arguments = strCommand;

                    var process = new Process()
                    {
                        StartInfo = startInfo,
                    };

                    process.Start();
                    // This waits without a timeout, so the calling thread stays blocked until
                    // Evriza.exe exits. True only means the process ran; its exit code is not
                    // checked.
                    process.WaitForExit();
                    process.Dispose();
                    return true;
                }
                MessageBox.Show("Error in reading Evriza PDF Creator (Printer) Registry values");
                Logger.GetLogger(typeof(EvrizaPdfHandler)).Fatal("Error in reading Evriza PDF Creator (Printer) Registry values");
                Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");

                return false;
            }
            catch (Exception e)
            {
                Logger.GetLogger(typeof(EvrizaPdfHandler)).Error("exception occured in Peldavex : ", e);
                Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
                return false;
            }
        }

        private string GetToggleCommand(bool bToggleState)
        {
            // true gives "/a+", false gives "/a-".
            if (!bToggleState)
            {
                return "/a-";
            }
            return "/a+";
        }

        private void SaveAsPDFfile()
        {
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("starting");
            try
            {

                string strLastSavedPath =
                RegistryHelper.ReadValue<string>(Registry.CurrentUser, "Software\\Evriza PDF Creator (Settings)\\ribbon", "LastSavedPath");
                if (string.IsNullOrEmpty(strLastSavedPath))
                {
                    strLastSavedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "pdf Files (*.pdf)|*.pdf";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.InitialDirectory = strLastSavedPath;
                // The suggested name is the temp file's name, i.e. the document's base name with
                // ".pdf".
                saveFileDialog.FileName = Path.GetFileName(_strSavedTempFileName);

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    strLastSavedPath = saveFileDialog.FileName;
                    // Overwrite is allowed because the dialog has already let the user confirm the
                    // target. Cancel leaves no copy, and the temp file is deleted at restore.
                    File.Copy(_strSavedTempFileName, strLastSavedPath, true);
                    // Only the folder is stored, so the next dialog opens where the user last
                    // saved.
                    RegistryHelper.WriteValue(Registry.CurrentUser, "Software\\Evriza PDF Creator (Settings)\\ribbon", "LastSavedPath", Path.GetDirectoryName(strLastSavedPath));
                }
            }
            catch (Exception e)
            {
                Logger.GetLogger(typeof(EvrizaPdfHandler)).Error("exception occured in Peldavex : ", e);
            }
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
        }

        private string GetEvrizaPrinterName()
        {
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("starting");
            //
            //  Get the current Evriza printer installed.
            //  Get the port of that entry (NeXX:).
            //
            string strPrinter = RegistryHelper.ReadValue<string>(Registry.CurrentUser,
                                "Software\\Microsoft\\Windows NT\\CurrentVersion\\Devices","Evriza PDF Creator (Printer)");

            if (!string.IsNullOrEmpty(strPrinter))
            {
                // The Devices value is of the form "winspool,Ne03:". The match pulls out "Ne03:",
                // and it is empty when no NeXX: port is present.
                string strPortNumber = (new Regex(@"(Ne\d+:)", RegexOptions.IgnoreCase)).Match(strPrinter).Value;
                Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
                string strActiveTrans = " on ";
                GetActivePrinterTranslation(ref strActiveTrans);
                // Example: translation " on " and port "Ne03:" give "Evriza PDF Creator (Printer)
                // on Ne03:".
                return ("Evriza PDF Creator (Printer)" + strActiveTrans + strPortNumber);
            }
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
            return (string.Empty);
        }

        private void GetActivePrinterTranslation(ref string strActiveTrans)
        {
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
            string strTranslation = string.Empty;

            if (AddinModule.CurrentInstance.ExcelApp != null)
            {
                // The country code is padded to three digits, e.g. 1 becomes "001" and 49 becomes
                // "049", which matches the value names under PrinterTranslation.
                string strCountryCode = AddinModule.CurrentInstance.ExcelApp.Application.get_International(Excel.XlApplicationInternational.xlCountryCode).ToString().PadLeft(3, '0');
                Logger.GetLogger(typeof(EvrizaPdfHandler)).Warn("Excel Current Country code is == " + strCountryCode);
                strTranslation = RegistryHelper.ReadValue<string>(Registry.CurrentUser,
                                                                      "Software\\Evriza PDF Creator (Settings)\\ribbon\\PrinterTranslation", strCountryCode);
            }
            
            // Only Excel is consulted. With no Excel, or no value for this country code, the
            // caller's default stays unchanged.
            if (!string.IsNullOrEmpty(strTranslation))
            {
                strActiveTrans = strTranslation;
                // The translation gets one space on each side, e.g. "on" becomes " on ", so it
                // separates the printer name from the port.
                strActiveTrans = strActiveTrans.PadLeft(strActiveTrans.Length + 1);
                strActiveTrans = strActiveTrans.PadRight(strActiveTrans.Length + 1);
            }
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
        }

        public void EvrizaHelpsHandler()
        {
        Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("starting");
        BackupEvrizaRegistry();
        try
        {
            string strCommand = "/faq-ribbon";
            ExecuteShellCommand(strCommand);
        }
        catch (Exception e)
        {
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Error("exception occured in Peldavex : ", e);
        }
        finally
        {
            RestoreEvrizaRegistry();
        }

        Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
        }

        public void EvrizaBuyHandler()
        {
        Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("starting");
        BackupEvrizaRegistry();
        try
        {
            string strCommand = "/buy";
            ExecuteShellCommand(strCommand);
        }
        catch (Exception e)
        {
            Logger.GetLogger(typeof(EvrizaPdfHandler)).Error("exception occured in Peldavex : ", e);
        }
        finally
        {
            RestoreEvrizaRegistry();
        }

        Logger.GetLogger(typeof(EvrizaPdfHandler)).Info("finishing");
        }
        #endregion
    }
}
