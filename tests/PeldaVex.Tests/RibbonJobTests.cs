/*
 * Drives the ribbon buttons of a started, installed module from start to finish. A job prints the
 * document to a temporary PDF and passes it to Evriza.exe with a command switch; Create PDF and
 * Magic Wand also open a save dialog, which Click answers. The tests then check Evriza's call log,
 * the saved PDF, registry values and the host's printer, and that the printer settings are
 * restored. The last class starts Excel with no printer entry installed.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AddinExpress.MSO;
using Microsoft.Win32;
using OfficeHost;
using Xunit;

namespace PeldaVex.Tests
{
    public class RibbonJobTests : AddinTest
    {
        private const string Evriza = Settings + @"Evriza\";
        private readonly string _saved;

        public RibbonJobTests()
        {
            Install();
            _saved = Path.Combine(Folder, "saved");
            Directory.CreateDirectory(_saved);
        }

        private string SavedPdf => Path.Combine(_saved, "Letter.pdf");

        private AddinModule StartWord(params string[] pages)
        {
            AddinModule module = Start(new WordApplication(Document(pages)));
            Write(Ribbon, "LastSavedPath", _saved);
            return module;
        }

        private int SavedPages()
        {
            // Counts page objects by matching /Type /Page as a whole word, so /Type /Pages is not
            // counted. The file is then deleted so the next save in the same test starts fresh.
            int pages = Regex.Matches(File.ReadAllText(SavedPdf), @"/Type /Page\b").Count;
            File.Delete(SavedPdf);
            return pages;
        }

        [Fact]
        public void CreatePdfHandsEvrizaThePdfThenSavesItInTheLastSavedFolder()
        {
            var word = new WordApplication(Document("Page one", "Page two")) { ActivePrinter = "Office Laser" };
            AddinModule module = Start(word);
            Write(Ribbon, "LastSavedPath", _saved);

            Assert.True(Click(module, "Create PDF", "Save"));

            // The logged line shows Evriza received the temporary PDF with /f /o /a+, and that the
            // file then had the same size as the saved copy.
            Assert.Equal(new[] { TempPdf + " /f /o /a+ | file exists, " + new FileInfo(SavedPdf).Length + " bytes" }, EvrizaCalls);
            Assert.Contains("/Creator (Evriza PDF Creator \\(Printer\\))", File.ReadAllText(SavedPdf));
            Assert.Equal(_saved, Read(Ribbon, "LastSavedPath"));
            Assert.False(File.Exists(TempPdf));
            AssertPrinterSettingsRestored();
            Assert.Equal("Office Laser", word.ActivePrinter);
        }

        [Theory]
        [InlineData("Email", "/e")]
        [InlineData("Print", "/p")]
        public void EmailAndPrintHandEvrizaThePdfWithoutADialog(string caption, string command)
        {
            AddinModule module = StartWord("Page one");

            Assert.False(Click(module, caption));

            // Email and Print use /e and /p and open no dialog, so Click returns false.
            Assert.Single(EvrizaCalls, call => call.StartsWith(TempPdf + " " + command + " /o /a+ | file exists"));
            Assert.False(File.Exists(TempPdf));
            AssertPrinterSettingsRestored();
        }

        [Fact]
        public void MagicWandHandsEvrizaThePdfAndACancelledSaveCopiesNothing()
        {
            AddinModule module = StartWord("Page one");

            // Cancelling the save dialog still leaves one Evriza call, but nothing is copied into
            // the saved folder.
            Assert.True(Click(module, "Magic Wand", "Cancel"));

            Assert.Single(EvrizaCalls, call => call.StartsWith(TempPdf + " /m /o /a+ | file exists"));
            Assert.Empty(Directory.GetFiles(_saved));
            Assert.False(File.Exists(TempPdf));
            AssertPrinterSettingsRestored();
        }

        [Theory]
        [InlineData(49, "auf")]
        [InlineData(81, "on")]
        public void ExcelPrintsToTheEvrizaPrinterOnItsPortInTheCountrysWords(int country, string on)
        {
            // Excel joins printer and port with a country-dependent word: auf for 49 and on for
            // 81, which matches the 049 translation seeded at start-up.
            var excel = new ExcelApplication(Document("Sheet one", "Sheet two"), country) { ActivePrinter = "Office Laser on Ne00:" };
            AddinModule module = Start(excel);
            Write(Ribbon, "LastSavedPath", _saved);

            Assert.True(Click(module, "Create PDF", "Save"));

            // The PDF's creator records the printer and the port Ne01:, taken from the Devices
            // entry that Install wrote.
            Assert.Contains("/Creator (Evriza PDF Creator \\(Printer\\) " + on + " Ne01:)", File.ReadAllText(SavedPdf));
            Assert.Single(EvrizaCalls, call => call.StartsWith(TempPdf + " /f /o /a+ | file exists"));
            Assert.Equal("Office Laser on Ne00:", excel.ActivePrinter);
        }

        [Fact]
        public void LetterHeadFlipsTheSettingTheGlyphAndTheNextCommand()
        {
            AddinModule module = StartWord("Page one");
            ADXRibbonButton letterHead = Control<ADXRibbonButton>(module, "Letter Head");

            // Each Letter Head click flips Addletterhead, starting from on, and swaps the glyph.
            // The Email click that follows shows the change reaches the next command.
            Click(module, "Letter Head");
            Assert.Equal("0", Read(Evriza + "Overlay", "Addletterhead"));
            Assert.Equal(ResourceColor("letterhead_off"), GlyphColor(letterHead.Glyph));
            Click(module, "Email");

            Click(module, "Letter Head");
            Assert.Equal("1", Read(Evriza + "Overlay", "Addletterhead"));
            Assert.Equal(ResourceColor("letterhead_on"), GlyphColor(letterHead.Glyph));
            Click(module, "Email");

            // The nine characters after the path and a space hold the command, /o and the
            // letterhead switch: /a- after the first click, /a+ after the second.
            Assert.Equal(new[] { "/e /o /a-", "/e /o /a+" }, EvrizaCalls.Select(call => call.Substring(TempPdf.Length + 1, 9)));
        }

        [Fact]
        public void ChoosingALetterheadSetStoresItsId()
        {
            Registry.CurrentUser.CreateSubKey(Evriza + @"Overlay_DB\Setnames").SetValue("Blue", "1");
            AddinModule module = StartWord("Page one");

            // Index 1 is the first set after Default, so choosing it stores Blue as LastSet.
            Control<ADXRibbonDropDown>(module).RaiseOnAction(1);

            Assert.Equal("Blue", Read(Evriza + "Run", "LastSet"));
        }

        [Fact]
        public void RefreshListsSetsThatAnotherProgramAddedAndKeepsTheLastSetSelected()
        {
            using (RegistryKey sets = Registry.CurrentUser.CreateSubKey(Evriza + @"Overlay_DB\Setnames"))
            {
                sets.SetValue("Blue", "1");
            }
            Write(Evriza + "Run", "LastSet", "Blue");
            AddinModule module = StartWord("Page one");

            // Aqua is added from outside the module. Refresh lists it upper-cased and ahead of
            // Blue, since its data 0 sorts first, and LastSet keeps Blue selected at index 2.
            ImportRegFile("[HKEY_CURRENT_USER\\" + Evriza + "Overlay_DB\\Setnames]\r\n\"Aqua\"=\"0\"\r\n");
            Click(module, "Refresh");

            ADXRibbonDropDown dropDown = Control<ADXRibbonDropDown>(module);
            Assert.Equal(new[] { "Default", "AQUA", "Blue" }, dropDown.Items.Select(item => item.Caption));
            Assert.Equal(2, dropDown.SelectedItemIndex);
        }

        [Fact]
        public void PrinterSettingsChooseTheCurrentPageOrAllPagesForTheNextPdf()
        {
            AddinModule module = StartWord("Page one", "Page two");
            ADXRibbonMenu menu = Control<ADXRibbonMenu>(module);
            ADXRibbonSplitButton split = Control<ADXRibbonSplitButton>(module);

            // The menu is filled only when its create event is raised. The split button's caption
            // follows WordPrintAll, which start-up seeds to 1.
            menu.RaiseOnCreate();
            Assert.Equal(new[] { "Print CurrentPage", "Print All Pages" }, menu.Controls.Select(control => control.Caption));
            Assert.Equal("Print All Pages", split.Caption);

            ((ADXRibbonButton)menu.Controls[0]).RaiseOnClick(false);
            Assert.Equal("0", Read(Ribbon, "WordPrintAll"));
            Assert.Equal("Print CurrentPage", split.Caption);
            Click(module, "Create PDF", "Save");
            Assert.Equal(1, SavedPages());
            // A newly started module also saves one page, because the choice is kept in the
            // registry rather than in the module.
            Click(StartWord("Page one", "Page two"), "Create PDF", "Save");
            Assert.Equal(1, SavedPages());

            menu.RaiseOnCreate();
            Assert.Equal("Print CurrentPage", split.Caption);
            ((ADXRibbonButton)menu.Controls[1]).RaiseOnClick(false);
            Assert.Equal("1", Read(Ribbon, "WordPrintAll"));
            Click(module, "Create PDF", "Save");
            Assert.Equal(2, SavedPages());
        }

        [Theory]
        [InlineData("Settings", "/s")]
        [InlineData("Help", "/faq-ribbon")]
        public void SettingsAndHelpOpenEvriza(string caption, string command)
        {
            AddinModule module = StartWord("Page one");

            Assert.False(Click(module, caption));

            Assert.Equal(new[] { command }, EvrizaCalls);
            AssertPrinterSettingsRestored();
        }

        [Fact]
        public void BuyStaysHiddenAndItsHandlerFindsNothingBought()
        {
            AddinModule module = StartWord("Page one");
            Assert.False(Control<ADXRibbonButton>(module, "Buy").Visible);

            // Buy is hidden and cannot be clicked, so its handler is called directly.
            new EvrizaPdfHandler().EvrizaBuyHandler();

            Assert.Equal(new[] { "/buy | stand-in: nothing was bought" }, EvrizaCalls);
        }
    }

    public class ExcelWithoutPrinterTests : AddinTest
    {
        [Fact]
        public void ExcelWithoutTheInstalledPrinterPrintsNothingAndDoesNotRunEvriza()
        {
            // With no Devices entry for the printer, Email neither leaves a PDF nor starts Evriza.
            Install(printer: false);
            AddinModule module = Start(new ExcelApplication(Document("Sheet one"), 1));

            Assert.False(Click(module, "Email"));

            Assert.Empty(EvrizaCalls);
            Assert.False(File.Exists(TempPdf));
        }
    }
}
