/*
 * Sorts real files end to end: each test sets home to a fresh folder, fills an in folder with
 * files, opens frmMain on settings naming in as the folder to sort, and starts a sort from the
 * sort button, the tray menu or a timer tick. Results are read from which files now sit in each
 * rule's directory, from the dialogs answered and from the log.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using FileSort;

public class SortTests
{
    /// <summary>
    /// Shared by Folder and Pictures; each test sets it first, and tests do not run in parallel, so
    /// one test's folders never mix with another's.
    /// </summary>
    static string home;

    static string Folder(string name) { return Path.Combine(home, name); }

    /// <summary>The folder to sort: a.jpg, B.JPG, c.png, notes.txt and sub/d.jpg.</summary>
    static string Pictures()
    {
        foreach (string name in new[] { "a.jpg", "B.JPG", "c.png", "notes.txt" }) Ui.MakeFile(Folder("in"), name, 1, 0);
        Ui.MakeFile(Path.Combine(Folder("in"), "sub"), "d.jpg", 1, 0);
        return Folder("in");
    }

    static string NameRules()
    {
        // The *.PNG rule is disabled, so the png folder should never appear.
        return Ui.Rule("tblFileNameRules", true, "Expression", "*.JPG", Folder("jpg")) + Ui.Rule("tblFileNameRules", false, "Expression", "*.PNG", Folder("png"));
    }

    [Fact]
    public void SortButtonMovesFilesByTheEnabledNameRules()
    {
        Ui.Run(() =>
        {
            home = Ui.NewHome();
            // A third enabled rule, A*, also matches a.jpg.
            frmMain form = Ui.Open(Ui.Settings(Pictures(), false, 0, NameRules() + Ui.Rule("tblFileNameRules", true, "Expression", "A*", Folder("a"))));

            // An empty list means the sort showed no dialog.
            Assert.Empty(Ui.Answer(DialogResult.OK, () => Ui.Click(form, "btnBigSort")));

            // a.jpg has already gone to jpg by the earlier rule, so A* moves nothing and its
            // folder is not created; c.png stays because its rule is off, d.jpg because there is
            // no recursion.
            Assert.False(Directory.Exists(Folder("a")));
            Assert.Equal(new[] { "a.jpg", "B.JPG" }, Directory.GetFiles(Folder("jpg")).Select(Path.GetFileName).OrderBy(n => n));
            Assert.True(File.Exists(Path.Combine(Folder("in"), "c.png")));
            Assert.True(File.Exists(Path.Combine(Folder("in"), "notes.txt")));
            Assert.True(File.Exists(Path.Combine(Folder("in"), "sub", "d.jpg")));
            Assert.False(Directory.Exists(Folder("png")));
            Assert.Contains("RUNNING '*.JPG' RULE", Ui.Log());
            Assert.Contains("*.JPG rule matched: " + Path.Combine(Folder("in"), "a.jpg"), Ui.Log());
            form.Dispose();
        });
    }

    [Fact]
    public void TraySortWithRecursionMovesSubfolderFilesIntoTheRuleDirectory()
    {
        Ui.Run(() =>
        {
            home = Ui.NewHome();
            frmMain form = Ui.Open(Ui.Settings(Pictures(), true, 0, NameRules()));

            Ui.Click(form, "sortToolStripMenuItem1");

            Assert.True(File.Exists(Path.Combine(Folder("jpg"), "d.jpg")));
            // Three: a.jpg, B.JPG and d.jpg from sub, all in the rule folder itself rather than a
            // sub folder.
            Assert.Equal(3, Directory.GetFiles(Folder("jpg")).Length);
            Assert.True(File.Exists(Path.Combine(Folder("in"), "c.png")));
            form.Dispose();
        });
    }

    [Fact]
    public void AgeRulesMoveFilesOlderThanTheRoundedDays()
    {
        Ui.Run(() =>
        {
            home = Ui.NewHome();
            Ui.MakeFile(Folder("in"), "old.txt", 1, 40);
            // Ages 30.6 and 30.4 days round to 31 and 30; with a 30-day rule only the 31 counts as
            // older.
            Ui.MakeFile(Folder("in"), "rounded-up.txt", 1, 30.6);
            Ui.MakeFile(Folder("in"), "rounded-down.txt", 1, 30.4);
            Ui.MakeFile(Folder("in"), "new.txt", 1, 0);
            frmMain form = Ui.Open(Ui.Settings(Folder("in"), false, 0,
                Ui.Rule("tblFileAgeRules", true, "Days", 30, Folder("old")) + Ui.Rule("tblFileAgeRules", false, "Days", 0, Folder("off"))
                + Ui.Rule("tblFileAgeRules", true, "Days", 35, Folder("older"))));

            Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
            // With the age tab selected, the blank new rule lands in the age grid and must not
            // make the sort show a dialog.
            Ui.Click(form, "btnNewRule");
            Assert.Empty(Ui.Answer(DialogResult.OK, () => Ui.Click(form, "btnBigSort")));

            Assert.Equal(new[] { "old.txt", "rounded-up.txt" }, Directory.GetFiles(Folder("old")).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(2, Directory.GetFiles(Folder("in")).Length);
            Assert.False(Directory.Exists(Folder("off")));
            // old.txt at 40 days is past the 35-day rule too, but the 30-day rule has already
            // moved it.
            Assert.False(Directory.Exists(Folder("older")));
            form.Dispose();
        });
    }

    [Fact]
    public void SizeRulesMoveFilesLargerThanTheMegabytes()
    {
        Ui.Run(() =>
        {
            home = Ui.NewHome();
            // 1,048,577 bytes is one byte over 1 MB of 1,048,576, so only large.bin is larger than
            // the 1 MB rule.
            Ui.MakeFile(Folder("in"), "large.bin", 1048577, 0);
            Ui.MakeFile(Folder("in"), "onemb.bin", 1048576, 0);
            frmMain form = Ui.Open(Ui.Settings(Folder("in"), false, 0,
                Ui.Rule("tblFileSizeRules", true, "Size", 1, Folder("big")) + Ui.Rule("tblFileSizeRules", false, "Size", 0, Folder("off"))
                + Ui.Rule("tblFileSizeRules", true, "Size", 0, Folder("any"))));

            Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 2;
            Ui.Click(form, "btnNewRule");
            Assert.Empty(Ui.Answer(DialogResult.OK, () => Ui.Click(form, "btnBigSort")));

            Assert.Equal(new[] { Path.Combine(Folder("big"), "large.bin") }, Directory.GetFiles(Folder("big")));
            // onemb.bin, not larger than 1 MB, is caught by the 0 MB rule; large.bin is already
            // gone by then.
            Assert.Equal(new[] { Path.Combine(Folder("any"), "onemb.bin") }, Directory.GetFiles(Folder("any")));
            Assert.False(Directory.Exists(Folder("off")));
            form.Dispose();
        });
    }

    [Fact]
    public void AutoSortTimerSortsOnEachTick()
    {
        Ui.Run(() =>
        {
            home = Ui.NewHome();
            frmMain form = Ui.Open(Ui.Settings(Pictures(), false, 0, NameRules()));
            Timer timer = Ui.Get<Timer>(form, "timer1");
            Assert.False(timer.Enabled);

            Ui.Get<CheckBox>(form, "checkBoxAutoSort").Checked = true;
            Ui.Get<NumericUpDown>(form, "numericUpDown1").Value = 2;
            Assert.True(timer.Enabled);
            // 2 minutes × 60,000 ms = 120,000 ms.
            Assert.Equal(120000, timer.Interval);

            // OnTick is raised by reflection rather than waiting for the interval.
            Ui.Raise(timer, "OnTick");

            Assert.True(File.Exists(Path.Combine(Folder("jpg"), "a.jpg")));
            // The (.|\n)* parts span line breaks, so this checks only the order of the three log
            // entries.
            Assert.Matches("Auto sort started(.|\n)*a.jpg(.|\n)*Auto sort finished", Ui.Log());
            form.Dispose();
        });
    }

    [Fact]
    public void AFailedMoveIsReportedAndTheSortGoesOn()
    {
        Ui.Run(() =>
        {
            home = Ui.NewHome();
            // A file already at the target makes the move of in/a.jpg fail.
            Ui.MakeFile(Folder("jpg"), "a.jpg", 1, 0);
            frmMain form = Ui.Open(Ui.Settings(Pictures(), false, 0, NameRules()));

            var shown = Ui.Answer(DialogResult.OK, () => Ui.Click(form, "btnBigSort"));

            Assert.Single(shown);
            Assert.Contains("a.jpg", shown[0]);
            Assert.Contains("Error: " + Path.Combine(Folder("in"), "a.jpg"), Ui.Log());
            Assert.True(File.Exists(Path.Combine(Folder("in"), "a.jpg")));
            // The failure gives one dialog and a log line and leaves a.jpg in place, while B.JPG
            // is still moved.
            Assert.True(File.Exists(Path.Combine(Folder("jpg"), "B.JPG")));
            form.Dispose();
        });
    }

    [Fact]
    public void AMissingFolderToSortMovesNothing()
    {
        Ui.Run(() =>
        {
            home = Ui.NewHome();
            frmMain form = Ui.Open(Ui.Settings(Folder("missing"), true, 0, NameRules()));

            var shown = Ui.Answer(DialogResult.OK, () => Ui.Click(form, "btnBigSort"));

            // ListFiles logs the error and leaves an empty list, so no dialog appears, nothing is
            // moved and the sort still logs its end.
            Assert.Empty(shown);
            Assert.False(Directory.Exists(Folder("jpg")));
            Assert.Contains("Sorting by File Name finished", Ui.Log());
            form.Dispose();
        });
    }
}
