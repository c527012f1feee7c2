using System;
using System.Linq;
using System.Runtime.InteropServices;
using AddinExpress.MSO;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;

namespace PeldaVex
{
  [ProgId("PeldaVex.AddinModule")]
  [Guid("DBE90135-9D14-476D-B713-9AC7DA384646")]
  public class AddinModule : ADXAddinModule
  {
    private bool _bBuyVisibility;
    private System.ComponentModel.IContainer components;
    private ADXRibbonTab PeldaVexTab;
    private ADXRibbonGroup EvrizaGroup;
    private ADXRibbonButton EvrizaFolder;
    private ADXRibbonButton EvrizaEmailAttach;
    private ADXRibbonButton EvrizaPrint;
    private ADXRibbonButton EvrizaMagicWand;
    private ADXRibbonButton EvrizaLetterHead;
    private ADXRibbonButton EvrizaSettings;
    private ADXRibbonButton EvrizaHelp;
    private ADXRibbonButton EvrizaBuy;
    private ADXRibbonDropDown LetterheadSet;
    private ADXRibbonButton Refresh;
    private ADXRibbonSeparator adxRibbonSeparator1;
    private ADXRibbonLabel adxRibbonLabel1;
    private ADXRibbonSplitButton adxRibbonPrinterSettings;
    private ADXRibbonMenu PrintMenuItems;
    private bool _bActivateToggle = true;
    private bool _bPrintAllSettings = true;

    public AddinModule()
    {
       Logger.GetLogger(typeof(AddinModule)).Info("starting");
       System.Windows.Forms.Application.EnableVisualStyles();
       InitializeComponent();    
       RefreshLetterHeadSet();
       Logger.GetLogger(typeof(AddinModule)).Info("finishing");

    }


    private void ProcessEvrizaIconsBlocked()
    {
        Logger.GetLogger(typeof(AddinModule)).Info("starting");
        // Get Setup Registry
         string csRegistryValue =RegistryHelper.ReadValue<string>(Microsoft.Win32.Registry.CurrentUser,
                 @"Software\Evriza PDF Creator (Settings)\Evriza\IconsBlocked", "Setup");
        if (!String.IsNullOrEmpty(csRegistryValue) && csRegistryValue == "1")
        {
          EvrizaSettings.Visible = false;
        }
        else
        {
          EvrizaSettings.Visible = true;
        }
 
        // Get LetterHead Registry
        
         csRegistryValue =RegistryHelper.ReadValue<string>(Microsoft.Win32.Registry.CurrentUser,
                 @"Software\Evriza PDF Creator (Settings)\Evriza\IconsBlocked", "Toggle");

        if (!String.IsNullOrEmpty(csRegistryValue) && csRegistryValue == "1")
        {
          EvrizaLetterHead.Visible = false;          
        }
        else
        {
          EvrizaLetterHead.Visible = true;          
        }
 
 
        // Get Folder Registry
        
         csRegistryValue =RegistryHelper.ReadValue<string>(Microsoft.Win32.Registry.CurrentUser,
                 @"Software\Evriza PDF Creator (Settings)\Evriza\IconsBlocked", "SavePDF");

        if (!String.IsNullOrEmpty(csRegistryValue) && csRegistryValue == "1")
        {
          EvrizaFolder.Visible = false;          
        }
        else
        {
          EvrizaFolder.Visible = true;          
        }
  
        // Get Print Registry
        
         csRegistryValue =RegistryHelper.ReadValue<string>(Microsoft.Win32.Registry.CurrentUser,
                 @"Software\Evriza PDF Creator (Settings)\Evriza\IconsBlocked", "PrintPDF");

        if (!String.IsNullOrEmpty(csRegistryValue) && csRegistryValue == "1")
        {
          EvrizaPrint.Visible = false;          
        }
        else
        {
          EvrizaPrint.Visible = true;          
        }
        
        // Get Email Registry
        
         csRegistryValue =RegistryHelper.ReadValue<string>(Microsoft.Win32.Registry.CurrentUser,
                 @"Software\Evriza PDF Creator (Settings)\Evriza\IconsBlocked", "EmailPDF");

        if (!String.IsNullOrEmpty(csRegistryValue) && csRegistryValue == "1")
        {
          EvrizaEmailAttach.Visible = false;          
        }
        else
        {
          EvrizaEmailAttach.Visible = true;          
        }

        // Get MagicWand Registry
        
         csRegistryValue =RegistryHelper.ReadValue<string>(Microsoft.Win32.Registry.CurrentUser,
                 @"Software\Evriza PDF Creator (Settings)\Evriza\IconsBlocked", "MagicWand");

        if (!String.IsNullOrEmpty(csRegistryValue) && csRegistryValue == "1")
        {
          EvrizaMagicWand.Visible = false;          
        }
        else
        {
          EvrizaMagicWand.Visible = true;          
        }

        // Get Buy Registry
        
         csRegistryValue =RegistryHelper.ReadValue<string>(Microsoft.Win32.Registry.CurrentUser,
                 @"Software\Evriza PDF Creator (Settings)\Evriza\IconsBlocked", "Buy");

        if (!String.IsNullOrEmpty(csRegistryValue) && csRegistryValue == "1")
        {
          EvrizaBuy.Visible = false;          
        }
        else
        {
          EvrizaBuy.Visible = true;          
        }

        // Get Help Registry
        
         csRegistryValue =RegistryHelper.ReadValue<string>(Microsoft.Win32.Registry.CurrentUser,
                 @"Software\Evriza PDF Creator (Settings)\Evriza\IconsBlocked", "Help");

        if (!String.IsNullOrEmpty(csRegistryValue) && csRegistryValue == "1")
        {
          EvrizaHelp.Visible = false;          
        }
        else
        {
          EvrizaHelp.Visible = true;          
        }
        
        // Get DropDownSet Registry
        
         csRegistryValue =RegistryHelper.ReadValue<string>(Microsoft.Win32.Registry.CurrentUser,
                 @"Software\Evriza PDF Creator (Settings)\Evriza\IconsBlocked", "Sets");

        if (!String.IsNullOrEmpty(csRegistryValue) && csRegistryValue == "1")
        {
          LetterheadSet.Visible = false;          
        }
        else
        {
          LetterheadSet.Visible = true;          
        }

        Logger.GetLogger(typeof(AddinModule)).Info("finishing");

    }

