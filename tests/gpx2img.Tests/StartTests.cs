/*
 * Builds the main window without showing it or opening a file. It then checks the bare title, the
 * line-type list, the recent-files menu and the update item's state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    [Fact]
    public void MainFormStartsUnregisteredWithLineTypesAndRecentFiles()
    {
        using (MainForm form = new MainForm())
        {
            Assert.Equal(StringTable.Get(308260879), form.Text);

            ComboBox lineTypes = Ui.Get<ComboBox>(form, "symbolComboBox");
            // Each of the 21 ids has a distinct symbol name, so no two line types share a label.
            Assert.Equal(21, lineTypes.Items.Count);
            HashSet<string> names = new HashSet<string>();
            foreach (object id in lineTypes.Items)
            {
                names.Add(PathSymbols.GetSymbolName((int)id));
            }
            Assert.Equal(21, names.Count);
            Assert.Contains("River", names);

            ToolStripMenuItem file = Ui.Get<ToolStripMenuItem>(form, "fileMenuItem");
            Assert.Contains(Ui.Get<ToolStripMenuItem>(form, "recentFilesMenuItem"), file.DropDownItems.Cast<ToolStripItem>());
            // The update item is enabled only when AppHelper.CanUpdate reports true.
            Assert.Equal(AppHelper.CanUpdate(), Ui.Get<ToolStripMenuItem>(form, "checkForUpdatesMenuItem").Enabled);
        }
    }
}
