/*
 * Checks that the readme window shows readme.txt from the program's startup folder when that file
 * exists, and otherwise a fallback text taken from the string table.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

public class HelpTests
{
    [Fact]
    public void ReadmeShowsReadmeTxtFromTheProgramFolderOrElseItsFallbackText()
    {
        string readme = Path.Combine(Application.StartupPath, "readme.txt");
        File.WriteAllText(readme, "gpx2img readme for the test");
        using (ReadmeForm form = new ReadmeForm())
        {
            Assert.Equal("gpx2img readme for the test", Ui.Get<TextBox>(form, "textBox1").Text);
        }

        // Deleting the file before the second form is built is what sends it down the fallback
        // path.
        File.Delete(readme);
        using (ReadmeForm form = new ReadmeForm())
        {
            Assert.Equal(StringTable.Get(308277516), Ui.Get<TextBox>(form, "textBox1").Text);
        }
    }
}
