/*
 * Round-trips GlobalSettings through SaveSettings and LoadSettings in the profile folder set up by
 * the base class. The first test saves non-default values, overwrites them with other values, then
 * loads and checks the saved ones return. It then replaces settings.cfg with a file lacking the
 * style entries. The second test checks that RestoreSettings returns values to those taken by
 * BackupSettings.
 */
using System.Drawing;
using System.IO;
using Shopping.Configuration;
using Shopping.Settings;
using Xunit;

namespace ShoppingTests
{
    public class SettingsTests : ShoppingTest
    {
        [Fact]
        public void SavedSettingsAreReadBack()
        {
            // The family name is taken from the system, so the name comparison holds whichever
            // serif family is installed.
            string family = FontFamily.GenericSerif.Name;
            GlobalSettings.TitleFont = new Font(family, 20, FontStyle.Bold | FontStyle.Italic);
            GlobalSettings.NotesFont = new Font(family, 9, FontStyle.Italic);
            GlobalSettings.CategoryColor = Color.FromArgb(10, 20, 30);
            GlobalSettings.PromptOnClose = false;
            GlobalSettings.PrintColumns = false;
            GlobalSettings.PrintCheckboxes = true;
            GlobalSettings.RecentFileLength = 7;
            GlobalSettings.DefaultListItemQuantity = "2";
            GlobalSettings.MainSplitterPos = 321;
            GlobalSettings.SaveSettings();

            // Different values are set before loading, so the checks below cannot pass if
            // LoadSettings does nothing.
            GlobalSettings.TitleFont = GlobalSettings.DefaultTitleFont;
            GlobalSettings.NotesFont = GlobalSettings.DefaultNotesFont;
            GlobalSettings.CategoryColor = GlobalSettings.DefaultCategoryColor;
            GlobalSettings.PromptOnClose = true;
            GlobalSettings.PrintColumns = true;
            GlobalSettings.PrintCheckboxes = false;
            GlobalSettings.RecentFileLength = 4;
            GlobalSettings.DefaultListItemQuantity = "1";
            GlobalSettings.MainSplitterPos = 200;
            GlobalSettings.LoadSettings();

            Assert.Equal(family, GlobalSettings.TitleFont.Name);
            Assert.Equal(20, GlobalSettings.TitleFont.Size);
            Assert.True(GlobalSettings.TitleFont.Bold);
            Assert.True(GlobalSettings.TitleFont.Italic);
            Assert.True(GlobalSettings.NotesFont.Italic);
            // ToArgb compares only the colour value; Color equality also compares the name state,
            // which a colour read back from a file may not share.
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), GlobalSettings.CategoryColor.ToArgb());
            Assert.False(GlobalSettings.PromptOnClose);
            Assert.False(GlobalSettings.PrintColumns);
            Assert.True(GlobalSettings.PrintCheckboxes);
            Assert.Equal(7, GlobalSettings.RecentFileLength);
            Assert.Equal("2", GlobalSettings.DefaultListItemQuantity);
            Assert.Equal(321, GlobalSettings.MainSplitterPos);

            // a file without the list styles keeps the styles as they are
            string file = Path.Combine(ShoppingProfile.SettingsLocation, "settings.cfg");
            // Only autoSave is set, and TitleFont must stay bold as loaded above.
            File.WriteAllText(file, "<settings><autoSave>False</autoSave></settings>");
            GlobalSettings.LoadSettings();
            Assert.True(GlobalSettings.TitleFont.Bold);
        }

        [Fact]
        public void RestoreUndoesChangesSinceTheBackup()
        {
            GlobalSettings.AutoSave = true;
            GlobalSettings.ItemColor = Color.Black;
            GlobalSettings.BackupSettings();
            GlobalSettings.AutoSave = false;
            GlobalSettings.ItemColor = Color.Red;
            // Both changes made after the backup are reverted by the restore.
            GlobalSettings.RestoreSettings();
            Assert.True(GlobalSettings.AutoSave);
            Assert.Equal(Color.Black, GlobalSettings.ItemColor);
        }
    }
}
