/*
 * Checks what the add-in module does as soon as it is built and started. Each test sets registry
 * values in the per-test user registry from the base class, then creates or starts a module and
 * reads back its ribbon controls and registry keys. Covered are the letterhead drop-down, the
 * post-install step on start-up, seeded ribbon settings and blocked buttons.
 */
using System;
using System.Linq;
using AddinExpress.MSO;
using Microsoft.Win32;
using OfficeHost;
using Xunit;

namespace PeldaVex.Tests
{
    public class AddinModuleTests : AddinTest
    {
        private const string Evriza = Settings + @"Evriza\";

        /// <summary>
        /// Builds the module without connecting or starting it, so the drop-down can only show what
        /// construction read from the registry.
        /// </summary>
        private static ADXRibbonDropDown CreateLetterheadSet()
        {
            return Control<ADXRibbonDropDown>((AddinModule)Activator.CreateInstance(typeof(AddinModule)));
        }

        [Fact]
        public void LetterheadSetListsDefaultThenSetsByDataWithLastSetSelected()
        {
            using (RegistryKey sets = Registry.CurrentUser.CreateSubKey(Evriza + @"Overlay_DB\Setnames"))
            {
                sets.SetValue("Zeta", "1");
                sets.SetValue("Alpha", "2");
            }

            ADXRibbonDropDown noLastSet = CreateLetterheadSet();
            // Default comes first, then the sets in the order of their data, Zeta with 1 before
            // Alpha with 2, rather than alphabetically.
            Assert.Equal(new[] { "Default", "Zeta", "Alpha" }, noLastSet.Items.Select(item => item.Caption));
            Assert.Equal(0, noLastSet.SelectedItemIndex);

            Write(Evriza + "Run", "LastSet", "Alpha");
            ADXRibbonDropDown withLastSet = CreateLetterheadSet();
            // With LastSet naming Alpha, the item at index 2 is selected, after Default and Zeta;
            // without LastSet, Default at index 0 is selected.
            Assert.Equal(2, withLastSet.SelectedItemIndex);
            Assert.Equal("Alpha", withLastSet.Items[2].Id);
        }

        [Fact]
        public void StartupRunsPostInstallOnlyWhileVersionDateIsMissing()
        {
            Start(new WordApplication(Document("one")));
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), Read(Printer, "VersionDate"));
            Assert.Equal("winspool,Ne01:", Read(Devices, "Evriza PDF Creator (Printer)"));

            // After the Devices key is deleted, a second start leaves it missing, because
            // VersionDate now exists and the post-install step does not run.
            Registry.CurrentUser.DeleteSubKeyTree(Devices);
            Start(new WordApplication(Document("one")));
            Assert.Null(Registry.CurrentUser.OpenSubKey(Devices));
        }

        [Fact]
        public void StartupSeedsRibbonSettingsHidesBlockedButtonsAndShowsLetterheadState()
        {
            // Setting VersionDate beforehand keeps start-up from running the post-install step, so
            // only the ribbon seeding is tested.
            Write(Printer, "VersionDate", "2026-01-01");
            Write(Evriza + "IconsBlocked", "Setup", "1");
            Write(Evriza + "Overlay", "Addletterhead", "0");

            AddinModule module = Start(new WordApplication(Document("one")));

            Assert.Equal("1", Read(Settings + "ribbon", "WordPrintAll"));
            Assert.Equal("1", Read(Settings + "ribbon", "ExcelPrintAll"));
            Assert.Equal(11, RegistryHelper.GetValueNames(Registry.CurrentUser, Settings + @"ribbon\PrinterTranslation").Length);
            Assert.Equal("auf", Read(Settings + @"ribbon\PrinterTranslation", "049"));
            Assert.False(Control<ADXRibbonButton>(module, "Settings").Visible);
            Assert.True(Control<ADXRibbonButton>(module, "Create PDF").Visible);
            Assert.Equal(ResourceColor("letterhead_off"), GlyphColor(Control<ADXRibbonButton>(module, "Letter Head").Glyph));
        }
    }
}