    // Refresh LetterHeadSet when ever there start case, refresh
    private void RefreshLetterHeadSet()
    { 
       Logger.GetLogger(typeof(AddinModule)).Info("starting");
       LetterheadSet.Items.Clear();

       EvrizaPdfHandler pdfHandler = new EvrizaPdfHandler();
       string[] csLetterheadSets = pdfHandler.GetLetterheadSetsFromRegistry();
       
       string csLastSetValue =pdfHandler.GetLastLetterheadSetFromReg();

       
       foreach (string csValue in csLetterheadSets)
       {
        ADXRibbonItem lbItemLetterhead = new ADXRibbonItem();
        lbItemLetterhead.Id = csValue;
        lbItemLetterhead.Caption = csValue;
        LetterheadSet.Items.Add(lbItemLetterhead);
       }         

       // START CASE ADD ELEMENTS AND SELECT THE LAST USED NODE
       int nIndex = Array.IndexOf(csLetterheadSets, csLastSetValue);
       LetterheadSet.SelectedItemIndex = (nIndex == -1) ? 0 : nIndex;
       Logger.GetLogger(typeof(AddinModule)).Info("finishing");

    }

    public override System.ComponentModel.IContainer GetContainer()
    {
      if (components == null)
        components = new System.ComponentModel.Container();
      return components;
    }

    [System.Runtime.InteropServices.ComRegisterFunction()]
    public static void AddinRegister(Type t)
    {
      ADXAddinModule.ADXRegister(t);
    }

    [System.Runtime.InteropServices.ComUnregisterFunction()]
    public static void AddinUnregister(Type t)
    {
      ADXAddinModule.ADXUnregister(t);
    }
    
    public override void UninstallControls()
    {
      base.UninstallControls();
    }

