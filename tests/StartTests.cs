/*
 * Checks what frmMain shows on opening: the defaults it writes when no settings file exists, and
 * the tab chosen by saved settings.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using FileSort;

public class StartTests
{
    [Fact]
    public void FirstStartWritesAndShowsTheDefaultSettings()
    {
        Ui.Run(() =>
        {
            Ui.NewHome();
            frmMain form = Ui.Open(null);

            // With no settings file, opening the form writes one and logs the revert to defaults.
            Assert.True(File.Exists(frmMain.settingsFileName));
            DataGridView rules = Ui.Get<DataGridView>(form, "dataGridView1");
            Assert.Equal(2, rules.Rows.Count);
            Assert.Equal("*.JPG", rules.Rows[0].Cells["Expression"].Value);
            Assert.Equal("*.PNG", rules.Rows[1].Cells["Expression"].Value);
            // The default folder to sort is a Windows path, even when the tests run elsewhere.
            Assert.Equal("c:\\temp", Ui.Get<DataGridView>(form, "dataGridView2").Rows[0].Cells[0].Value);
            Assert.Equal("File Name Rules", Ui.Get<TextBox>(form, "textBoxCurrentRule").Text);
            Assert.Equal(30, Ui.Get<NumericUpDown>(form, "numericUpDown1").Value);
            Assert.True(Ui.Get<CheckBox>(form, "checkBoxSaveSettingsOnExit").Checked);
            Assert.Equal("FileSort Version 1.0.0 by FileSort", Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
            Assert.Contains("Reverted to default settings", Ui.Log());
            form.Dispose();
        });
    }

    [Fact]
    public void SavedSettingsOpenOnTheSelectedRuleTab()
    {
        Ui.Run(() =>
        {
            Ui.NewHome();
            // SelectedRules 2 is the third tab, File Size Rules, and the current-rule box follows
            // it.
            frmMain form = Ui.Open(Ui.Settings("/tmp", false, 2, Ui.Rule("tblFileSizeRules", true, "Size", 5, "/tmp/big")));

            Assert.Equal("File Size Rules", Ui.Get<TabControl>(form, "tabControl1").SelectedTab.Text);
            Assert.Equal("File Size Rules", Ui.Get<TextBox>(form, "textBoxCurrentRule").Text);
            Assert.Equal(1, Ui.Get<DataGridView>(form, "dataGridViewFileSize").Rows.Count);
            // The log names the settings file the form read.
            Assert.Contains("Using setting file: " + frmMain.settingsFileName, Ui.Log());
            form.Dispose();
        });
    }
}
