using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FileSort;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Helpers for driving frmMain as the program does: each test runs on its own STA thread
/// (Application.Exit ends the thread's message loops), in its own folder, and answers
/// the modal dialogs it opens.
/// </summary>
static class Ui
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    public static void Run(Action test)
    {
        Exception failure = null;
        Thread thread = new Thread(() => { try { test(); } catch (Exception e) { failure = e; } });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();
        if (failure != null) throw new Exception(failure.Message, failure);
    }

    /// <summary>A fresh folder that holds the settings file and the log.</summary>
    public static string NewHome()
    {
        string home = Path.Combine(Path.GetTempPath(), "FileSortTests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(home);
        frmMain.settingsFileName = Path.Combine(home, "settings.FileSort");
        frmMain.logFileName = Path.Combine(home, "FileSortLog.txt");
        return home;
    }

    /// <summary>Writes the settings (null: none) and opens the form.</summary>
    public static frmMain Open(string settings)
    {
        if (settings != null) File.WriteAllText(frmMain.settingsFileName, settings);
        frmMain form = new frmMain();
        form.Show();
        return form;
    }

    /// <summary>Settings with one folder to sort and the given rule rows.</summary>
    public static string Settings(string baseDirectory, bool recursive, int selectedRules, string rules)
    {
        return "<FileSortSettings>" + rules + "<tblAppSettings><BaseDirectory>" + baseDirectory + "</BaseDirectory><Recursive>"
            + (recursive ? "true" : "false") + "</Recursive><SaveOnExit>true</SaveOnExit><AutoSort>false</AutoSort><AutoSortTime>30</AutoSortTime><SelectedRules>"
            + selectedRules + "</SelectedRules></tblAppSettings></FileSortSettings>";
    }

    public static string Rule(string table, bool enabled, string name, object value, string directory)
    {
        return "<" + table + "><Enabled>" + (enabled ? "true" : "false") + "</Enabled><" + name + ">" + value + "</" + name
            + "><Directory>" + directory + "</Directory></" + table + ">";
    }

    public static T Get<T>(frmMain form, string field)
    {
        return (T)typeof(frmMain).GetField(field, Private).GetValue(form);
    }

    public static void Click(frmMain form, string item)
    {
        object control = Get<object>(form, item);
        if (control is Button) ((Button)control).PerformClick(); else ((ToolStripItem)control).PerformClick();
    }

    /// <summary>Raises a grid's CellContentClick as a click on that cell does.</summary>
    public static void ClickCell(frmMain form, string grid, int column, int row)
    {
        typeof(DataGridView).GetMethod("OnCellContentClick", Private).Invoke(Get<DataGridView>(form, grid), new object[] { new DataGridViewCellEventArgs(column, row) });
    }

    public static void Raise(object component, string onEvent)
    {
        component.GetType().GetMethod(onEvent, Private).Invoke(component, new object[] { EventArgs.Empty });
    }

    /// <summary>Runs the action and closes each modal dialog it opens with the answer; returns their texts.</summary>
    public static List<string> Answer(DialogResult answer, Action action)
    {
        List<string> seen = new List<string>();
        List<Form> answered = new List<Form>();
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 100;
        timer.Tick += (s, e) =>
        {
            foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
            {
                if (!open.Modal || answered.Contains(open)) continue;
                answered.Add(open);
                FieldInfo text = open.GetType().GetField("msgbox_text", Private);
                seen.Add(text != null ? (string)text.GetValue(open) : open.GetType().Name);
                open.DialogResult = DialogResult.None;  // a dialog shown again keeps its last result
                open.DialogResult = answer;
            }
        };
        timer.Start();
        try { action(); } finally { timer.Stop(); timer.Dispose(); }
        return seen;
    }

    /// <summary>Lets the window manager's answers arrive until the condition holds (five seconds at most).</summary>
    public static bool WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 100 && !condition(); i++) { Application.DoEvents(); Thread.Sleep(50); }
        return condition();
    }

    public static string Log()
    {
        return File.ReadAllText(frmMain.logFileName);
    }

    public static string MakeFile(string directory, string name, long length, double daysOld)
    {
        Directory.CreateDirectory(directory);
        string path = Path.Combine(directory, name);
        using (FileStream file = File.Create(path)) file.SetLength(length);
        File.SetLastWriteTime(path, DateTime.Now.AddDays(-daysOld));
        return path;
    }
}