    public static AddinModule CurrentInstance
    {
      get
      {
        return ADXAddinModule.CurrentInstance as AddinModule;
      }
    }

    public Excel._Application ExcelApp
    {
      get
      {
        // use the Application property to get the Excel application object
        return this.HostApplication as Excel._Application;
      }
    }
    public Word._Application WordApp
    {
      get
      {
        // use the Application property to get the Word application object
        return this.HostApplication as Word._Application;
      }
    }
    private void SavePDFToFolder_Click(object sender, IRibbonControl control, bool pressed)
    {
        EvrizaPdfHandler pdfHandler = new EvrizaPdfHandler();
        pdfHandler.EvrizaFolderHandler(this._bActivateToggle, this._bPrintAllSettings) ;
    }

    private void EmailAttach_Click(object sender, IRibbonControl control, bool pressed)
    {
       EvrizaPdfHandler pdfHandler = new EvrizaPdfHandler();
       pdfHandler.EvrizaEmailHandler(this._bActivateToggle, this._bPrintAllSettings) ;
    }

    private void Print_Click(object sender, IRibbonControl control, bool pressed)
    {
       EvrizaPdfHandler pdfHandler = new EvrizaPdfHandler();
       pdfHandler.EvrizaPrintHandler(this._bActivateToggle, this._bPrintAllSettings) ;
    }

    private void MagicWand_Click(object sender, IRibbonControl control, bool pressed)
    {
       EvrizaPdfHandler pdfHandler = new EvrizaPdfHandler();
       pdfHandler.EvrizaMagicWandHandler(this._bActivateToggle, this._bPrintAllSettings) ;
    }
    private void EvrizaBuy_Click(object sender, IRibbonControl control, bool pressed)
    {
       EvrizaPdfHandler pdfHandler = new EvrizaPdfHandler();
       pdfHandler.EvrizaBuyHandler();
    }
    private void EvrizaHelp_Click(object sender, IRibbonControl control, bool pressed)
    {
      EvrizaPdfHandler pdfHandler = new EvrizaPdfHandler();
      pdfHandler.EvrizaHelpsHandler() ;
    }
    private void EvrizaSettings_Click(object sender, IRibbonControl control, bool pressed)
    {
      EvrizaPdfHandler pdfHandler = new EvrizaPdfHandler();
      pdfHandler.EvrizaSettingsHandler() ;
    }

    private void LetterHeadToggle_Click(object sender, IRibbonControl control, bool pressed)
    {
        _bActivateToggle = !_bActivateToggle ;
        UpdateToggleValueToRegistry();
        if (_bActivateToggle)
            this.EvrizaLetterHead.Glyph = PeldaVex.Properties.Resources.letterhead_on;
        else
            this.EvrizaLetterHead.Glyph = PeldaVex.Properties.Resources.letterhead_off;
    }
    private void LetterheadSetItem_Click(object Sender, IRibbonControl Control, string selectedId, int selectedIndex)
    {
        EvrizaPdfHandler pdfHandler = new EvrizaPdfHandler();
        pdfHandler.SetLastLetterheadSetReg(selectedId);
    }
    
    private void LetterheadSetItem_SelectIndex(object sender, ADXRibbonItemPropertyChangingEventArgs e)
    {
    }


    private void EvrizaFolder_PropertyChanging(object sender, AddinExpress.MSO.ADXRibbonPropertyChangingEventArgs e)
    {
    }

    private void InitializeToggleButtonFromRegistry()
    {
       Logger.GetLogger(typeof(AddinModule)).Info("starting");
       // Initialize toggle button
       _bActivateToggle = true; // Default Case
       string csRegistryValue =RegistryHelper.ReadValue<string>(Microsoft.Win32.Registry.CurrentUser,
                 @"Software\Evriza PDF Creator (Settings)\Evriza\Overlay", "Addletterhead");

       if (csRegistryValue == "0")
       {
         _bActivateToggle = false;
       }
       Logger.GetLogger(typeof(AddinModule)).Info("finishing");
    }

