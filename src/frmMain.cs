/*
 * Lets the user pick a folder to sort and edit three lists of rules, then moves files out of that
 * folder by name pattern, by age in days or by size in megabytes. All settings live in one DataSet
 * whose four tables are bound to the grids and check boxes. The DataSet is read from an XML file
 * in the user's application data folder at start and written back on save or on a confirmed exit.
 * The big button, the tray menu and the auto-sort timer all start a sort through doSort, which
 * picks the rule set from the caption of the selected tab. Steps and errors are appended to a text
 * log by the static Log method.
 */
using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace FileSort
{
public class frmMain : System.Windows.Forms.Form
{
    #region Windows Form Designer generated code
    /// <summary>
    /// Container that the binding sources, tray icon, context menu and timer are created in, so
    /// that Dispose releases them together with the form.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Releases the components container only on an explicit dispose (disposing true), then lets
    /// the base Form release its controls and window handle.
    /// </summary>
    protected override void Dispose( bool disposing ){
        if( disposing ){
            if(components != null){
                components.Dispose();
            }
        }
        base.Dispose( disposing );
    }

    private System.Windows.Forms.GroupBox groupBox1;
    /// <summary>
    /// One dialog shared by every Browse button; each handler sets ShowNewFolderButton and
    /// Description before showing it, so nothing carries over from the previous use.
    /// </summary>
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.GroupBox groupBox2;
    /// <summary>
    /// Single in-memory store for all settings. The code reaches its tables both by name and by
    /// position, so the order set in InitializeComponent must be kept: file name rules 0, app
    /// settings 1, age rules 2, size rules 3.
    /// </summary>
    private System.Data.DataSet dsSettings;
    /// <summary>
    /// Columns Enabled, Expression and Directory, which the name sort reads by positions 0, 1 and
    /// 2.
    /// </summary>
    private System.Data.DataTable tblFileNameRules;
    private System.Data.DataColumn dataColumnEnabled;
    private System.Data.DataColumn dataColumnExtension;
    private System.Data.DataColumn dataColumnDirectory;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.BindingSource bindingSourceFileNameRules;
    /// <summary>
    /// Only row 0 is ever read; its columns are read by position 0 to 5 in the order BaseDirectory,
    /// Recursive, SaveOnExit, AutoSort, AutoSortTime, SelectedRules.
    /// </summary>
    private System.Data.DataTable tblAppSettings;
    private System.Data.DataColumn BaseDirectory;
    private System.Data.DataColumn Recursive;
    /// <summary>
    /// Tray icon; minimizing hides the form and a double-click restores it, and its context menu
    /// offers Exit, About and Sort! while the window is hidden.
    /// </summary>
    private System.Windows.Forms.NotifyIcon notifyIcon1;
    private System.Windows.Forms.BindingSource bindingSourceAppSettings;
    private System.Windows.Forms.DataGridView dataGridView2;
    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
    private System.Windows.Forms.Button btnBigSort;
    private System.Windows.Forms.CheckBox checkBoxAutoSort;
    private System.Windows.Forms.NumericUpDown numericUpDown1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.CheckBox checkBoxSaveSettingsOnExit;
    private System.Data.DataColumn SaveSettingsOnExit;
    private System.Data.DataColumn AutoSort;
    /// <summary>
    /// Auto-sort period in minutes; it is multiplied by 60000 to get the timer interval in
    /// milliseconds.
    /// </summary>
    private System.Data.DataColumn AutoSortTime;
    private System.Windows.Forms.ToolStripMenuItem websiteToolStripMenuItem;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem sortToolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem aBoutToolStripMenuItem1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem defaultsettingsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem viewLogFileToolStripMenuItem;
    /// <summary>
    /// Auto-sort timer; its Enabled state comes from AutoSort and its Interval from AutoSortTime.
    /// </summary>
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.Button btnNewRule;
    private System.Windows.Forms.Button btnDeleteRule;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPageFileName;
    private System.Windows.Forms.TabPage tabPageFileAge;
    private System.Windows.Forms.DataGridViewTextBoxColumn baseDirectoryDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn2;
    private System.Windows.Forms.DataGridViewCheckBoxColumn recursiveDataGridViewCheckBoxColumn;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    private System.Windows.Forms.BindingSource bindingSourceFileAgeRules;
    private System.Windows.Forms.DataGridView dataGridViewFileAge;
    private System.Data.DataTable tblFileAgeRules;
    private System.Data.DataColumn dataColumnFileAgeEnabled;
    private System.Data.DataColumn dataColumnFileAgeDays;
    private System.Data.DataColumn dataColumnFileAgeDirectory;
    /// <summary>
    /// Index of the tab whose rules are in use, written on every tab change so the choice is saved
    /// and restored with the settings.
    /// </summary>
    private System.Data.DataColumn SelectedRules;
    private System.Windows.Forms.DataGridViewCheckBoxColumn enabledDataGridViewCheckBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
    private System.Windows.Forms.TabPage tabPageFileSize;
    private System.Windows.Forms.DataGridViewCheckBoxColumn enabledDataGridViewCheckBoxColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn daysDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn directoryDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn3;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox textBoxCurrentRule;
    private System.Windows.Forms.DataGridView dataGridViewFileSize;
    /// <summary>
    /// Registered under the table name tblFileSizeRules, which is how the size sort, the new-rule
    /// button and its binding source find it; its Size column is in megabytes.
    /// </summary>
    private System.Data.DataTable dataTable1;
    private System.Data.DataColumn dataColumnFileSizeEnabled;
    private System.Data.DataColumn dataColumnFileSizeSize;
    private System.Data.DataColumn dataColumnFileSizeDirectory;
    private System.Windows.Forms.BindingSource bindingSourceFileSizeRules;
    private System.Windows.Forms.DataGridViewCheckBoxColumn enabledDataGridViewCheckBoxColumn2;
    private System.Windows.Forms.DataGridViewTextBoxColumn sizeDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn directoryDataGridViewTextBoxColumn1;
    private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn4;

    /// <summary>
    /// Builds the controls, the four settings tables and their bindings, and wires the event
    /// handlers. The grids have AutoGenerateColumns off, and each column is bound by
    /// DataPropertyName to a table column name, so a renamed table column must be renamed here too.
    /// It must run before dsSettings is touched, since the constructor reads the XML into the
    /// schema defined here.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.dataGridView2 = new System.Windows.Forms.DataGridView();
        this.baseDirectoryDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewButtonColumn2 = new System.Windows.Forms.DataGridViewButtonColumn();
        this.recursiveDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.bindingSourceAppSettings = new System.Windows.Forms.BindingSource(this.components);
        this.dsSettings = new System.Data.DataSet();
        this.tblFileNameRules = new System.Data.DataTable();
        this.dataColumnEnabled = new System.Data.DataColumn();
        this.dataColumnExtension = new System.Data.DataColumn();
        this.dataColumnDirectory = new System.Data.DataColumn();
        this.tblAppSettings = new System.Data.DataTable();
        this.BaseDirectory = new System.Data.DataColumn();
        this.Recursive = new System.Data.DataColumn();
        this.SaveSettingsOnExit = new System.Data.DataColumn();
        this.AutoSort = new System.Data.DataColumn();
        this.AutoSortTime = new System.Data.DataColumn();
        this.SelectedRules = new System.Data.DataColumn();
        this.tblFileAgeRules = new System.Data.DataTable();
        this.dataColumnFileAgeEnabled = new System.Data.DataColumn();
        this.dataColumnFileAgeDays = new System.Data.DataColumn();
        this.dataColumnFileAgeDirectory = new System.Data.DataColumn();
        this.dataTable1 = new System.Data.DataTable();
        this.dataColumnFileSizeEnabled = new System.Data.DataColumn();
        this.dataColumnFileSizeSize = new System.Data.DataColumn();
        this.dataColumnFileSizeDirectory = new System.Data.DataColumn();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.tabPageFileName = new System.Windows.Forms.TabPage();
        this.dataGridView1 = new System.Windows.Forms.DataGridView();
        this.enabledDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
        this.bindingSourceFileNameRules = new System.Windows.Forms.BindingSource(this.components);
        this.tabPageFileAge = new System.Windows.Forms.TabPage();
        this.dataGridViewFileAge = new System.Windows.Forms.DataGridView();
        this.enabledDataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.daysDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.directoryDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewButtonColumn3 = new System.Windows.Forms.DataGridViewButtonColumn();
        this.bindingSourceFileAgeRules = new System.Windows.Forms.BindingSource(this.components);
        this.tabPageFileSize = new System.Windows.Forms.TabPage();
        this.dataGridViewFileSize = new System.Windows.Forms.DataGridView();
        this.enabledDataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.sizeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.directoryDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewButtonColumn4 = new System.Windows.Forms.DataGridViewButtonColumn();
        this.bindingSourceFileSizeRules = new System.Windows.Forms.BindingSource(this.components);
        this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
        this.statusStrip1 = new System.Windows.Forms.StatusStrip();
        this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
        this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
        this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.aBoutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.sortToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.menuStrip1 = new System.Windows.Forms.MenuStrip();
        this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.viewLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.defaultsettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.websiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.btnBigSort = new System.Windows.Forms.Button();
        this.checkBoxAutoSort = new System.Windows.Forms.CheckBox();
        this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
        this.label1 = new System.Windows.Forms.Label();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.textBoxCurrentRule = new System.Windows.Forms.TextBox();
        this.label2 = new System.Windows.Forms.Label();
        this.checkBoxSaveSettingsOnExit = new System.Windows.Forms.CheckBox();
        this.timer1 = new System.Windows.Forms.Timer(this.components);
        this.btnNewRule = new System.Windows.Forms.Button();
        this.btnDeleteRule = new System.Windows.Forms.Button();
        this.groupBox1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAppSettings)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.tblFileNameRules)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.tblAppSettings)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.tblFileAgeRules)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
        this.groupBox2.SuspendLayout();
        this.tabControl1.SuspendLayout();
        this.tabPageFileName.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFileNameRules)).BeginInit();
        this.tabPageFileAge.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFileAge)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFileAgeRules)).BeginInit();
        this.tabPageFileSize.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFileSize)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFileSizeRules)).BeginInit();
        this.statusStrip1.SuspendLayout();
        this.contextMenuStrip1.SuspendLayout();
        this.menuStrip1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
        this.groupBox3.SuspendLayout();
        this.SuspendLayout();
        // 
        // groupBox1
        // 
        this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right))));
        this.groupBox1.Controls.Add(this.dataGridView2);
        this.groupBox1.Location = new System.Drawing.Point(13, 28);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(560, 82);
        this.groupBox1.TabIndex = 0;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Pick which folder you want to sort";
        // 
        // dataGridView2
        // 
        this.dataGridView2.AllowUserToAddRows = false;
        this.dataGridView2.AllowUserToDeleteRows = false;
        this.dataGridView2.AutoGenerateColumns = false;
        this.dataGridView2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridView2.BackgroundColor = System.Drawing.Color.White;
        this.dataGridView2.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
        this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.baseDirectoryDataGridViewTextBoxColumn,
            this.dataGridViewButtonColumn2,
            this.recursiveDataGridViewCheckBoxColumn});
        this.dataGridView2.DataSource = this.bindingSourceAppSettings;
        this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridView2.Location = new System.Drawing.Point(3, 16);
        this.dataGridView2.Name = "dataGridView2";
        this.dataGridView2.RowHeadersVisible = false;
        this.dataGridView2.Size = new System.Drawing.Size(554, 63);
        this.dataGridView2.TabIndex = 7;
        this.dataGridView2.Text = "dataGridView2";
        this.dataGridView2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellContentClick);
        // 
        // baseDirectoryDataGridViewTextBoxColumn
        // 
        this.baseDirectoryDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.baseDirectoryDataGridViewTextBoxColumn.DataPropertyName = "BaseDirectory";
        this.baseDirectoryDataGridViewTextBoxColumn.HeaderText = "Sort this folder";
        this.baseDirectoryDataGridViewTextBoxColumn.Name = "BaseDirectory";
        this.baseDirectoryDataGridViewTextBoxColumn.ReadOnly = true;
        // 
        // dataGridViewButtonColumn2
        // 
        this.dataGridViewButtonColumn2.FillWeight = 20F;
        this.dataGridViewButtonColumn2.HeaderText = "Browse";
        this.dataGridViewButtonColumn2.MinimumWidth = 20;
        this.dataGridViewButtonColumn2.Name = "Browse";
        this.dataGridViewButtonColumn2.Text = "Browse...";
        this.dataGridViewButtonColumn2.UseColumnTextForButtonValue = true;
        // 
        // recursiveDataGridViewCheckBoxColumn
        // 
        this.recursiveDataGridViewCheckBoxColumn.DataPropertyName = "Recursive";
        this.recursiveDataGridViewCheckBoxColumn.FillWeight = 20F;
        this.recursiveDataGridViewCheckBoxColumn.HeaderText = "Recursive";
        this.recursiveDataGridViewCheckBoxColumn.MinimumWidth = 20;
        this.recursiveDataGridViewCheckBoxColumn.Name = "Recursive";
        // 
        // bindingSourceAppSettings
        // 
        this.bindingSourceAppSettings.DataSource = this.dsSettings;
        this.bindingSourceAppSettings.DataMember = "tblAppSettings";
        // 
        // dsSettings
        // 
        this.dsSettings.DataSetName = "FileSortSettings";
        this.dsSettings.EnforceConstraints = false;
        this.dsSettings.Tables.AddRange(new System.Data.DataTable[] {
            this.tblFileNameRules,
            this.tblAppSettings,
            this.tblFileAgeRules,
            this.dataTable1});
        // 
        // tblFileNameRules
        // 
        this.tblFileNameRules.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumnEnabled,
            this.dataColumnExtension,
            this.dataColumnDirectory});
        this.tblFileNameRules.TableName = "tblFileNameRules";
        // 
        // dataColumnEnabled
        // 
        this.dataColumnEnabled.AllowDBNull = false;
        this.dataColumnEnabled.ColumnName = "Enabled";
        this.dataColumnEnabled.DataType = typeof(bool);
        this.dataColumnEnabled.DefaultValue = true;
        // 
        // dataColumnExtension
        // 
        this.dataColumnExtension.Caption = "Expression";
        this.dataColumnExtension.ColumnName = "Expression";
        // 
        // dataColumnDirectory
        // 
        this.dataColumnDirectory.ColumnName = "Directory";
        this.dataColumnDirectory.DefaultValue = "";
        // 
        // tblAppSettings
        // 
        this.tblAppSettings.Columns.AddRange(new System.Data.DataColumn[] {
            this.BaseDirectory,
            this.Recursive,
            this.SaveSettingsOnExit,
            this.AutoSort,
            this.AutoSortTime,
            this.SelectedRules});
        this.tblAppSettings.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "BaseDirectory"}, true)});
        this.tblAppSettings.PrimaryKey = new System.Data.DataColumn[] {
        this.BaseDirectory};
        this.tblAppSettings.TableName = "tblAppSettings";
        // 
        // BaseDirectory
        // 
        this.BaseDirectory.AllowDBNull = false;
        this.BaseDirectory.ColumnName = "BaseDirectory";
        // 
        // Recursive
        // 
        this.Recursive.ColumnName = "Recursive";
        this.Recursive.DataType = typeof(bool);
        // 
        // SaveSettingsOnExit
        // 
        this.SaveSettingsOnExit.ColumnName = "SaveOnExit";
        this.SaveSettingsOnExit.DataType = typeof(bool);
        // 
        // AutoSort
        // 
        this.AutoSort.ColumnName = "AutoSort";
        this.AutoSort.DataType = typeof(bool);
        // 
        // AutoSortTime
        // 
        this.AutoSortTime.ColumnName = "AutoSortTime";
        this.AutoSortTime.DataType = typeof(short);
        // 
        // SelectedRules
        // 
        this.SelectedRules.ColumnName = "SelectedRules";
        this.SelectedRules.DataType = typeof(short);
        // 
        // tblFileAgeRules
        // 
        this.tblFileAgeRules.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumnFileAgeEnabled,
            this.dataColumnFileAgeDays,
            this.dataColumnFileAgeDirectory});
        this.tblFileAgeRules.TableName = "tblFileAgeRules";
        // 
        // dataColumnFileAgeEnabled
        // 
        this.dataColumnFileAgeEnabled.ColumnName = "Enabled";
        this.dataColumnFileAgeEnabled.DataType = typeof(bool);
        this.dataColumnFileAgeEnabled.DefaultValue = true;
        // 
        // dataColumnFileAgeDays
        // 
        this.dataColumnFileAgeDays.ColumnName = "Days";
        this.dataColumnFileAgeDays.DataType = typeof(int);
        // 
        // dataColumnFileAgeDirectory
        // 
        this.dataColumnFileAgeDirectory.ColumnName = "Directory";
        // 
        // dataTable1
        // 
        this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumnFileSizeEnabled,
            this.dataColumnFileSizeSize,
            this.dataColumnFileSizeDirectory});
        this.dataTable1.TableName = "tblFileSizeRules";
        // 
        // dataColumnFileSizeEnabled
        // 
        this.dataColumnFileSizeEnabled.ColumnName = "Enabled";
        this.dataColumnFileSizeEnabled.DataType = typeof(bool);
        this.dataColumnFileSizeEnabled.DefaultValue = true;
        // 
        // dataColumnFileSizeSize
        // 
        this.dataColumnFileSizeSize.ColumnName = "Size";
        this.dataColumnFileSizeSize.DataType = typeof(long);
        // 
        // dataColumnFileSizeDirectory
        // 
        this.dataColumnFileSizeDirectory.ColumnName = "Directory";
        // 
        // groupBox2
        // 
        this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.groupBox2.Controls.Add(this.tabControl1);
        this.groupBox2.Location = new System.Drawing.Point(13, 214);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(707, 289);
        this.groupBox2.TabIndex = 3;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Pick a set of rules to sort by";
        // 
        // tabControl1
        // 
        this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.Buttons;
        this.tabControl1.Controls.Add(this.tabPageFileName);
        this.tabControl1.Controls.Add(this.tabPageFileAge);
        this.tabControl1.Controls.Add(this.tabPageFileSize);
        this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabControl1.Location = new System.Drawing.Point(3, 16);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(701, 270);
        this.tabControl1.TabIndex = 1;
        this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
        // 
        // tabPageFileName
        // 
        this.tabPageFileName.Controls.Add(this.dataGridView1);
        this.tabPageFileName.Location = new System.Drawing.Point(4, 25);
        this.tabPageFileName.Name = "tabPageFileName";
        this.tabPageFileName.Padding = new System.Windows.Forms.Padding(3);
        this.tabPageFileName.Size = new System.Drawing.Size(693, 241);
        this.tabPageFileName.TabIndex = 0;
        this.tabPageFileName.Text = "File Name Rules";
        // 
        // dataGridView1
        // 
        this.dataGridView1.AllowUserToAddRows = false;
        this.dataGridView1.AutoGenerateColumns = false;
        this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
        this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
        this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.enabledDataGridViewCheckBoxColumn,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewButtonColumn1});
        this.dataGridView1.DataSource = this.bindingSourceFileNameRules;
        this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridView1.Location = new System.Drawing.Point(3, 3);
        this.dataGridView1.MultiSelect = false;
        this.dataGridView1.Name = "dataGridView1";
        this.dataGridView1.RowHeadersVisible = false;
        this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGridView1.Size = new System.Drawing.Size(687, 235);
        this.dataGridView1.TabIndex = 0;
        this.dataGridView1.Text = "dataGridView1";
        this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
        // 
        // enabledDataGridViewCheckBoxColumn
        // 
        this.enabledDataGridViewCheckBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
        this.enabledDataGridViewCheckBoxColumn.DataPropertyName = "Enabled";
        this.enabledDataGridViewCheckBoxColumn.FillWeight = 40F;
        this.enabledDataGridViewCheckBoxColumn.HeaderText = "Enabled";
        this.enabledDataGridViewCheckBoxColumn.MinimumWidth = 40;
        this.enabledDataGridViewCheckBoxColumn.Name = "Enabled";
        this.enabledDataGridViewCheckBoxColumn.Width = 48;
        // 
        // dataGridViewTextBoxColumn1
        // 
        this.dataGridViewTextBoxColumn1.DataPropertyName = "Expression";
        this.dataGridViewTextBoxColumn1.FillWeight = 97.29417F;
        this.dataGridViewTextBoxColumn1.HeaderText = "Move files that match this expression...";
        this.dataGridViewTextBoxColumn1.Name = "Expression";
        // 
        // dataGridViewTextBoxColumn2
        // 
        this.dataGridViewTextBoxColumn2.DataPropertyName = "Directory";
        this.dataGridViewTextBoxColumn2.FillWeight = 79.04356F;
        this.dataGridViewTextBoxColumn2.HeaderText = "...to this directory";
        this.dataGridViewTextBoxColumn2.Name = "Directory";
        this.dataGridViewTextBoxColumn2.Tag = "not set";
        // 
        // dataGridViewButtonColumn1
        // 
        this.dataGridViewButtonColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
        this.dataGridViewButtonColumn1.FillWeight = 50F;
        this.dataGridViewButtonColumn1.HeaderText = "Browse";
        this.dataGridViewButtonColumn1.MinimumWidth = 60;
        this.dataGridViewButtonColumn1.Name = "Browse";
        this.dataGridViewButtonColumn1.Text = "Browse...";
        this.dataGridViewButtonColumn1.UseColumnTextForButtonValue = true;
        this.dataGridViewButtonColumn1.Width = 60;
        // 
        // bindingSourceFileNameRules
        // 
        this.bindingSourceFileNameRules.AllowNew = true;
        this.bindingSourceFileNameRules.DataSource = this.dsSettings;
        this.bindingSourceFileNameRules.DataMember = "tblFileNameRules";
        // 
        // tabPageFileAge
        // 
        this.tabPageFileAge.Controls.Add(this.dataGridViewFileAge);
        this.tabPageFileAge.Location = new System.Drawing.Point(4, 25);
        this.tabPageFileAge.Name = "tabPageFileAge";
        this.tabPageFileAge.Padding = new System.Windows.Forms.Padding(3);
        this.tabPageFileAge.Size = new System.Drawing.Size(693, 241);
        this.tabPageFileAge.TabIndex = 2;
        this.tabPageFileAge.Text = "File Age Rules";
        // 
        // dataGridViewFileAge
        // 
        this.dataGridViewFileAge.AllowUserToAddRows = false;
        this.dataGridViewFileAge.AutoGenerateColumns = false;
        this.dataGridViewFileAge.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridViewFileAge.BackgroundColor = System.Drawing.Color.White;
        this.dataGridViewFileAge.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
        this.dataGridViewFileAge.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.enabledDataGridViewCheckBoxColumn1,
            this.daysDataGridViewTextBoxColumn,
            this.directoryDataGridViewTextBoxColumn,
            this.dataGridViewButtonColumn3});
        this.dataGridViewFileAge.DataSource = this.bindingSourceFileAgeRules;
        this.dataGridViewFileAge.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridViewFileAge.Location = new System.Drawing.Point(3, 3);
        this.dataGridViewFileAge.Name = "dataGridViewFileAge";
        this.dataGridViewFileAge.RowHeadersVisible = false;
        this.dataGridViewFileAge.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGridViewFileAge.Size = new System.Drawing.Size(687, 235);
        this.dataGridViewFileAge.TabIndex = 0;
        this.dataGridViewFileAge.Text = "dataGridView3";
        this.dataGridViewFileAge.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFileAge_CellContentClick);
        // 
        // enabledDataGridViewCheckBoxColumn1
        // 
        this.enabledDataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
        this.enabledDataGridViewCheckBoxColumn1.DataPropertyName = "Enabled";
        this.enabledDataGridViewCheckBoxColumn1.FillWeight = 97.46193F;
        this.enabledDataGridViewCheckBoxColumn1.HeaderText = "Enabled";
        this.enabledDataGridViewCheckBoxColumn1.Name = "Enabled";
        this.enabledDataGridViewCheckBoxColumn1.Width = 48;
        // 
        // daysDataGridViewTextBoxColumn
        // 
        this.daysDataGridViewTextBoxColumn.DataPropertyName = "Days";
        this.daysDataGridViewTextBoxColumn.FillWeight = 100.846F;
        this.daysDataGridViewTextBoxColumn.HeaderText = "Move files that are more than this many days old...";
        this.daysDataGridViewTextBoxColumn.Name = "Days";
        // 
        // directoryDataGridViewTextBoxColumn
        // 
        this.directoryDataGridViewTextBoxColumn.DataPropertyName = "Directory";
        this.directoryDataGridViewTextBoxColumn.FillWeight = 100.846F;
        this.directoryDataGridViewTextBoxColumn.HeaderText = "...to this directory";
        this.directoryDataGridViewTextBoxColumn.Name = "Directory";
        // 
        // dataGridViewButtonColumn3
        // 
        this.dataGridViewButtonColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
        this.dataGridViewButtonColumn3.FillWeight = 100.846F;
        this.dataGridViewButtonColumn3.HeaderText = "Browse";
        this.dataGridViewButtonColumn3.MinimumWidth = 60;
        this.dataGridViewButtonColumn3.Name = "Browse";
        this.dataGridViewButtonColumn3.Text = "Browse...";
        this.dataGridViewButtonColumn3.UseColumnTextForButtonValue = true;
        this.dataGridViewButtonColumn3.Width = 60;
        // 
        // bindingSourceFileAgeRules
        // 
        this.bindingSourceFileAgeRules.DataSource = this.dsSettings;
        this.bindingSourceFileAgeRules.DataMember = "tblFileAgeRules";
        // 
        // tabPageFileSize
        // 
        this.tabPageFileSize.Controls.Add(this.dataGridViewFileSize);
        this.tabPageFileSize.Location = new System.Drawing.Point(4, 25);
        this.tabPageFileSize.Name = "tabPageFileSize";
        this.tabPageFileSize.Padding = new System.Windows.Forms.Padding(3);
        this.tabPageFileSize.Size = new System.Drawing.Size(693, 241);
        this.tabPageFileSize.TabIndex = 3;
        this.tabPageFileSize.Text = "File Size Rules";
        // 
        // dataGridViewFileSize
        // 
        this.dataGridViewFileSize.AllowUserToAddRows = false;
        this.dataGridViewFileSize.AutoGenerateColumns = false;
        this.dataGridViewFileSize.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridViewFileSize.BackgroundColor = System.Drawing.Color.White;
        this.dataGridViewFileSize.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
        this.dataGridViewFileSize.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.enabledDataGridViewCheckBoxColumn2,
            this.sizeDataGridViewTextBoxColumn,
            this.directoryDataGridViewTextBoxColumn1,
            this.dataGridViewButtonColumn4});
        this.dataGridViewFileSize.DataSource = this.bindingSourceFileSizeRules;
        this.dataGridViewFileSize.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridViewFileSize.Location = new System.Drawing.Point(3, 3);
        this.dataGridViewFileSize.Name = "dataGridViewFileSize";
        this.dataGridViewFileSize.RowHeadersVisible = false;
        this.dataGridViewFileSize.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGridViewFileSize.Size = new System.Drawing.Size(687, 235);
        this.dataGridViewFileSize.TabIndex = 0;
        this.dataGridViewFileSize.Text = "dataGridView3";
        this.dataGridViewFileSize.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFileSize_CellContentClick);
        // 
        // enabledDataGridViewCheckBoxColumn2
        // 
        this.enabledDataGridViewCheckBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
        this.enabledDataGridViewCheckBoxColumn2.DataPropertyName = "Enabled";
        this.enabledDataGridViewCheckBoxColumn2.HeaderText = "Enabled";
        this.enabledDataGridViewCheckBoxColumn2.Name = "Enabled";
        this.enabledDataGridViewCheckBoxColumn2.Width = 48;
        // 
        // sizeDataGridViewTextBoxColumn
        // 
        this.sizeDataGridViewTextBoxColumn.DataPropertyName = "Size";
        this.sizeDataGridViewTextBoxColumn.HeaderText = "Move files that are more than this many MB...";
        this.sizeDataGridViewTextBoxColumn.Name = "Size";
        // 
        // directoryDataGridViewTextBoxColumn1
        // 
        this.directoryDataGridViewTextBoxColumn1.DataPropertyName = "Directory";
        this.directoryDataGridViewTextBoxColumn1.HeaderText = "...to this directory";
        this.directoryDataGridViewTextBoxColumn1.Name = "Directory";
        // 
        // dataGridViewButtonColumn4
        // 
        this.dataGridViewButtonColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
        this.dataGridViewButtonColumn4.HeaderText = "Browse";
        this.dataGridViewButtonColumn4.MinimumWidth = 60;
        this.dataGridViewButtonColumn4.Name = "Browse";
        this.dataGridViewButtonColumn4.Text = "Browse...";
        this.dataGridViewButtonColumn4.UseColumnTextForButtonValue = true;
        this.dataGridViewButtonColumn4.Width = 60;
        // 
        // bindingSourceFileSizeRules
        // 
        this.bindingSourceFileSizeRules.DataSource = this.dsSettings;
        this.bindingSourceFileSizeRules.DataMember = "tblFileSizeRules";
        // 
        // folderBrowserDialog1
        // 
        this.folderBrowserDialog1.SelectedPath = "folderBrowserDialog1";
        // 
        // statusStrip1
        // 
        this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
        this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
        this.statusStrip1.Location = new System.Drawing.Point(0, 532);
        this.statusStrip1.Name = "statusStrip1";
        this.statusStrip1.Size = new System.Drawing.Size(732, 23);
        this.statusStrip1.TabIndex = 2;
        this.statusStrip1.Text = "statusStrip1";
        // 
        // toolStripStatusLabel1
        // 
        this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
        this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
        // 
        // notifyIcon1
        // 
        this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
        this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
        this.notifyIcon1.Text = "notifyIcon1";
        this.notifyIcon1.Visible = true;
        this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
        // 
        // contextMenuStrip1
        // 
        this.contextMenuStrip1.Enabled = true;
        this.contextMenuStrip1.GripMargin = new System.Windows.Forms.Padding(2);
        this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem1,
            this.toolStripSeparator3,
            this.aBoutToolStripMenuItem1,
            this.toolStripSeparator1,
            this.sortToolStripMenuItem1});
        this.contextMenuStrip1.Location = new System.Drawing.Point(0, 0);
        this.contextMenuStrip1.Name = "contextMenuStrip1";
        this.contextMenuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.contextMenuStrip1.Size = new System.Drawing.Size(93, 82);
        // 
        // exitToolStripMenuItem1
        // 
        this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
        this.exitToolStripMenuItem1.Text = "Exit";
        this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        // 
        // aBoutToolStripMenuItem1
        // 
        this.aBoutToolStripMenuItem1.Name = "aBoutToolStripMenuItem1";
        this.aBoutToolStripMenuItem1.Text = "About";
        this.aBoutToolStripMenuItem1.Click += new System.EventHandler(this.aBoutToolStripMenuItem1_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        // 
        // sortToolStripMenuItem1
        // 
        this.sortToolStripMenuItem1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.sortToolStripMenuItem1.Name = "sortToolStripMenuItem1";
        this.sortToolStripMenuItem1.Text = "Sort!";
        this.sortToolStripMenuItem1.Click += new System.EventHandler(this.sortToolStripMenuItem1_Click);
        // 
        // menuStrip1
        // 
        this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
        this.menuStrip1.Location = new System.Drawing.Point(0, 0);
        this.menuStrip1.Name = "menuStrip1";
        this.menuStrip1.Size = new System.Drawing.Size(732, 24);
        this.menuStrip1.TabIndex = 6;
        this.menuStrip1.Text = "menuStrip1";
        // 
        // fileToolStripMenuItem
        // 
        this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewLogFileToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.defaultsettingsToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
        this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
        this.fileToolStripMenuItem.Text = "&File";
        // 
        // viewLogFileToolStripMenuItem
        // 
        this.viewLogFileToolStripMenuItem.Name = "viewLogFileToolStripMenuItem";
        this.viewLogFileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
        this.viewLogFileToolStripMenuItem.Text = "View Log File";
        this.viewLogFileToolStripMenuItem.Click += new System.EventHandler(this.viewLogFileToolStripMenuItem_Click);
        // 
        // saveToolStripMenuItem
        // 
        this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
        this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
        this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
        this.saveToolStripMenuItem.Text = "&Save Settings";
        this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
        // 
        // defaultsettingsToolStripMenuItem
        // 
        this.defaultsettingsToolStripMenuItem.Name = "defaultsettingsToolStripMenuItem";
        this.defaultsettingsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
        this.defaultsettingsToolStripMenuItem.Text = "Revert to default settings";
        this.defaultsettingsToolStripMenuItem.Click += new System.EventHandler(this.defaultsettingsToolStripMenuItem_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        // 
        // exitToolStripMenuItem
        // 
        this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
        this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
        this.exitToolStripMenuItem.Text = "E&xit";
        this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
        // 
        // helpToolStripMenuItem
        // 
        this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.websiteToolStripMenuItem,
            this.toolStripSeparator4,
            this.aboutToolStripMenuItem});
        this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
        this.helpToolStripMenuItem.Text = "&Help";
        // 
        // websiteToolStripMenuItem
        // 
        this.websiteToolStripMenuItem.Name = "websiteToolStripMenuItem";
        this.websiteToolStripMenuItem.Text = "Visit FileSort Website";
        this.websiteToolStripMenuItem.Click += new System.EventHandler(this.websiteToolStripMenuItem_Click);
        // 
        // toolStripSeparator4
        // 
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        // 
        // aboutToolStripMenuItem
        // 
        this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
        this.aboutToolStripMenuItem.Text = "&About...";
        this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
        // 
        // btnBigSort
        // 
        this.btnBigSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnBigSort.Font = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnBigSort.Image = ((System.Drawing.Image)(resources.GetObject("btnBigSort.Image")));
        this.btnBigSort.Location = new System.Drawing.Point(580, 28);
        this.btnBigSort.Name = "btnBigSort";
        this.btnBigSort.Size = new System.Drawing.Size(137, 179);
        this.btnBigSort.TabIndex = 7;
        this.btnBigSort.Text = "SORT!";
        this.btnBigSort.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnBigSort.Click += new System.EventHandler(this.btnBigSort_Click);
        // 
        // checkBoxAutoSort
        // 
        this.checkBoxAutoSort.AutoSize = true;
        this.checkBoxAutoSort.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceAppSettings, "AutoSort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.checkBoxAutoSort.Location = new System.Drawing.Point(65, 19);
        this.checkBoxAutoSort.Name = "checkBoxAutoSort";
        this.checkBoxAutoSort.Size = new System.Drawing.Size(146, 17);
        this.checkBoxAutoSort.TabIndex = 8;
        this.checkBoxAutoSort.Text = "Automaticly sort files every";
        this.checkBoxAutoSort.CheckedChanged += new System.EventHandler(this.checkBoxAutoSort_CheckedChanged);
        // 
        // numericUpDown1
        // 
        this.numericUpDown1.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceAppSettings, "AutoSortTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.numericUpDown1.Location = new System.Drawing.Point(228, 16);
        this.numericUpDown1.Maximum = new decimal(new int[] {
                120,
                0,
                0,
                0});
        this.numericUpDown1.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
        this.numericUpDown1.Name = "numericUpDown1";
        this.numericUpDown1.Size = new System.Drawing.Size(48, 20);
        this.numericUpDown1.TabIndex = 9;
        this.numericUpDown1.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
        this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(295, 20);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(39, 13);
        this.label1.TabIndex = 10;
        this.label1.Text = "minutes";
        // 
        // groupBox3
        // 
        this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right))));
        this.groupBox3.Controls.Add(this.textBoxCurrentRule);
        this.groupBox3.Controls.Add(this.label2);
        this.groupBox3.Controls.Add(this.checkBoxSaveSettingsOnExit);
        this.groupBox3.Controls.Add(this.label1);
        this.groupBox3.Controls.Add(this.checkBoxAutoSort);
        this.groupBox3.Controls.Add(this.numericUpDown1);
        this.groupBox3.Location = new System.Drawing.Point(16, 117);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Size = new System.Drawing.Size(554, 90);
        this.groupBox3.TabIndex = 11;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = "Settings";
        // 
        // textBoxCurrentRule
        // 
        this.textBoxCurrentRule.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.textBoxCurrentRule.Location = new System.Drawing.Point(360, 52);
        this.textBoxCurrentRule.Name = "textBoxCurrentRule";
        this.textBoxCurrentRule.ReadOnly = true;
        this.textBoxCurrentRule.Size = new System.Drawing.Size(115, 20);
        this.textBoxCurrentRule.TabIndex = 14;
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(228, 54);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(126, 13);
        this.label2.TabIndex = 12;
        this.label2.Text = "Sort using this set of rules:";
        // 
        // checkBoxSaveSettingsOnExit
        // 
        this.checkBoxSaveSettingsOnExit.AutoSize = true;
        this.checkBoxSaveSettingsOnExit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceAppSettings, "SaveOnExit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.checkBoxSaveSettingsOnExit.Location = new System.Drawing.Point(65, 54);
        this.checkBoxSaveSettingsOnExit.Name = "checkBoxSaveSettingsOnExit";
        this.checkBoxSaveSettingsOnExit.Size = new System.Drawing.Size(126, 17);
        this.checkBoxSaveSettingsOnExit.TabIndex = 11;
        this.checkBoxSaveSettingsOnExit.Text = "Save settings on exit?";
        // 
        // timer1
        // 
        this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
        // 
        // btnNewRule
        // 
        this.btnNewRule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnNewRule.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnNewRule.Location = new System.Drawing.Point(610, 506);
        this.btnNewRule.Name = "btnNewRule";
        this.btnNewRule.Size = new System.Drawing.Size(110, 23);
        this.btnNewRule.TabIndex = 12;
        this.btnNewRule.Text = "NEW RULE";
        this.btnNewRule.Click += new System.EventHandler(this.btnNewRule_Click);
        // 
        // btnDeleteRule
        // 
        this.btnDeleteRule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnDeleteRule.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnDeleteRule.Location = new System.Drawing.Point(494, 506);
        this.btnDeleteRule.Name = "btnDeleteRule";
        this.btnDeleteRule.Size = new System.Drawing.Size(110, 23);
        this.btnDeleteRule.TabIndex = 13;
        this.btnDeleteRule.Text = "DELETE RULE";
        this.btnDeleteRule.Click += new System.EventHandler(this.btnDeleteRule_Click);
        // 
        // frmMain
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(732, 555);
        this.Controls.Add(this.btnDeleteRule);
        this.Controls.Add(this.btnNewRule);
        this.Controls.Add(this.groupBox3);
        this.Controls.Add(this.btnBigSort);
        this.Controls.Add(this.groupBox2);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.statusStrip1);
        this.Controls.Add(this.menuStrip1);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MainMenuStrip = this.menuStrip1;
        this.MinimumSize = new System.Drawing.Size(670, 450);
        this.Name = "frmMain";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "frmMain";
        this.Resize += new System.EventHandler(this.frmMain_Resize);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
        this.groupBox1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAppSettings)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.tblFileNameRules)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.tblAppSettings)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.tblFileAgeRules)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
        this.groupBox2.ResumeLayout(false);
        this.tabControl1.ResumeLayout(false);
        this.tabPageFileName.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFileNameRules)).EndInit();
        this.tabPageFileAge.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFileAge)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFileAgeRules)).EndInit();
        this.tabPageFileSize.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFileSize)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFileSizeRules)).EndInit();
        this.statusStrip1.ResumeLayout(false);
        this.contextMenuStrip1.ResumeLayout(false);
        this.menuStrip1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion
    public frmMain(){
        InitializeComponent();

        // version
        Log(Application.ProductName + " " + Application.ProductVersion + " Started");
        // Window title, status text and tray tooltip all come from the assembly's product and
        // company attributes.
        this.Text = Application.ProductName;
        toolStripStatusLabel1.Text = Application.ProductName + " Version " + Application.ProductVersion + " by " + Application.CompanyName;
        notifyIcon1.Text = Application.ProductName;

        // load settings
        try{
            // ReadXml fills the tables defined in InitializeComponent and converts element text to
            // each column's type, so AutoSortTime arrives as a short and Days as an int.
            dsSettings.ReadXml(settingsFileName);
            Log("Using setting file: " + settingsFileName);
        }
        catch (System.IO.FileNotFoundException e){
            // generate default settings if there aren't any
            Log(e.Message);
            // Writes the default XML file and loads it; only FileNotFoundException is caught, so
            // any other read failure is not handled here.
            generateDefaultSettings();
        }

        // autosort timer settings
        timer1.Enabled = Convert.ToBoolean(dsSettings.Tables[1].Rows[0].ItemArray[3].ToString());
        // ItemArray[3] is AutoSort and ItemArray[4] is AutoSortTime in minutes. Convert.ToBoolean
        // parses the text "True" or "False". The default of 30 minutes gives 30 * 60000 =
        // 1,800,000 ms.
        timer1.Interval = Convert.ToInt32(dsSettings.Tables[1].Rows[0].ItemArray[4].ToString())*60000;

        // set selected rule from closing
        tabControl1.SelectedIndex = Convert.ToInt16(dsSettings.Tables["tblAppSettings"].Rows[0][5]);
        // Setting SelectedIndex above raises tabControl1_SelectedIndexChanged only when the index
        // really changes. The caption is therefore also set here, for the case where tab 0 was
        // already selected and no event fired.
        textBoxCurrentRule.Text = tabControl1.SelectedTab.Text;

    }// construct

    #region buttons

    private void btnGo_Click(object sender, System.EventArgs e)
    {
        doSort();

    } // click

    private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        // Passing true shows a confirmation box; exit passes false so that quitting stays silent.
        saveSettings(true);

    } // click

    private void sortToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        doSort();

    } // click


    private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        AboutBox ab = new AboutBox();
        ab.ShowDialog();

    } // click


    private void btnBigSort_Click(object sender, System.EventArgs e)
    {
        doSort();

    } // click

    private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        exit();

    } // click

    #endregion

    #region functions

    /// <summary>
    /// Writes all four tables as XML, replacing the settings file. Errors are shown and logged but
    /// not rethrown, so a caller cannot tell whether the save worked.
    /// </summary>
    public void saveSettings(bool feedback)
    {
        try
        {
            dsSettings.WriteXml(settingsFileName);
            Log("Settings saved to: " + settingsFileName);

            if(feedback == true)
            { MessageBox.Show("Settings saved", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information); }
        }
        catch(Exception e)
        {
            MessageBox.Show(e.Message);
            Log(e.Message);
        }

        
    } // saveSettings

    /// <summary>
    /// Leaving the app goes through here from the File menu, the tray menu and a user close of the
    /// window. Answering No leaves everything running. The tray icon is hidden before
    /// Application.Exit so that it does not stay in the notification area.
    /// </summary>
    public void exit()
    {
        // exit the program
        if(MessageBox.Show("Are you sure you want to quit?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        { 
            // save the settings if the user wants
            if(checkBoxSaveSettingsOnExit.Checked == true)
            {
                // The check box is bound to SaveOnExit, so its state is the one stored in
                // tblAppSettings.
                saveSettings(false);
            }   

            // quit!
            Log("Application Exit" + Environment.NewLine + Environment.NewLine);
            notifyIcon1.Visible = false;
            Application.Exit(); 
        }
    } // exit

    /// <summary>
    /// The case strings must match the TabPage captions set in InitializeComponent exactly. A
    /// caption that matches none of them falls to the default branch and only shows a message.
    /// </summary>
    public void doSort()
    {
        switch (tabControl1.SelectedTab.Text)
        {
            case "File Name Rules":
                Log("Sorting by File Name started");
                sortByFileName();
                Log("Sorting by File Name finished");
                break;

            case "File Age Rules":
                Log("Sorting by File Age started");
                sortByFileAge();
                Log("Sorting by File Age finished");
                break;

            case "File Size Rules":
                Log("Sorting by File Size started");
                sortByFileSize();
                Log("Sorting by File Size finished");
                break;

            default:
                MessageBox.Show("Not implimented: " + tabControl1.SelectedTab.Text);
                break;
        }
    }

    // sort by file name
    public void sortByFileName()
    {
        // get settings
        string baseDirectory = dsSettings.Tables[1].Rows[0].ItemArray.GetValue(0).ToString();
        // Base folder and recursion flag come from tblAppSettings row 0, positions 0 and 1. The
        // list is then built once per sort in ListFiles.fileList, and every rule of this run walks
        // that same list.
        bool recursion = Convert.ToBoolean(dsSettings.Tables[1].Rows[0].ItemArray.GetValue(1).ToString());

        // create a list of files
        ListFiles.generateFileList(baseDirectory, recursion);

        // loop through the file list and see if any of it matches the rules
        for (int i = 0; i < dsSettings.Tables[0].Rows.Count; i++)
        {
            // skip rule if it is not selected
            bool selected = Convert.ToBoolean(dsSettings.Tables[0].Rows[i].ItemArray.GetValue(0).ToString());

            // Rules run in table order, each over the whole list. A file moved by an earlier rule
            // fails the Exists check for later ones, so when patterns overlap the first enabled
            // rule in the table takes the file.
            if (selected == true)
            {
                string pattern = dsSettings.Tables[0].Rows[i].ItemArray.GetValue(1).ToString();
                string directory = dsSettings.Tables[0].Rows[i].ItemArray.GetValue(2).ToString();
                // The pattern is tested against the bare file name, not the path, and is built
                // with IgnoreCase.
                Wildcard r = new Wildcard(pattern, RegexOptions.IgnoreCase );
                Log("RUNNING '" + pattern + "' RULE - Matching files will be moved to: " + directory);
                // This outer catch takes what escapes the per-file handling, such as a failure to
                // create the target directory. It ends this rule's pass over the list, but later
                // rules still run.
                try
                {
                    for (int j = 0; j < ListFiles.fileList.Length; j++)
                    {
                        // The file is looked up by path at this point, so the FileInfo reflects
                        // the disk as it is now, not as it was when the list was built. A file
                        // that an earlier rule moved no longer exists and is passed over here and
                        // in the age and size rules.
                        System.IO.FileInfo fileToProcess = new System.IO.FileInfo(ListFiles.fileList[j]);

                        // is the fileToProcess the pattern we're looking for?
                        if(fileToProcess.Exists && r.IsMatch(fileToProcess.Name))
                        {
                            // does that directory already exist?
                            if(!System.IO.Directory.Exists(directory))
                            {
                                // create the directory
                                System.IO.Directory.CreateDirectory(directory);
                                Log("Directory created: " + directory);
                            }

                            // try catch
                            try
                            {
                                // move the file
                                Log(pattern + " rule matched: " + fileToProcess.FullName + " moved to " + directory + "\\" + fileToProcess.Name);
                                // The target is the rule directory plus the bare file name joined
                                // with a backslash, so files from subfolders of a recursive list
                                // all land in one folder. If a file of that name already exists
                                // there, MoveTo throws and the catch below handles it.
                                fileToProcess.MoveTo(directory + "\\" + fileToProcess.Name);

                            } // try  
                            catch(Exception ex)
                            {
                                Log("Error: " + fileToProcess.FullName + " >> " + directory + "\\" + fileToProcess.Name + " Message: " + ex.Message);
                                // Each failed move shows a modal box, so a sort waits for one
                                // click per failing file; after the click the loop goes on with
                                // the next file.
                                System.Windows.Forms.MessageBox.Show(fileToProcess.FullName + " >> " + directory + "\\" + fileToProcess.Name + Environment.NewLine + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        } // if

                    } // for
                }
                catch (Exception ex)
                {
                    Log("Error: " + directory + " Message: " + ex.Message);
                    System.Windows.Forms.MessageBox.Show(directory + Environment.NewLine + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

        } // for i

        

    } // sortByFileName

    // sort by file age
    public void sortByFileAge()
    {
        // get settings
        string baseDirectory = dsSettings.Tables[1].Rows[0].ItemArray.GetValue(0).ToString();
        // Same setup as the name sort: the list is rebuilt from the base folder, so files the name
        // rules would move are not affected here.
        bool recursion = Convert.ToBoolean(dsSettings.Tables[1].Rows[0].ItemArray.GetValue(1).ToString());

        // create a list of files
        ListFiles.generateFileList(baseDirectory, recursion);

        // loop through the file list and see if any of it matches the rules
        for (int i = 0; i < dsSettings.Tables["tblFileAgeRules"].Rows.Count; i++)
        {
            // skip rule if it is not selected
            bool selected = Convert.ToBoolean(dsSettings.Tables["tblFileAgeRules"].Rows[i].ItemArray.GetValue(0).ToString());
            if (selected == true && !dsSettings.Tables["tblFileAgeRules"].Rows[i].IsNull(1))
            {
                // This is a direct unboxing cast, so the Days cell must hold an Int32. A new rule
                // row with no Days value holds DBNull and is skipped above.
                int days = (System.Int32)dsSettings.Tables["tblFileAgeRules"].Rows[i].ItemArray.GetValue(1);
                string directory = dsSettings.Tables["tblFileAgeRules"].Rows[i].ItemArray.GetValue(2).ToString();

                Log("Moving files that are more than " + days + " days old to: " + directory);

                try
                {
                    for (int j = 0; j < ListFiles.fileList.Length; j++)
                    {
                        System.IO.FileInfo fileToProcess = new System.IO.FileInfo(ListFiles.fileList[j]);

                        // find files that match the rule
                        TimeSpan fileAge = DateTime.Now - fileToProcess.LastWriteTime;
                        // Age is measured from the last write time. Convert.ToInt32 rounds
                        // TotalDays to the nearest whole day before the strict comparison: with
                        // Days 30, a file 30.4 days old rounds to 30 and stays, while one 30.6
                        // days old rounds to 31 and moves.
                        if(fileToProcess.Exists && Convert.ToInt32(fileAge.TotalDays) > days)
                        {
                            // does that directory already exist?
                            if (!System.IO.Directory.Exists(directory))
                            {
                                // create the directory
                                System.IO.Directory.CreateDirectory(directory);
                                Log("Directory created: " + directory);
                            }

                            // try catch
                            try
                            {
                                // move the file
                                Log(days + " rule matched: " + fileToProcess.FullName + " moved to " + directory + "\\" + fileToProcess.Name);
                                fileToProcess.MoveTo(directory + "\\" + fileToProcess.Name);

                            } // try  
                            catch(Exception ex)
                            {
                                Log("Error: " + fileToProcess.FullName + " >> " + directory + "\\" + fileToProcess.Name + " Message: " + ex.Message);
                                System.Windows.Forms.MessageBox.Show(fileToProcess.FullName + " >> " + directory + "\\" + fileToProcess.Name + Environment.NewLine + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                        } // if

                    } // for
                }
                catch (Exception ex)
                {
                    Log("Error: " + directory + " Message: " + ex.Message);
                    System.Windows.Forms.MessageBox.Show(directory + Environment.NewLine + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

        } // for each file age rule

    } // sort by file age

    // sort by file size
    public void sortByFileSize()
    {
        // get settings
        string baseDirectory = dsSettings.Tables[1].Rows[0].ItemArray.GetValue(0).ToString();
        // Same setup as the other two sorts, with the rules read by name from tblFileSizeRules.
        bool recursion = Convert.ToBoolean(dsSettings.Tables[1].Rows[0].ItemArray.GetValue(1).ToString());

        // create a list of files
        ListFiles.generateFileList(baseDirectory, recursion);

        // loop through the file list and see if any of it matches the rules
        for (int i = 0; i < dsSettings.Tables["tblFileSizeRules"].Rows.Count; i++)
        {
            // skip rule if it is not selected
            bool selected = Convert.ToBoolean(dsSettings.Tables["tblFileSizeRules"].Rows[i].ItemArray.GetValue(0).ToString());
            if (selected == true && !dsSettings.Tables["tblFileSizeRules"].Rows[i].IsNull(1))
            {
                // convert to Mb
                long size = Convert.ToInt64(dsSettings.Tables["tblFileSizeRules"].Rows[i].ItemArray.GetValue(1));
                // A megabyte here is 1,048,576 bytes: a Size of 100 gives 104,857,600, and only
                // files strictly larger than that move.
                long size_bytes = size * 1048576;
                // Goes to standard output, not to the log file.
                System.Console.WriteLine("Size: " + size);

                string directory = dsSettings.Tables["tblFileSizeRules"].Rows[i].ItemArray.GetValue(2).ToString();

                Log("Moving files that are more than " + size + "Mb to: " + directory);

                try
                {
                    for (int j = 0; j < ListFiles.fileList.Length; j++)
                    {
                        // FileInfo.Length is in bytes, the same unit as size_bytes.
                        System.IO.FileInfo fileToProcess = new System.IO.FileInfo(ListFiles.fileList[j]);

                        // find files that match the rule
                        if (fileToProcess.Exists && fileToProcess.Length > size_bytes)
                        {
                            // does that directory already exist?
                            if (!System.IO.Directory.Exists(directory))
                            {
                                // create the directory
                                System.IO.Directory.CreateDirectory(directory);
                                Log("Directory created: " + directory);
                            }

                            // try catch
                            try
                            {
                                // move the file
                                Log(size + "Mb rule matched: " + fileToProcess.FullName + " is bigger than " + size + "Mb. File moved to " + directory + "\\" + fileToProcess.Name);
                                fileToProcess.MoveTo(directory + "\\" + fileToProcess.Name);

                            } // try  
                            catch (Exception ex)
                            {
                                Log("Error: " + fileToProcess.FullName + " >> " + directory + "\\" + fileToProcess.Name + " Message: " + ex.Message);
                                System.Windows.Forms.MessageBox.Show(fileToProcess.FullName + " >> " + directory + "\\" + fileToProcess.Name + Environment.NewLine + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                        } // if

                    } // for
                }
                catch (Exception ex)
                {
                    Log("Error: " + directory + " Message: " + ex.Message);
                    System.Windows.Forms.MessageBox.Show(directory + Environment.NewLine + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

        } // for each file size rule

    } // sort by file size

    #endregion

    #region Logging

    /// <summary>
    /// Static, so Log works before the form exists. UserAppDataPath is a per-user folder built from
    /// company, product and version, so each version keeps its own log and settings file.
    /// </summary>
    public static string logFileName = Application.UserAppDataPath + @"\FileSortLog.txt";
    /// <summary>
    /// Opens the file, appends one line stamped with the local time in the current culture's
    /// format, and closes it on every call. No handle stays open between calls, so the log can be
    /// viewed while the app runs. An open or write failure is not caught here and goes to the
    /// caller.
    /// </summary>
    public static void Log(string logMessage)
    {
            // Append log to file
            System.IO.StreamWriter sw = System.IO.File.AppendText(logFileName);
            sw.WriteLine("{0}: {1}", DateTime.Now.ToString(), logMessage);
            sw.Flush();
            sw.Close();

    } // Log

    #endregion

    #region Settings

    // settings
    public static string settingsFileName = Application.UserAppDataPath + @"\settings.FileSort";

    /// <summary>
    /// Replaces the settings file on disk with a fixed default and reloads it. File.Delete does
    /// nothing when the file is absent, as on first start. The delete is needed because AppendText
    /// adds to an existing file instead of replacing it.
    /// </summary>
    public void generateDefaultSettings()
    {
        // delete old settings
        try
        {
            System.IO.File.Delete(settingsFileName);
        }
        catch(Exception ex)
        {
            Log(ex.Message);
        }

        // generate new settings
        System.IO.StreamWriter objStreamWriter = System.IO.File.AppendText(settingsFileName);
        // Element names match the table and column names from InitializeComponent, one element per
        // row. The defaults are one app settings row with AutoSortTime 30 and SelectedRules 0,
        // plus two name rules, three age rules and three size rules. In each rule list only the
        // first rule is enabled.
        objStreamWriter.WriteLine("<?xml version=\"1.0\" standalone=\"yes\"?>");
        objStreamWriter.WriteLine("<FileSortSettings>");
        objStreamWriter.WriteLine("  <tblFileNameRules>");
        objStreamWriter.WriteLine("    <Enabled>true</Enabled>");
        objStreamWriter.WriteLine("    <Expression>*.JPG</Expression>");
        objStreamWriter.WriteLine("    <Directory>c:\\temp\\jpg</Directory>");
        objStreamWriter.WriteLine("  </tblFileNameRules>");
        objStreamWriter.WriteLine("  <tblFileNameRules>");
        objStreamWriter.WriteLine("    <Enabled>false</Enabled>");
        objStreamWriter.WriteLine("    <Expression>*.PNG</Expression>");
        objStreamWriter.WriteLine("    <Directory>c:\\temp\\png</Directory>");
        objStreamWriter.WriteLine("  </tblFileNameRules>");
        objStreamWriter.WriteLine("  <tblAppSettings>");
        objStreamWriter.WriteLine("    <BaseDirectory>c:\\temp</BaseDirectory>");
        objStreamWriter.WriteLine("    <Recursive>false</Recursive>");
        objStreamWriter.WriteLine("    <SaveOnExit>true</SaveOnExit>");
        objStreamWriter.WriteLine("    <AutoSort>false</AutoSort>");
        objStreamWriter.WriteLine("    <AutoSortTime>30</AutoSortTime>");
        objStreamWriter.WriteLine("    <SelectedRules>0</SelectedRules>");
        objStreamWriter.WriteLine("  </tblAppSettings>");
        objStreamWriter.WriteLine("  <tblFileAgeRules>");
        objStreamWriter.WriteLine("    <Enabled>true</Enabled>");
        objStreamWriter.WriteLine("    <Days>30</Days>");
        objStreamWriter.WriteLine("    <Directory>c:\\temp\\30DaysOld</Directory>");
        objStreamWriter.WriteLine("  </tblFileAgeRules>");
        objStreamWriter.WriteLine("  <tblFileAgeRules>");
        objStreamWriter.WriteLine("    <Enabled>false</Enabled>");
        objStreamWriter.WriteLine("    <Days>14</Days>");
        objStreamWriter.WriteLine("    <Directory>c:\\temp\\2WeeksOld</Directory>");
        objStreamWriter.WriteLine("  </tblFileAgeRules>");
        objStreamWriter.WriteLine("  <tblFileAgeRules>");
        objStreamWriter.WriteLine("    <Enabled>false</Enabled>");
        objStreamWriter.WriteLine("    <Days>7</Days>");
        objStreamWriter.WriteLine("    <Directory>c:\\temp\\WeekOld</Directory>");
        objStreamWriter.WriteLine("  </tblFileAgeRules>");
        objStreamWriter.WriteLine("  <tblFileSizeRules>");
        objStreamWriter.WriteLine("    <Enabled>true</Enabled>");
        objStreamWriter.WriteLine("    <Size>100</Size>");
        objStreamWriter.WriteLine("    <Directory>c:\\temp\\100Mb</Directory>");
        objStreamWriter.WriteLine("  </tblFileSizeRules>");
        objStreamWriter.WriteLine("  <tblFileSizeRules>");
        objStreamWriter.WriteLine("    <Enabled>false</Enabled>");
        objStreamWriter.WriteLine("    <Size>50</Size>");
        objStreamWriter.WriteLine("    <Directory>c:\\temp\\50Mb</Directory>");
        objStreamWriter.WriteLine("  </tblFileSizeRules>");
        objStreamWriter.WriteLine("  <tblFileSizeRules>");
        objStreamWriter.WriteLine("    <Enabled>false</Enabled>");
        objStreamWriter.WriteLine("    <Size>10</Size>");
        objStreamWriter.WriteLine("    <Directory>c:\\temp\\10Mb</Directory>");
        objStreamWriter.WriteLine("  </tblFileSizeRules>");
        objStreamWriter.WriteLine("</FileSortSettings>");
        objStreamWriter.Flush();
        objStreamWriter.Close();

        // Clear removes every row but keeps the schema, so ReadXml loads the defaults into the
        // same typed tables and the bound grids refresh in place.
        try
        {
            // delete existing tables
            dsSettings.Clear();

            // read new settings
            dsSettings.ReadXml(settingsFileName);

            // autosort timer settings
            timer1.Enabled = Convert.ToBoolean(dsSettings.Tables[1].Rows[0].ItemArray[3].ToString());
            // Repeats the constructor's timer and tab setup, because these are applied from the
            // table once and not through a binding; any change to one copy must be made in the
            // other.
            timer1.Interval = Convert.ToInt32(dsSettings.Tables[1].Rows[0].ItemArray[4].ToString()) * 60000;

            // set selected rule from closing
            tabControl1.SelectedIndex = Convert.ToInt16(dsSettings.Tables["tblAppSettings"].Rows[0][5]);

            // Needed when tab 0 was already selected, since then no SelectedIndexChanged event
            // updates the caption.
            textBoxCurrentRule.Text = tabControl1.SelectedTab.Text;

            Log("Reverted to default settings");
        }
        catch(Exception ex)
        {
            // Errors here are only logged; the user sees no message.
            Log(ex.Message);
        }

    } // generateDefaultSettings

    #endregion

    /// <summary>
    /// Counterpart to frmMain_Resize, which hides the form when it is minimized; only a minimized
    /// window is brought back.
    /// </summary>
    private void notifyIcon1_DoubleClick(object sender, System.EventArgs e)
    {
        if(WindowState == FormWindowState.Minimized)
        {
            Show();
            WindowState = FormWindowState.Normal;
        }
        
    }

    /// <summary>
    /// The tray Sort! item runs the same dispatch as the big button, using the tab that was
    /// selected when the window was hidden.
    /// </summary>
    private void sortToolStripMenuItem1_Click(object sender, System.EventArgs e)
    {
        doSort();
    }

    private void exitToolStripMenuItem1_Click(object sender, System.EventArgs e)
    {
        exit();
    }

    private void aBoutToolStripMenuItem1_Click(object sender, System.EventArgs e)
    {
        AboutBox ab = new AboutBox();
        ab.ShowDialog();
    }

    private void websiteToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
           // Mono's shell execute hands nothing to the desktop's opener, so under Unix it is started by name.
           if (Environment.OSVersion.Platform == PlatformID.Unix)
               System.Diagnostics.Process.Start("xdg-open", "\"http://www.zenvolor.com/FileSort\"");
           else
               System.Diagnostics.Process.Start("http://www.zenvolor.com/FileSort");
    }

    private void defaultsettingsToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        // Reverting writes the default file to disk at once, replacing the saved settings and not
        // only the tables in memory.
        if(MessageBox.Show("Load the default settings?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            { generateDefaultSettings(); }
    }

    /// <summary>
    /// Only a close by the user is cancelled and sent to exit's confirmation. Closes with other
    /// reasons pass through, so the Application.Exit called inside exit does not come back here.
    /// </summary>
    private void frmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        if(e.CloseReason.Equals(CloseReason.UserClosing))
        {
            e.Cancel = true;
            exit();
        }
        
    }

    /// <summary>
    /// Together with the tray icon this turns minimize into hide-to-tray; the form leaves the
    /// taskbar until the icon is double-clicked.
    /// </summary>
    private void frmMain_Resize(object sender, System.EventArgs e)
    {
        if(WindowState == FormWindowState.Minimized)
        {
            this.Hide();
        }
    }



    /// <summary>
    /// Same Unix branch as the website item; elsewhere the shell opens the log with the program
    /// registered for text files.
    /// </summary>
    private void viewLogFileToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        // Mono's shell execute hands nothing to the desktop's opener, so under Unix it is started by name.
        if (Environment.OSVersion.Platform == PlatformID.Unix)
            System.Diagnostics.Process.Start("xdg-open", "\"" + logFileName + "\"");
        else
            System.Diagnostics.Process.Start(logFileName);
    }

    private void timer1_Tick(object sender, System.EventArgs e)
    {
        // The timer waits while a sort runs, as an error box would let it start another one.
        timer1.Enabled = false;
        Log("Auto sort started");
        doSort();
        Log("Auto sort finished");
        // Re-arms from the check box rather than from the earlier state, so unchecking auto sort
        // during a run leaves the timer off. Re-enabling starts a fresh countdown, so the next run
        // begins a full interval after this one ends.
        timer1.Enabled = checkBoxAutoSort.Checked;
    }

    private void checkBoxAutoSort_CheckedChanged(object sender, System.EventArgs e)
    {
        // The check box is bound to AutoSort with OnPropertyChanged, so the table follows it at
        // once; this keeps the timer in step with it.
        timer1.Enabled = checkBoxAutoSort.Checked;
    }

    private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
    {
        // The control allows 1 to 120 minutes, giving intervals from 60,000 to 7,200,000 ms.
        timer1.Interval = Convert.ToInt32(numericUpDown1.Value)*60000;
    }

    private void dataGridView1_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
    {
        // Columns[3] is the Browse button column, from the column order given in
        // InitializeComponent.
        if (e.ColumnIndex == dataGridView1.Columns[3].Index) // d-d browse bit
        {
            // The folder for matches may not exist yet, so the dialog may create it; the sort also
            // creates a missing target folder.
            folderBrowserDialog1.ShowNewFolderButton = true;
            folderBrowserDialog1.Description = "Select a folder to put files that match this rule";
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                try
                {
                    // The grid row's DataBoundItem holds its table row, also when the grid is sorted by
                    // a column. Column 2 of the table is Directory.
                    ((System.Data.DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Row[2] = folderBrowserDialog1.SelectedPath;
                }
                catch (Exception ex)
                {
                    Log(ex.Message);
                    MessageBox.Show("You found a bug: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
            }
        }

    } // d-d cell content click

    private void dataGridView2_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
    {
        // Column 1 is Browse. The grid row index is used directly as the table row index, and the
        // rest of the code only uses row 0 of this table.
        if (e.ColumnIndex == dataGridView2.Columns[1].Index) // browse bit
        {
            folderBrowserDialog1.ShowNewFolderButton = false;
            folderBrowserDialog1.Description = "Select the folder you want to sort";
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                { dsSettings.Tables[1].Rows[e.RowIndex][0] = folderBrowserDialog1.SelectedPath; }
        }

        //RECUSTION WARNING
        if (e.ColumnIndex == dataGridView2.Columns[2].Index) // recursive bit
        {
            // The click has not been committed to the table yet, so reading false means the box is
            // being switched on; the warning comes before recursion is enabled, not after.
            if(!(Convert.ToBoolean(dsSettings.Tables["tblAppSettings"].Rows[0][1].ToString())))
            {
                MessageBox.Show("The recusrive setting is dangerous!" + Environment.NewLine + "Think about it before doing it...", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

    }



    /// <summary>
    /// Rows.Add() with no values takes the column defaults: Enabled is true, Directory is empty for
    /// name rules, and the other cells are DBNull. The age and size sorts skip rows whose Days or
    /// Size is DBNull.
    /// </summary>
    private void btnNewRule_Click(object sender, System.EventArgs e)
    {
        switch (tabControl1.SelectedTab.Text)
        {
            case "File Name Rules":
                dsSettings.Tables["tblFileNameRules"].Rows.Add();
                Log("New file name rule added");
                break;

            case "File Age Rules":
                dsSettings.Tables["tblFileAgeRules"].Rows.Add();
                Log("New file age rule added");
                break;

            case "File Size Rules":
                dsSettings.Tables["tblFileSizeRules"].Rows.Add();
                Log("New file size rule added");
                break;

            default:
                MessageBox.Show("new rule not working yet");
                break;
        }
    }

    /// <summary>
    /// Deletes the selected rows of the grid on the current tab. The name grid allows one selected
    /// row (MultiSelect false); the age and size grids allow several.
    /// </summary>
    private void btnDeleteRule_Click(object sender, System.EventArgs e)
    {
        switch (tabControl1.SelectedTab.Text)
        {
            case "File Name Rules":
                for(int i = 0; i < dsSettings.Tables["tblFileNameRules"].Rows.Count; i++)
                {
                    // Grid row i shows the table row in its DataBoundItem, which is not table row i
                    // once the grid is sorted by a column.
                    if(dataGridView1.Rows[i].Selected == true)
                        {
                            ((System.Data.DataRowView)dataGridView1.Rows[i].DataBoundItem).Row.Delete();
                            Log("File name rule deleted");
                        }    
                } // for
                break;

            case "File Age Rules":
                for(int i = 0; i < dsSettings.Tables["tblFileAgeRules"].Rows.Count; i++)
                {
                    if(dataGridViewFileAge.Rows[i].Selected == true)
                        {
                            ((System.Data.DataRowView)dataGridViewFileAge.Rows[i].DataBoundItem).Row.Delete();
                            Log("File age rule deleted");
                        }    
                } // for
                break;

            case "File Size Rules":
                for(int i = 0; i < dsSettings.Tables["tblFileSizeRules"].Rows.Count; i++)
                {
                    if(dataGridViewFileSize.Rows[i].Selected == true)
                        {
                            ((System.Data.DataRowView)dataGridViewFileSize.Rows[i].DataBoundItem).Row.Delete();
                            Log("File size rule deleted");
                        }    
                } // for
                break;

            default:
                MessageBox.Show("delete rule not working yet");
                break;
        }
    }

    private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // doSort reads the tab caption, not this value; SelectedRules only carries the choice
        // through a save and the next start.
        dsSettings.Tables["tblAppSettings"].Rows[0][5] = tabControl1.SelectedIndex;
        textBoxCurrentRule.Text = tabControl1.SelectedTab.Text;
    }

    private void dataGridViewFileAge_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
    {
        // Same as the file name grid: Columns[3] is Browse, and Directory is column 2 of
        // tblFileAgeRules as well.
        if (e.ColumnIndex == dataGridViewFileAge.Columns[3].Index) // d-d browse bit
        {
            folderBrowserDialog1.ShowNewFolderButton = true;
            folderBrowserDialog1.Description = "Select a folder to put files that match this rule";
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                try
                {
                    ((System.Data.DataRowView)dataGridViewFileAge.Rows[e.RowIndex].DataBoundItem).Row[2] = folderBrowserDialog1.SelectedPath;
                }
                catch (Exception ex)
                {
                    Log(ex.Message);
                    MessageBox.Show("You found a bug: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
            }
        }
    }

    private void dataGridViewFileSize_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
    {
        // Same as the other rule grids: Directory is column 2 of tblFileSizeRules, set through the
        // row's DataBoundItem.
        if (e.ColumnIndex == dataGridViewFileSize.Columns[3].Index) // d-d browse bit
        {
            folderBrowserDialog1.ShowNewFolderButton = true;
            folderBrowserDialog1.Description = "Select a folder to put files that match this rule";
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                try
                {
                    ((System.Data.DataRowView)dataGridViewFileSize.Rows[e.RowIndex].DataBoundItem).Row[2] = folderBrowserDialog1.SelectedPath;
                }
                catch (Exception ex)
                {
                    Log(ex.Message);
                    MessageBox.Show("You found a bug: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
            }
        }
    }

} // form

}
