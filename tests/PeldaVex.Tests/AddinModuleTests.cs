using System;
using System.Linq;
using AddinExpress.MSO;
using Microsoft.Win32;
using Xunit;

namespace PeldaVex.Tests
{
    public class AddinModuleTests : TestRegistry
    {
        private const string Evriza = @"Software\Evriza PDF Creator (Settings)\Evriza\";

        private static ADXRibbonDropDown CreateLetterheadSet()
        {
            var module = (AddinModule)Activator.CreateInstance(typeof(AddinModule));
            return module.GetContainer().Components.OfType<ADXRibbonDropDown>().Single();
        }

        [Fact]
        public void LetterheadSetListsDefaultThenSetsByDataWithLastSetSelected()
        {
            using (RegistryKey sets = Registry.CurrentUser.CreateSubKey(Evriza + "Overlay_DB\\Setnames"))
            {
                sets.SetValue("Zeta", "1");
                sets.SetValue("Alpha", "2");
            }

            ADXRibbonDropDown noLastSet = CreateLetterheadSet();
            Assert.Equal(new[] { "Default", "Zeta", "Alpha" }, noLastSet.Items.Select(item => item.Caption));
            Assert.Equal(0, noLastSet.SelectedItemIndex);

            Write(Evriza + "Run", "LastSet", "Alpha");
            ADXRibbonDropDown withLastSet = CreateLetterheadSet();
            Assert.Equal(2, withLastSet.SelectedItemIndex);
            Assert.Equal("Alpha", withLastSet.Items[2].Id);
        }
    }
}