    private void UpdateToggleValueToRegistry()
    {
      Logger.GetLogger(typeof(AddinModule)).Info("starting");
      RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser,
                @"Software\Evriza PDF Creator (Settings)\Evriza\Overlay", "Addletterhead", _bActivateToggle?"1":"0");
      Logger.GetLogger(typeof(AddinModule)).Info("finishing");
    }

    private void SetBuyButtonVisibity()
    { 
      if (_bBuyVisibility)
      {
         EvrizaBuy.Visible= true;
      }
      else
      {
         EvrizaBuy.Visible= false;
      }
    }
    private void Refresh_OnClick(object sender, IRibbonControl control, bool pressed)
    {
          RefreshLetterHeadSet();
    }
    private void adxRibbonPrinterSettings_OnClick(object sender, IRibbonControl control, bool pressed)
    {
    }

    private void PrintMenuItems_OnCreate(object sender, ADXRibbonCreateMenuEventArgs e)
    {
      e.Clear();
      // The buttons of the last opening leave the container too, so that they do not pile up there.
      foreach (ADXRibbonButton oldButton in this.components.Components.OfType<ADXRibbonButton>()
               .Where(b => b.Id == "ID_buttonPrintSelectedItem" || b.Id == "ID_buttonPrintAllItem").ToList())
      {
        oldButton.Dispose();
      }
      _bPrintAllSettings= GetPrinterSettingValue();      
      Logger.GetLogger(typeof(AddinModule)).Info("starting");   
      ADXRibbonButton button;
      bool bWordApp = false;
      
      if (this.WordApp != null) 
      {
       bWordApp=true;
      }     
      if (_bPrintAllSettings)
      {
        this.adxRibbonPrinterSettings.Caption= "Print " + (bWordApp? "All Pages" : "Entire WorkBook");
      }
      else
      {
        this.adxRibbonPrinterSettings.Caption= "Print " + (bWordApp? "CurrentPage" : "Current Sheet");
      }
      if (!e.Contains("ID_buttonPrintSelectedItem"))
      {
        // create a new ADXRibbonButton button
        button = new ADXRibbonButton(this.components);
        button.Caption =  "Print " + (bWordApp? "CurrentPage" : "Current Sheet");
        button.Id = "ID_buttonPrintSelectedItem";
        button.Ribbons= this.PeldaVexTab.Ribbons;
        button.OnClick+= new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.buttonPrintSettingAddItem_OnClick);
        // add the button to the Controls collection of the builder object
        e.AddControl(button);
      }
      if (!e.Contains("ID_buttonPrintAllItem"))
      {
        button = new ADXRibbonButton(this.components);
        button.Caption =  "Print " + (bWordApp? "All Pages" : "Entire WorkBook");
        button.Id = "ID_buttonPrintAllItem";
        button.Ribbons= this.PeldaVexTab.Ribbons;
        button.OnClick+= new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.buttonPrintSettingAddItem_OnClick);
        // add the button to the Controls collection of the builder object
        e.AddControl(button);
      }
    Logger.GetLogger(typeof(AddinModule)).Info("finishing");    

    }
    private void buttonPrintSettingAddItem_OnClick(object sender, IRibbonControl control, bool pressed)
    {
        Logger.GetLogger(typeof(AddinModule)).Info("starting");    

      ADXRibbonButton button = sender as ADXRibbonButton;
      adxRibbonPrinterSettings.Caption = button.Caption;
      if (control.Id == "ID_buttonPrintSelectedItem")
      {
         _bPrintAllSettings=false;     
      }
      if (control.Id == "ID_buttonPrintAllItem")
      {
         _bPrintAllSettings=true;            
      }

       // Save changes in printer settings
      SavePrinterSettings();
        Logger.GetLogger(typeof(AddinModule)).Info("finishing");    
    }
    
    void SavePrinterSettings()
    {
        Logger.GetLogger(typeof(AddinModule)).Info("starting");
        if (ExcelApp != null)
        {
          RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser,
                @"Software\Evriza PDF Creator (Settings)\ribbon", "ExcelPrintAll", _bPrintAllSettings?"1":"0");
          Logger.GetLogger(typeof(AddinModule)).Warn("Set Excel Printer settings as " + _bPrintAllSettings.ToString());

        }          
          
        if (WordApp != null)
        {         
          RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser,
                @"Software\Evriza PDF Creator (Settings)\ribbon", "WordPrintAll", _bPrintAllSettings?"1":"0");
          Logger.GetLogger(typeof(AddinModule)).Warn("Set word Printer settings as " + _bPrintAllSettings.ToString());
        }
       Logger.GetLogger(typeof(AddinModule)).Info("finishing");

    }
    
    bool GetPrinterSettingValue()
    {
       Logger.GetLogger(typeof(AddinModule)).Info("starting");
       bool bResult=true;
       string csValue=string.Empty;
        if (ExcelApp != null)
        {
          csValue=RegistryHelper.ReadValue<string>(Microsoft.Win32.Registry.CurrentUser,
                 @"Software\Evriza PDF Creator (Settings)\ribbon", "ExcelPrintAll");
        }          
        if (WordApp != null)
        {         
           csValue=RegistryHelper.ReadValue<string>(Microsoft.Win32.Registry.CurrentUser,
                  @"Software\Evriza PDF Creator (Settings)\ribbon", "WordPrintAll");
        }
        if (csValue == "0")
        {
           bResult= false;
        }
        Logger.GetLogger(typeof(AddinModule)).Info("finishing");
        return bResult;
    }

    private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
    {
        Logger.GetLogger(typeof(AddinModule)).Info("AddinModule_AddinStartupComplete");
        
        try
        {
          // Start Post Install if it not run
          string csRegistryValue =RegistryHelper.ReadValue<string>(Microsoft.Win32.Registry.CurrentUser,
                                                              @"Software\Evriza PDF Creator (Printer)", "VersionDate");
          if (String.IsNullOrEmpty(csRegistryValue))
          {
            Logger.GetLogger(typeof(AddinModule)).Warn(" start to run Evriza_PostInstall.exe ");

            System.Diagnostics.Process process = new System.Diagnostics.Process();     

            string mainAppPath = System.AppDomain.CurrentDomain.BaseDirectory;
            mainAppPath= System.IO.Directory.GetParent(mainAppPath).Parent.FullName;
            process.StartInfo.FileName = @mainAppPath + @"\Evriza_PostInstall.exe";
            process.StartInfo.ErrorDialog = true;
            process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            process.StartInfo.CreateNoWindow = true;
            process.Start();
            process.WaitForExit();                
            process.Dispose();

            Logger.GetLogger(typeof(AddinModule)).Warn(" Evriza_PostInstall.exe executed succesfully ");
          }          
          // Run ribbon db
          if (!RegistryHelper.IsRegKeyExist(Microsoft.Win32.Registry.CurrentUser,
                                                              @"Software\Evriza PDF Creator (Settings)\ribbon"))
            {
              Logger.GetLogger(typeof(AddinModule)).Warn(" start to add ribbon registry contents ");

              // Setup Ribbon registry
              RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser,
                  @"Software\Evriza PDF Creator (Settings)\ribbon", "ExcelPrintAll","1");
              RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser,
                  @"Software\Evriza PDF Creator (Settings)\ribbon", "WordPrintAll" , "1");
  
              // Setup Ribbon Button Info
              RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser,
                    @"Software\Evriza PDF Creator (Settings)\ribbon\PrinterTranslation", "001", "on");  
              RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser,
                   @"Software\Evriza PDF Creator (Settings)\ribbon\PrinterTranslation", "007", "на");  
              RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser, 
                   @"Software\Evriza PDF Creator (Settings)\ribbon\PrinterTranslation", "031", "op");  
              RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser, 
                  @"Software\Evriza PDF Creator (Settings)\ribbon\PrinterTranslation", "033", "Sur");  
              RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser, 
                   @"Software\Evriza PDF Creator (Settings)\ribbon\PrinterTranslation", "034", "en");  
              RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser, 
                   @"Software\Evriza PDF Creator (Settings)\ribbon\PrinterTranslation", "039", "sulla");  
              RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser, 
                   @"Software\Evriza PDF Creator (Settings)\ribbon\PrinterTranslation", "044", "on");  
              RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser, 
                   @"Software\Evriza PDF Creator (Settings)\ribbon\PrinterTranslation", "049", "auf");  
              RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser, 
                   @"Software\Evriza PDF Creator (Settings)\ribbon\PrinterTranslation", "055", "na"); 
              RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser, 
                   @"Software\Evriza PDF Creator (Settings)\ribbon\PrinterTranslation", "062", "pada");
              RegistryHelper.WriteValue<string>(Microsoft.Win32.Registry.CurrentUser, 
                   @"Software\Evriza PDF Creator (Settings)\ribbon\PrinterTranslation", "086", "上");  

              Logger.GetLogger(typeof(AddinModule)).Warn(" Finished add ribbon registry contents ");
            }
            InitializeToggleButtonFromRegistry();                 
            // The stored print-all choice holds from the start, not only once the menu is opened.
            _bPrintAllSettings = GetPrinterSettingValue();
            
        }
        catch (Exception exec )
        {
          Logger.GetLogger(typeof(AddinModule)).Fatal("Error occured during Addin startup", exec);
        }

        ProcessEvrizaIconsBlocked();
        SetBuyButtonVisibity();
        if  (_bActivateToggle)
            this.EvrizaLetterHead.Glyph = PeldaVex.Properties.Resources.letterhead_on;
        else
            this.EvrizaLetterHead.Glyph = PeldaVex.Properties.Resources.letterhead_off;

        Logger.GetLogger(typeof(AddinModule)).Info("finishing");    
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
      this.PeldaVexTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
      this.EvrizaGroup = new AddinExpress.MSO.ADXRibbonGroup(this.components);
      this.EvrizaFolder = new AddinExpress.MSO.ADXRibbonButton(this.components);
      this.EvrizaEmailAttach = new AddinExpress.MSO.ADXRibbonButton(this.components);
      this.EvrizaPrint = new AddinExpress.MSO.ADXRibbonButton(this.components);
      this.EvrizaMagicWand = new AddinExpress.MSO.ADXRibbonButton(this.components);
      this.EvrizaLetterHead = new AddinExpress.MSO.ADXRibbonButton(this.components);
      this.EvrizaSettings = new AddinExpress.MSO.ADXRibbonButton(this.components);
      this.EvrizaHelp = new AddinExpress.MSO.ADXRibbonButton(this.components);
      this.EvrizaBuy = new AddinExpress.MSO.ADXRibbonButton(this.components);
      this.LetterheadSet = new AddinExpress.MSO.ADXRibbonDropDown(this.components);
      this.Refresh = new AddinExpress.MSO.ADXRibbonButton(this.components);
      this.adxRibbonSeparator1 = new AddinExpress.MSO.ADXRibbonSeparator(this.components);
      this.adxRibbonLabel1 = new AddinExpress.MSO.ADXRibbonLabel(this.components);
      this.adxRibbonPrinterSettings = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
      this.PrintMenuItems = new AddinExpress.MSO.ADXRibbonMenu(this.components);
      // 
      // PeldaVexTab
      // 
      this.PeldaVexTab.Caption = "Evriza";
      this.PeldaVexTab.Controls.Add(this.EvrizaGroup);
      this.PeldaVexTab.Id = "adxRibbonTab_faa2d78ff2154006bb749572d91f1130";
      this.PeldaVexTab.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;
      // 
      // EvrizaGroup
      // 
      this.EvrizaGroup.Caption = "Evriza PDF Creator";
      this.EvrizaGroup.Controls.Add(this.EvrizaFolder);
      this.EvrizaGroup.Controls.Add(this.EvrizaEmailAttach);
      this.EvrizaGroup.Controls.Add(this.EvrizaPrint);
      this.EvrizaGroup.Controls.Add(this.EvrizaMagicWand);
      this.EvrizaGroup.Controls.Add(this.EvrizaLetterHead);
      this.EvrizaGroup.Controls.Add(this.EvrizaSettings);
      this.EvrizaGroup.Controls.Add(this.EvrizaHelp);
      this.EvrizaGroup.Controls.Add(this.EvrizaBuy);
      this.EvrizaGroup.Controls.Add(this.LetterheadSet);
      this.EvrizaGroup.Controls.Add(this.Refresh);
      this.EvrizaGroup.Controls.Add(this.adxRibbonSeparator1);
      this.EvrizaGroup.Controls.Add(this.adxRibbonLabel1);
      this.EvrizaGroup.Controls.Add(this.adxRibbonPrinterSettings);
      this.EvrizaGroup.Id = "adxRibbonGroup_276c00b242874aafb33b4bda895e78a9";
      this.EvrizaGroup.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.EvrizaGroup.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;

      // 
      // EvrizaFolder
      // 
      this.EvrizaFolder.Caption = "Create PDF";
      this.EvrizaFolder.Glyph = global::PeldaVex.Properties.Resources.buttons_normal_Folder;
      this.EvrizaFolder.Id = "adxRibbonButton_b5044d2f74134846a98f8d08bd947fe3";
      this.EvrizaFolder.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.EvrizaFolder.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;
      this.EvrizaFolder.ScreenTip = "Create PDF(+letterhead ) and save to folder";
      this.EvrizaFolder.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
      this.EvrizaFolder.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.SavePDFToFolder_Click);
      this.EvrizaFolder.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.EvrizaFolder_PropertyChanging);
      //  
      // EvrizaEmailAttach
      // 
      this.EvrizaEmailAttach.Caption = "Email";
      this.EvrizaEmailAttach.Glyph = global::PeldaVex.Properties.Resources.buttons_normal_Email;
      this.EvrizaEmailAttach.Id = "adxRibbonButton_55423c77c1e44843a07e73c20f16d3be";
      this.EvrizaEmailAttach.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.EvrizaEmailAttach.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;
      this.EvrizaEmailAttach.ScreenTip = "Create PDF(+letterhead ) and Send as Email";
      this.EvrizaEmailAttach.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
      this.EvrizaEmailAttach.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.EmailAttach_Click);
      // 
      // EvrizaPrint
      // 
      this.EvrizaPrint.Caption = "Print";
      this.EvrizaPrint.Glyph = global::PeldaVex.Properties.Resources.buttons_normal_Printer;
      this.EvrizaPrint.Id = "adxRibbonButton_7179728b707e49a89eff726e44579d5f";
      this.EvrizaPrint.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.EvrizaPrint.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;
      this.EvrizaPrint.ScreenTip = "Create PDF(+letterhead ) and Print";
      this.EvrizaPrint.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
      this.EvrizaPrint.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.Print_Click);
      // 
      // EvrizaMagicWand
      // 
      this.EvrizaMagicWand.Caption = "Magic Wand";
      this.EvrizaMagicWand.Glyph = global::PeldaVex.Properties.Resources.buttons_normal_MW;
      this.EvrizaMagicWand.Id = "adxRibbonButton_47692876665f405197d1e60d642e1304";
      this.EvrizaMagicWand.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.EvrizaMagicWand.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;
      this.EvrizaMagicWand.ScreenTip = "Create PDF(+letterhead ) to Folder/Mail/Print";
      this.EvrizaMagicWand.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
      this.EvrizaMagicWand.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.MagicWand_Click);
      // 
      // EvrizaLetterHead
      // 
      this.EvrizaLetterHead.Caption = "Letter Head";
      this.EvrizaLetterHead.Glyph = global::PeldaVex.Properties.Resources.letterhead_on;
      this.EvrizaLetterHead.Id = "adxRibbonButton_0470dfea296e4bba802b269aa4dd2a28";
      this.EvrizaLetterHead.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.EvrizaLetterHead.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;      
      this.EvrizaLetterHead.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
      this.EvrizaLetterHead.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.LetterHeadToggle_Click);
      // 
      // EvrizaSettings
      // 
      this.EvrizaSettings.Caption = "Settings";
      this.EvrizaSettings.Glyph = global::PeldaVex.Properties.Resources.buttons_normal_Sett;
      this.EvrizaSettings.Id = "adxRibbonButton_a504a0bdcb374113966dff2352dfa955";
      this.EvrizaSettings.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.EvrizaSettings.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;
      this.EvrizaSettings.ScreenTip = "To configuration and Setup";
      this.EvrizaSettings.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
      this.EvrizaSettings.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.EvrizaSettings_Click);
      // 
      // EvrizaHelp
      // 
      this.EvrizaHelp.Caption = "Help";
      this.EvrizaHelp.Glyph = global::PeldaVex.Properties.Resources.evriza_ribbon_help;
      this.EvrizaHelp.Id = "adxRibbonButton_0c03bcec6e334dba9269860f098be8aa";
      this.EvrizaHelp.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.EvrizaHelp.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;
      this.EvrizaHelp.ScreenTip = "To view frequently asked questions and help";
      this.EvrizaHelp.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
      this.EvrizaHelp.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.EvrizaHelp_Click);
      // 
      // EvrizaBuy
      // 
      this.EvrizaBuy.Caption = "Buy";
      this.EvrizaBuy.Glyph = global::PeldaVex.Properties.Resources.evriza_ribbon_buy;
      this.EvrizaBuy.Id = "adxRibbonButton_d349c9144787416f8dbc20dcf92d24bc";
      this.EvrizaBuy.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.EvrizaBuy.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;
      this.EvrizaBuy.ScreenTip = "Buy";
      this.EvrizaBuy.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
      this.EvrizaBuy.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.EvrizaBuy_Click);
      // 
      // LetterheadSet
      // 
      this.LetterheadSet.Caption = "LetterheadSet";
      this.LetterheadSet.Id = "adxRibbonDropDown_c5a45fa46a25493ea0b5302d1c77d192";
      this.LetterheadSet.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.LetterheadSet.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;
      this.LetterheadSet.SizeString = "WWWWWWWWWWWWW";
      this.LetterheadSet.ItemPropertyChanging += new ADXRibbonItemPropertyChanging_EventHandler( this.LetterheadSetItem_SelectIndex);
      this.LetterheadSet.OnAction += new AddinExpress.MSO.ADXRibbonOnActionSelected_EventHandler(this.LetterheadSetItem_Click);
      // 
      // Refresh
      // 
      this.Refresh.Caption = "Refresh";
      this.Refresh.Glyph = resources.GetObject("Refresh.Glyph");
      this.Refresh.Id = "adxRibbonButton_8e2007ca85304383ae0fd40f1c492818";
      this.Refresh.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.Refresh.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;
      this.Refresh.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
      this.Refresh.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.Refresh_OnClick);
      // 
      // adxRibbonSeparator1
      // 
      this.adxRibbonSeparator1.Id = "adxRibbonSeparator_f0acc7ba529e4b61bb3598c7604fd30d";
      this.adxRibbonSeparator1.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;
      // 
      // adxRibbonLabel1
      // 
      this.adxRibbonLabel1.Caption = "Printer Settings";
      this.adxRibbonLabel1.Id = "adxRibbonLabel_d6711778533a455894928616cbf84c1b";
      this.adxRibbonLabel1.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;
      // 
      // adxRibbonPrinterSettings
      // 
      this.adxRibbonPrinterSettings.Controls.Add(this.PrintMenuItems);
      this.adxRibbonPrinterSettings.Id = "adxRibbonSplitButton_d9ed88e054d14c46860736e20e3943a9";

      this.adxRibbonPrinterSettings.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.adxRibbonPrinterSettings.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;
      // 
      // PrintMenuItems
      // 
      this.PrintMenuItems.Caption = "PrintMenuItems";
      this.PrintMenuItems.Id = "adxRibbonMenu_64db63714d944e2d86160b8fca53dd16";
      this.PrintMenuItems.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.PrintMenuItems.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument;
      this.PrintMenuItems.OnCreate += new AddinExpress.MSO.ADXRibbonCreateMenu_EventHandler(this.PrintMenuItems_OnCreate);
      // 
      // AddinModule
      // 
      this.AddinName = "PeldaVex";
      this.RegisterForAllUsers = true;
      this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaExcel | AddinExpress.MSO.ADXOfficeHostApp.ohaWord;
      this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);

    }


  }
}
