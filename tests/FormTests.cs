/*
 * Drives frmMain through its buttons, menu items, grid cells, tray icon and timer, as a user
 * would. Each test runs inside Ui.Run, points the settings and log files at a fresh folder with
 * Ui.NewHome, then writes settings (or none) and opens the form. Modal dialogs are answered by
 * Ui.Answer, whose returned texts show which questions were asked; results are read back from
 * private controls, the saved settings file and the log.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using FileSort;

public class FormTests
{
    /// <summary>
    /// Settings for /tmp, not recursive, on tab 0, with two enabled rules in every rule table
    /// sending to /tmp/a and /tmp/b, so each grid opens with two rows.
    /// </summary>
    static string TwoRulesEach()
    {
        return Ui.Settings("/tmp", false, 0,
            Ui.Rule("tblFileNameRules", true, "Expression", "*.A", "/tmp/a") + Ui.Rule("tblFileNameRules", true, "Expression", "*.B", "/tmp/b")
            + Ui.Rule("tblFileAgeRules", true, "Days", 1, "/tmp/a") + Ui.Rule("tblFileAgeRules", true, "Days", 2, "/tmp/b")
            + Ui.Rule("tblFileSizeRules", true, "Size", 1, "/tmp/a") + Ui.Rule("tblFileSizeRules", true, "Size", 2, "/tmp/b"));
    }

    static int SavedNameRules()
    {
        // Counts opening tags, so with TwoRulesEach written the file holds 2 name rules, and 3
        // once a save has taken the rule added in the form.
        return Regex.Matches(File.ReadAllText(frmMain.settingsFileName), "<tblFileNameRules>").Count;
    }

    [Fact]
    public void SaveSettingsIsReadBackOnTheNextStart()
    {
        Ui.Run(() =>
        {
            Ui.NewHome();
            frmMain form = Ui.Open(null);
            Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
            Ui.Click(form, "btnNewRule");

            Assert.Equal(new[] { "Settings saved" }, Ui.Answer(DialogResult.OK, () => Ui.Click(form, "saveToolStripMenuItem")));
            form.Dispose();

            frmMain next = Ui.Open(null);
            Assert.Equal("File Age Rules", Ui.Get<TabControl>(next, "tabControl1").SelectedTab.Text);
            // Four rows: the default age rules plus the one added on tab 1 before saving, so both
            // the new row and the selected tab survived the restart.
            Assert.Equal(4, Ui.Get<DataGridView>(next, "dataGridViewFileAge").Rows.Count);
            next.Dispose();
        });
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ExitSavesOnlyWhenSaveOnExitIsTicked(bool saveOnExit)
    {
        Ui.Run(() =>
        {
            Ui.NewHome();
            frmMain form = Ui.Open(TwoRulesEach());
            Ui.Get<CheckBox>(form, "checkBoxSaveSettingsOnExit").Checked = saveOnExit;
            // The settings select tab 0, so this adds a third name rule to the grid.
            Ui.Click(form, "btnNewRule");

            Assert.Equal(new[] { "Are you sure you want to quit?" }, Ui.Answer(DialogResult.Yes, () => Ui.Click(form, "exitToolStripMenuItem")));

            // Yes closes the form, so only the file can show whether the exit saved: 3 rows with
            // saving on exit, the untouched 2 without.
            Assert.Equal(saveOnExit ? 3 : 2, SavedNameRules());
        });
    }

    [Fact]
    public void RevertAsksAndThenLoadsTheDefaults()
    {
        Ui.Run(() =>
        {
            Ui.NewHome();
            frmMain form = Ui.Open(TwoRulesEach());
            Ui.Get<CheckBox>(form, "checkBoxAutoSort").Checked = true;
            Ui.Get<NumericUpDown>(form, "numericUpDown1").Value = 5;
            Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 2;

            // Answering No must leave the rules as they were, here the first row's *.A, and write
            // nothing to the log.
            Assert.Equal(new[] { "Load the default settings?" }, Ui.Answer(DialogResult.No, () => Ui.Click(form, "defaultsettingsToolStripMenuItem")));
            Assert.Equal("*.A", Ui.Get<DataGridView>(form, "dataGridView1").Rows[0].Cells["Expression"].Value);
            Assert.DoesNotContain("Reverted", Ui.Log());

            Ui.Answer(DialogResult.Yes, () => Ui.Click(form, "defaultsettingsToolStripMenuItem"));
            Assert.Equal("*.JPG", Ui.Get<DataGridView>(form, "dataGridView1").Rows[0].Cells["Expression"].Value);
            Assert.False(Ui.Get<System.Windows.Forms.Timer>(form, "timer1").Enabled);
            // The default 30 minutes in milliseconds: 30 × 60,000 = 1,800,000; the timer stays off
            // although auto sort was ticked before reverting.
            Assert.Equal(1800000, Ui.Get<System.Windows.Forms.Timer>(form, "timer1").Interval);
            Assert.Equal(30, Ui.Get<NumericUpDown>(form, "numericUpDown1").Value);
            Assert.Equal("File Name Rules", Ui.Get<TextBox>(form, "textBoxCurrentRule").Text);
            Assert.Contains("Reverted to default settings", Ui.Log());
            form.Dispose();
        });
    }

    [Theory]
    [InlineData(0, "dataGridView1", "file name")]
    [InlineData(1, "dataGridViewFileAge", "file age")]
    [InlineData(2, "dataGridViewFileSize", "file size")]
    public void NewRuleAddsARowAndDeleteRuleRemovesTheSelectedOne(int tab, string gridName, string rules)
    {
        Ui.Run(() =>
        {
            Ui.NewHome();
            frmMain form = Ui.Open(TwoRulesEach());
            // The test expects the selected tab to decide which grid the new and delete buttons
            // work on.
            Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = tab;
            DataGridView grid = Ui.Get<DataGridView>(form, gridName);

            Ui.Click(form, "btnNewRule");
            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal(true, grid.Rows[2].Cells["Enabled"].Value);
            Assert.Contains("New " + rules + " rule added", Ui.Log());

            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            Ui.Click(form, "btnDeleteRule");
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal("/tmp/b", grid.Rows[0].Cells["Directory"].Value);
            // The log capitalises the first letter, e.g. "file age" gives "File age rule deleted".
            Assert.Contains(char.ToUpper(rules[0]) + rules.Substring(1) + " rule deleted", Ui.Log());

            // sorted by a column header, the grid's rows are no longer the table's
            grid.Sort(grid.Columns["Directory"], System.ComponentModel.ListSortDirection.Ascending);
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            Ui.Click(form, "btnDeleteRule");
            // The table's first row is /tmp/b by now, so a single /tmp/b left shows that delete
            // took the row displayed at index 0, not the table row at that index.
            Assert.Equal(new object[] { "/tmp/b" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Directory"].Value));
            form.Dispose();
        });
    }

    [Fact]
    public void BrowseButtonsSetTheFoldersAndRecursiveWarns()
    {
        Ui.Run(() =>
        {
            string home = Ui.NewHome();
            frmMain form = Ui.Open(TwoRulesEach());
            // Set in advance, this folder is what the browse dialog returns when Ui.Answer presses
            // OK.
            Ui.Get<FolderBrowserDialog>(form, "folderBrowserDialog1").SelectedPath = home;

            // Column 1 of the folder grid is its browse button; the chosen folder lands in cell 0
            // of the same row.
            Ui.Answer(DialogResult.OK, () => Ui.ClickCell(form, "dataGridView2", 1, 0));
            Assert.Equal(home, Ui.Get<DataGridView>(form, "dataGridView2").Rows[0].Cells[0].Value);
            foreach (string grid in new[] { "dataGridView1", "dataGridViewFileAge", "dataGridViewFileSize" })
            {
                DataGridView rules = Ui.Get<DataGridView>(form, grid);
                rules.Sort(rules.Columns["Directory"], System.ComponentModel.ListSortDirection.Descending);
                Ui.Answer(DialogResult.OK, () => Ui.ClickCell(form, grid, 3, 1));
                // sorted by the header, row 1 shows the rule of /tmp/a, which takes the folder
                var directories = rules.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Directory"].Value).ToList();
                // Checked as members, since the edited row may move within the sorted order.
                Assert.Contains(home, directories);
                Assert.Contains("/tmp/b", directories);
            }

            // Clicking the Recursive cell (column 2) while it is unticked shows exactly one
            // warning; Single fails on none or several.
            Assert.Contains("dangerous", Ui.Answer(DialogResult.OK, () => Ui.ClickCell(form, "dataGridView2", 2, 0)).Single());
            Ui.Get<DataGridView>(form, "dataGridView2").Rows[0].Cells["Recursive"].Value = true;
            // EndEdit commits the ticked value, after which the same click shows no dialog.
            Ui.Get<DataGridView>(form, "dataGridView2").EndEdit();
            Assert.Empty(Ui.Answer(DialogResult.OK, () => Ui.ClickCell(form, "dataGridView2", 2, 0)));
            form.Dispose();
        });
    }

    [Theory]
    [InlineData("exitToolStripMenuItem")]
    [InlineData("exitToolStripMenuItem1")]
    [InlineData(null)]
    public void ExitAsksAndEndsOnlyOnYes(string item)
    {
        Ui.Run(() =>
        {
            Ui.NewHome();
            frmMain form = Ui.Open(TwoRulesEach());
            // null stands for closing the window itself, which must ask the same question as both
            // Exit menu items.
            Action exit = () => { if (item == null) form.Close(); else Ui.Click(form, item); };

            Assert.Equal(new[] { "Are you sure you want to quit?" }, Ui.Answer(DialogResult.No, exit));
            Assert.True(form.Visible);
            Assert.DoesNotContain("Application Exit", Ui.Log());

            Ui.Answer(DialogResult.Yes, exit);
            Assert.False(form.Visible);
            // The tray icon is hidden on exit as well, so none is left behind.
            Assert.False(Ui.Get<NotifyIcon>(form, "notifyIcon1").Visible);
            Assert.Contains("Application Exit", Ui.Log());
        });
    }

    [Fact]
    public void MinimiseHidesAndTheTrayIconShowsAgain()
    {
        // needs a window manager on the display, as the README's test command starts
        Ui.Run(() =>
        {
            Ui.NewHome();
            frmMain form = Ui.Open(TwoRulesEach());

            form.WindowState = FormWindowState.Minimized;
            // Minimising hides the form; the change arrives through window messages, so the check
            // polls while pumping them.
            Assert.True(Ui.WaitFor(() => !form.Visible));

            // OnDoubleClick is non-public, so it is invoked by reflection in place of a real
            // double click on the tray icon.
            Ui.Raise(Ui.Get<NotifyIcon>(form, "notifyIcon1"), "OnDoubleClick");
            Assert.True(Ui.WaitFor(() => form.WindowState == FormWindowState.Normal));
            form.Dispose();
        });
    }

    [Theory]
    [InlineData("aboutToolStripMenuItem")]
    [InlineData("aBoutToolStripMenuItem1")]
    public void AboutOpensTheAboutBox(string item)
    {
        Ui.Run(() =>
        {
            Ui.NewHome();
            frmMain form = Ui.Open(TwoRulesEach());

            // The About box has no message-box text field, so Ui.Answer reports it by its type
            // name.
            Assert.Equal(new[] { "AboutBox" }, Ui.Answer(DialogResult.OK, () => Ui.Click(form, item)));
            form.Dispose();
        });
    }

    [Fact]
    public void ViewLogFileAndWebsiteGoToTheDesktopOpener()
    {
        Ui.Run(() =>
        {
            string home = Ui.NewHome();
            string opened = Path.Combine(home, "opened");
            // A fake xdg-open script in the home folder appends each argument it receives as a
            // line of the file opened; putting home first on PATH below makes it the one found.
            File.WriteAllText(Path.Combine(home, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(home, "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", home + ":" + Environment.GetEnvironmentVariable("PATH"));
            frmMain form = Ui.Open(TwoRulesEach());

            Ui.Click(form, "viewLogFileToolStripMenuItem");
            Ui.Click(form, "websiteToolStripMenuItem");

            // Each script runs in its own process, so this waits up to 50 × 100 ms = 5 seconds for
            // both lines.
            for (int i = 0; i < 50 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 2); i++) Thread.Sleep(100);
            // Ordering by StartsWith("http") puts false before true, so the log path comes first
            // whichever process wrote first.
            Assert.Equal(new[] { frmMain.logFileName, "http://www.zenvolor.com/FileSort" }, File.ReadAllLines(opened).OrderBy(l => l.StartsWith("http")));
            form.Dispose();
        });
    }
}
