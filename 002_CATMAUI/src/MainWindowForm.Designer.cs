namespace CATMA_UI
{
  partial class MainWindowForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
      this.topMenu = new System.Windows.Forms.MenuStrip();
      this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.userManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.statusBar = new System.Windows.Forms.StatusStrip();
      this.slMessage = new System.Windows.Forms.ToolStripStatusLabel();
      this.pbProgress = new System.Windows.Forms.ToolStripProgressBar();
      this.slApplicationStatus = new System.Windows.Forms.ToolStripStatusLabel();
      this.slSocketsStatus = new System.Windows.Forms.ToolStripStatusLabel();
      this.rtbLog = new System.Windows.Forms.RichTextBox();
      this.leftMenu = new System.Windows.Forms.ToolStrip();
      this.btnLoadText = new System.Windows.Forms.ToolStripButton();
      this.btnTagText = new System.Windows.Forms.ToolStripButton();
      this.btnMakeSelection = new System.Windows.Forms.ToolStripDropDownButton();
      this.selectFromWordListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.selectFromQueryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.selectFromGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.btnViewSelectionResults = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeperator1 = new System.Windows.Forms.ToolStripSeparator();
      this.btnRunPresetAnalysis = new System.Windows.Forms.ToolStripButton();
      this.btnManageGroups = new System.Windows.Forms.ToolStripButton();
      this.pnlWordList = new System.Windows.Forms.Panel();
      this.lblSearch = new System.Windows.Forms.Label();
      this.txtSearch = new System.Windows.Forms.TextBox();
      this.btnWordListSelectNone = new System.Windows.Forms.Button();
      this.btnWordListSelectAll = new System.Windows.Forms.Button();
      this.btnWordListUpdate = new System.Windows.Forms.Button();
      this.dgvWordList = new System.Windows.Forms.DataGridView();
      this.pnlQuery = new System.Windows.Forms.Panel();
      this.lblSpanContext = new System.Windows.Forms.Label();
      this.nudSpanContext = new System.Windows.Forms.NumericUpDown();
      this.btnQuerySelectNone = new System.Windows.Forms.Button();
      this.btnQuerySelectAll = new System.Windows.Forms.Button();
      this.btnSaveQuery = new System.Windows.Forms.Button();
      this.btnOpenQuery = new System.Windows.Forms.Button();
      this.btnQueryUpdate = new System.Windows.Forms.Button();
      this.dgvQuery = new System.Windows.Forms.DataGridView();
      this.btnExecuteQuery = new System.Windows.Forms.Button();
      this.lblQuery = new System.Windows.Forms.Label();
      this.txtQuery = new System.Windows.Forms.TextBox();
      this.pnlGroup = new System.Windows.Forms.Panel();
      this.btnGroupSelectNone = new System.Windows.Forms.Button();
      this.btnGroupSelectAll = new System.Windows.Forms.Button();
      this.dgvGroups = new System.Windows.Forms.DataGridView();
      this.btnGroupUpdate = new System.Windows.Forms.Button();
      this.dgvGroupContents = new System.Windows.Forms.DataGridView();
      this.pnlSelectionResults = new System.Windows.Forms.Panel();
      this.cbWordWrap = new System.Windows.Forms.CheckBox();
      this.btnSaveExport = new System.Windows.Forms.Button();
      this.btnExport = new System.Windows.Forms.Button();
      this.lblFullText = new System.Windows.Forms.Label();
      this.lblVariableText = new System.Windows.Forms.Label();
      this.lblKwic = new System.Windows.Forms.Label();
      this.lblContextZoom = new System.Windows.Forms.Label();
      this.tbContextZoom = new System.Windows.Forms.TrackBar();
      this.rtbSelectionResults = new System.Windows.Forms.RichTextBox();
      this.pnlPresetAnalysis = new System.Windows.Forms.Panel();
      this.lblComingSoon = new System.Windows.Forms.Label();
      this.dgvPresetAnalysis = new System.Windows.Forms.DataGridView();
      this.btnDistribution = new System.Windows.Forms.Button();
      this.btnCollocates = new System.Windows.Forms.Button();
      this.pnlManageGroups = new System.Windows.Forms.Panel();
      this.dgvManageGroupContents = new System.Windows.Forms.DataGridView();
      this.btnDeleteGroup = new System.Windows.Forms.Button();
      this.btnReplaceGroup = new System.Windows.Forms.Button();
      this.btnRenameGroup = new System.Windows.Forms.Button();
      this.btnViewGroup = new System.Windows.Forms.Button();
      this.btnCreateGroup = new System.Windows.Forms.Button();
      this.lbGroups = new System.Windows.Forms.ListBox();
      this.exportSaveDialog = new System.Windows.Forms.SaveFileDialog();
      this.testTextLoadDialog = new System.Windows.Forms.OpenFileDialog();
      this.wordListBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.queryOpenDialog = new System.Windows.Forms.OpenFileDialog();
      this.querySaveDialog = new System.Windows.Forms.SaveFileDialog();
      this.queryBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.groupManagementBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.groupBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.groupContentsBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.ttMain = new System.Windows.Forms.ToolTip(this.components);
      this.topMenu.SuspendLayout();
      this.statusBar.SuspendLayout();
      this.leftMenu.SuspendLayout();
      this.pnlWordList.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvWordList)).BeginInit();
      this.pnlQuery.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nudSpanContext)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvQuery)).BeginInit();
      this.pnlGroup.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvGroups)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvGroupContents)).BeginInit();
      this.pnlSelectionResults.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tbContextZoom)).BeginInit();
      this.pnlPresetAnalysis.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvPresetAnalysis)).BeginInit();
      this.pnlManageGroups.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvManageGroupContents)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.wordListBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.queryBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupManagementBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupContentsBindingSource)).BeginInit();
      this.SuspendLayout();
      // 
      // topMenu
      // 
      this.topMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
      this.topMenu.Location = new System.Drawing.Point(0, 0);
      this.topMenu.Name = "topMenu";
      this.topMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.topMenu.Size = new System.Drawing.Size(1006, 24);
      this.topMenu.TabIndex = 0;
      this.topMenu.Text = "menuStrip1";
      // 
      // fileToolStripMenuItem
      // 
      this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
      this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
      this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
      this.fileToolStripMenuItem.Text = "&File";
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      this.exitToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
      this.exitToolStripMenuItem.Text = "Exit";
      this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // toolsToolStripMenuItem
      // 
      this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
      this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
      this.toolsToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
      this.toolsToolStripMenuItem.Text = "&Tools";
      // 
      // optionsToolStripMenuItem
      // 
      this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
      this.optionsToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
      this.optionsToolStripMenuItem.Text = "Options";
      this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
      // 
      // helpToolStripMenuItem
      // 
      this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userManualToolStripMenuItem,
            this.toolStripSeparator1,
            this.aboutToolStripMenuItem});
      this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
      this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
      this.helpToolStripMenuItem.Text = "&Help";
      // 
      // userManualToolStripMenuItem
      // 
      this.userManualToolStripMenuItem.Name = "userManualToolStripMenuItem";
      this.userManualToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
      this.userManualToolStripMenuItem.Text = "User Manual";
      this.userManualToolStripMenuItem.Click += new System.EventHandler(this.userManualToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(139, 6);
      // 
      // aboutToolStripMenuItem
      // 
      this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
      this.aboutToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
      this.aboutToolStripMenuItem.Text = "About";
      this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
      // 
      // statusBar
      // 
      this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.slMessage,
            this.pbProgress,
            this.slApplicationStatus,
            this.slSocketsStatus});
      this.statusBar.Location = new System.Drawing.Point(0, 705);
      this.statusBar.Name = "statusBar";
      this.statusBar.ShowItemToolTips = true;
      this.statusBar.Size = new System.Drawing.Size(1006, 22);
      this.statusBar.SizingGrip = false;
      this.statusBar.TabIndex = 99;
      this.statusBar.Text = "statusStrip1";
      // 
      // slMessage
      // 
      this.slMessage.Name = "slMessage";
      this.slMessage.Size = new System.Drawing.Size(827, 17);
      this.slMessage.Spring = true;
      this.slMessage.Text = "Starting...";
      this.slMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pbProgress
      // 
      this.pbProgress.Name = "pbProgress";
      this.pbProgress.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
      this.pbProgress.Size = new System.Drawing.Size(120, 16);
      this.pbProgress.Step = 1;
      this.pbProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
      // 
      // slApplicationStatus
      // 
      this.slApplicationStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.slApplicationStatus.Image = global::CATMA_UI.Properties.Resources.appStartingIcon;
      this.slApplicationStatus.Name = "slApplicationStatus";
      this.slApplicationStatus.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
      this.slApplicationStatus.Size = new System.Drawing.Size(26, 17);
      this.slApplicationStatus.ToolTipText = "Application: Starting...";
      // 
      // slSocketsStatus
      // 
      this.slSocketsStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.slSocketsStatus.Image = global::CATMA_UI.Properties.Resources.socketsDisconnectedIcon;
      this.slSocketsStatus.Name = "slSocketsStatus";
      this.slSocketsStatus.Size = new System.Drawing.Size(16, 17);
      this.slSocketsStatus.ToolTipText = "Sockets: Disconnected";
      // 
      // rtbLog
      // 
      this.rtbLog.BackColor = System.Drawing.Color.LightGray;
      this.rtbLog.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.rtbLog.Location = new System.Drawing.Point(0, 639);
      this.rtbLog.Name = "rtbLog";
      this.rtbLog.ReadOnly = true;
      this.rtbLog.Size = new System.Drawing.Size(1006, 66);
      this.rtbLog.TabIndex = 98;
      this.rtbLog.Text = "";
      // 
      // leftMenu
      // 
      this.leftMenu.AutoSize = false;
      this.leftMenu.Dock = System.Windows.Forms.DockStyle.Left;
      this.leftMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.leftMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnLoadText,
            this.btnTagText,
            this.btnMakeSelection,
            this.btnViewSelectionResults,
            this.toolStripSeperator1,
            this.btnRunPresetAnalysis,
            this.btnManageGroups});
      this.leftMenu.Location = new System.Drawing.Point(0, 24);
      this.leftMenu.Name = "leftMenu";
      this.leftMenu.Padding = new System.Windows.Forms.Padding(0, 10, 1, 0);
      this.leftMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.leftMenu.Size = new System.Drawing.Size(120, 615);
      this.leftMenu.TabIndex = 0;
      this.leftMenu.TabStop = true;
      this.leftMenu.Text = "toolStrip1";
      // 
      // btnLoadText
      // 
      this.btnLoadText.AutoSize = false;
      this.btnLoadText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.btnLoadText.Image = global::CATMA_UI.Properties.Resources.buttonImage;
      this.btnLoadText.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnLoadText.Name = "btnLoadText";
      this.btnLoadText.Size = new System.Drawing.Size(109, 60);
      this.btnLoadText.Text = "1. Load Text /\nMarkup";
      this.btnLoadText.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
      this.btnLoadText.ToolTipText = "Click here to load a text file you would like to analyze.\r\nYou can also create or load a corresponding user markup file.\r\nShortcut: F3";
      this.btnLoadText.Click += new System.EventHandler(this.btnLoadText_Click);
      // 
      // btnTagText
      // 
      this.btnTagText.AutoSize = false;
      this.btnTagText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.btnTagText.Image = global::CATMA_UI.Properties.Resources.buttonImage;
      this.btnTagText.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnTagText.Name = "btnTagText";
      this.btnTagText.Size = new System.Drawing.Size(109, 60);
      this.btnTagText.Text = "2. Tag Text";
      this.btnTagText.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
      this.btnTagText.ToolTipText = "Click here to add, remove or modify the tags/markup associated\r\nwith the currently loaded text.\r\nShortcut: F4";
      this.btnTagText.Click += new System.EventHandler(this.btnTagText_Click);
      // 
      // btnMakeSelection
      // 
      this.btnMakeSelection.AutoSize = false;
      this.btnMakeSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.btnMakeSelection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectFromWordListToolStripMenuItem,
            this.selectFromQueryToolStripMenuItem,
            this.selectFromGroupToolStripMenuItem});
      this.btnMakeSelection.Image = global::CATMA_UI.Properties.Resources.buttonImage;
      this.btnMakeSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnMakeSelection.Name = "btnMakeSelection";
      this.btnMakeSelection.Size = new System.Drawing.Size(109, 60);
      this.btnMakeSelection.Text = "3. Make Selection";
      this.btnMakeSelection.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
      this.btnMakeSelection.ToolTipText = "Click here to select words and/or phrases from the text.";
      // 
      // selectFromWordListToolStripMenuItem
      // 
      this.selectFromWordListToolStripMenuItem.Name = "selectFromWordListToolStripMenuItem";
      this.selectFromWordListToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
      this.selectFromWordListToolStripMenuItem.Text = "Select from Word List";
      this.selectFromWordListToolStripMenuItem.ToolTipText = "Allows you to choose one or more words from the complete list\r\nof words occurring in the text.\r\nShortcut: F5";
      this.selectFromWordListToolStripMenuItem.Click += new System.EventHandler(this.selectFromWordListToolStripMenuItem_Click);
      // 
      // selectFromQueryToolStripMenuItem
      // 
      this.selectFromQueryToolStripMenuItem.Name = "selectFromQueryToolStripMenuItem";
      this.selectFromQueryToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
      this.selectFromQueryToolStripMenuItem.Text = "Select from Query";
      this.selectFromQueryToolStripMenuItem.ToolTipText = "Allows you to create more complex selections by writing a query.\r\nShortcut: F6";
      this.selectFromQueryToolStripMenuItem.Click += new System.EventHandler(this.selectFromQueryToolStripMenuItem_Click);
      // 
      // selectFromGroupToolStripMenuItem
      // 
      this.selectFromGroupToolStripMenuItem.Name = "selectFromGroupToolStripMenuItem";
      this.selectFromGroupToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
      this.selectFromGroupToolStripMenuItem.Text = "Select from Group";
      this.selectFromGroupToolStripMenuItem.ToolTipText = "Allows you to choose items from a group that\r\nwas saved earlier.\r\nShortcut: F7";
      this.selectFromGroupToolStripMenuItem.Click += new System.EventHandler(this.selectFromGroupToolStripMenuItem_Click);
      // 
      // btnViewSelectionResults
      // 
      this.btnViewSelectionResults.AutoSize = false;
      this.btnViewSelectionResults.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.btnViewSelectionResults.Image = global::CATMA_UI.Properties.Resources.buttonImage;
      this.btnViewSelectionResults.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnViewSelectionResults.Name = "btnViewSelectionResults";
      this.btnViewSelectionResults.Size = new System.Drawing.Size(109, 60);
      this.btnViewSelectionResults.Text = "4. View Selection\nResults";
      this.btnViewSelectionResults.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
      this.btnViewSelectionResults.ToolTipText = "Click here to view the words and/or phrases which you\r\nselected in context.\r\nShortcut: F8";
      this.btnViewSelectionResults.Click += new System.EventHandler(this.btnViewSelectionResults_Click);
      // 
      // toolStripSeperator1
      // 
      this.toolStripSeperator1.Name = "toolStripSeperator1";
      this.toolStripSeperator1.Size = new System.Drawing.Size(118, 6);
      // 
      // btnRunPresetAnalysis
      // 
      this.btnRunPresetAnalysis.AutoSize = false;
      this.btnRunPresetAnalysis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.btnRunPresetAnalysis.Image = global::CATMA_UI.Properties.Resources.buttonImage;
      this.btnRunPresetAnalysis.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnRunPresetAnalysis.Name = "btnRunPresetAnalysis";
      this.btnRunPresetAnalysis.Size = new System.Drawing.Size(109, 60);
      this.btnRunPresetAnalysis.Text = "Run Preset Analysis";
      this.btnRunPresetAnalysis.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
      this.btnRunPresetAnalysis.Click += new System.EventHandler(this.btnRunPresetAnalysis_Click);
      // 
      // btnManageGroups
      // 
      this.btnManageGroups.AutoSize = false;
      this.btnManageGroups.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.btnManageGroups.Image = global::CATMA_UI.Properties.Resources.buttonImage;
      this.btnManageGroups.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnManageGroups.Name = "btnManageGroups";
      this.btnManageGroups.Size = new System.Drawing.Size(109, 60);
      this.btnManageGroups.Text = "Manage Groups";
      this.btnManageGroups.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
      this.btnManageGroups.ToolTipText = "Click here to create, delete or modify saved groups of results.\r\nShortcut: F10";
      this.btnManageGroups.Click += new System.EventHandler(this.btnManageGroups_Click);
      // 
      // pnlWordList
      // 
      this.pnlWordList.Controls.Add(this.lblSearch);
      this.pnlWordList.Controls.Add(this.txtSearch);
      this.pnlWordList.Controls.Add(this.btnWordListSelectNone);
      this.pnlWordList.Controls.Add(this.btnWordListSelectAll);
      this.pnlWordList.Controls.Add(this.btnWordListUpdate);
      this.pnlWordList.Controls.Add(this.dgvWordList);
      this.pnlWordList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlWordList.Location = new System.Drawing.Point(120, 24);
      this.pnlWordList.Name = "pnlWordList";
      this.pnlWordList.Size = new System.Drawing.Size(886, 615);
      this.pnlWordList.TabIndex = 99;
      // 
      // lblSearch
      // 
      this.lblSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lblSearch.AutoSize = true;
      this.lblSearch.Location = new System.Drawing.Point(659, 8);
      this.lblSearch.Name = "lblSearch";
      this.lblSearch.Size = new System.Drawing.Size(44, 13);
      this.lblSearch.TabIndex = 12;
      this.lblSearch.Text = "Search:";
      // 
      // txtSearch
      // 
      this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.txtSearch.Location = new System.Drawing.Point(709, 6);
      this.txtSearch.Name = "txtSearch";
      this.txtSearch.Size = new System.Drawing.Size(167, 20);
      this.txtSearch.TabIndex = 4;
      this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
      // 
      // btnWordListSelectNone
      // 
      this.btnWordListSelectNone.Location = new System.Drawing.Point(494, 3);
      this.btnWordListSelectNone.Name = "btnWordListSelectNone";
      this.btnWordListSelectNone.Size = new System.Drawing.Size(75, 23);
      this.btnWordListSelectNone.TabIndex = 3;
      this.btnWordListSelectNone.Text = "Select None";
      this.btnWordListSelectNone.UseVisualStyleBackColor = true;
      this.btnWordListSelectNone.Click += new System.EventHandler(this.btnWordListSelectNone_Click);
      // 
      // btnWordListSelectAll
      // 
      this.btnWordListSelectAll.Location = new System.Drawing.Point(413, 3);
      this.btnWordListSelectAll.Name = "btnWordListSelectAll";
      this.btnWordListSelectAll.Size = new System.Drawing.Size(75, 23);
      this.btnWordListSelectAll.TabIndex = 2;
      this.btnWordListSelectAll.Text = "Select All";
      this.btnWordListSelectAll.UseVisualStyleBackColor = true;
      this.btnWordListSelectAll.Click += new System.EventHandler(this.btnWordListSelectAll_Click);
      // 
      // btnWordListUpdate
      // 
      this.btnWordListUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnWordListUpdate.Location = new System.Drawing.Point(740, 572);
      this.btnWordListUpdate.Name = "btnWordListUpdate";
      this.btnWordListUpdate.Size = new System.Drawing.Size(136, 35);
      this.btnWordListUpdate.TabIndex = 5;
      this.btnWordListUpdate.Text = "Update Selection and View Results";
      this.btnWordListUpdate.UseVisualStyleBackColor = true;
      this.btnWordListUpdate.Click += new System.EventHandler(this.btnWordListUpdate_Click);
      // 
      // dgvWordList
      // 
      this.dgvWordList.AllowUserToAddRows = false;
      this.dgvWordList.AllowUserToDeleteRows = false;
      this.dgvWordList.AllowUserToOrderColumns = true;
      this.dgvWordList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.dgvWordList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dgvWordList.BackgroundColor = System.Drawing.Color.LightGray;
      this.dgvWordList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvWordList.Location = new System.Drawing.Point(6, 3);
      this.dgvWordList.Name = "dgvWordList";
      this.dgvWordList.ShowCellToolTips = false;
      this.dgvWordList.Size = new System.Drawing.Size(401, 604);
      this.dgvWordList.TabIndex = 1;
      this.dgvWordList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWordList_CellValueChanged);
      this.dgvWordList.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvWordList_CurrentCellDirtyStateChanged);
      // 
      // pnlQuery
      // 
      this.pnlQuery.Controls.Add(this.lblSpanContext);
      this.pnlQuery.Controls.Add(this.nudSpanContext);
      this.pnlQuery.Controls.Add(this.btnQuerySelectNone);
      this.pnlQuery.Controls.Add(this.btnQuerySelectAll);
      this.pnlQuery.Controls.Add(this.btnSaveQuery);
      this.pnlQuery.Controls.Add(this.btnOpenQuery);
      this.pnlQuery.Controls.Add(this.btnQueryUpdate);
      this.pnlQuery.Controls.Add(this.dgvQuery);
      this.pnlQuery.Controls.Add(this.btnExecuteQuery);
      this.pnlQuery.Controls.Add(this.lblQuery);
      this.pnlQuery.Controls.Add(this.txtQuery);
      this.pnlQuery.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlQuery.Location = new System.Drawing.Point(120, 24);
      this.pnlQuery.Name = "pnlQuery";
      this.pnlQuery.Size = new System.Drawing.Size(886, 615);
      this.pnlQuery.TabIndex = 99;
      this.pnlQuery.Visible = false;
      // 
      // lblSpanContext
      // 
      this.lblSpanContext.AutoSize = true;
      this.lblSpanContext.Location = new System.Drawing.Point(414, 83);
      this.lblSpanContext.Name = "lblSpanContext";
      this.lblSpanContext.Size = new System.Drawing.Size(74, 13);
      this.lblSpanContext.TabIndex = 101;
      this.lblSpanContext.Text = "Span Context:";
      // 
      // nudSpanContext
      // 
      this.nudSpanContext.Location = new System.Drawing.Point(494, 80);
      this.nudSpanContext.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
      this.nudSpanContext.Name = "nudSpanContext";
      this.nudSpanContext.Size = new System.Drawing.Size(63, 20);
      this.nudSpanContext.TabIndex = 100;
      this.nudSpanContext.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuery_spanContext_KeyDown);
      // 
      // btnQuerySelectNone
      // 
      this.btnQuerySelectNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnQuerySelectNone.Location = new System.Drawing.Point(87, 574);
      this.btnQuerySelectNone.Name = "btnQuerySelectNone";
      this.btnQuerySelectNone.Size = new System.Drawing.Size(75, 23);
      this.btnQuerySelectNone.TabIndex = 7;
      this.btnQuerySelectNone.Text = "Select None";
      this.btnQuerySelectNone.UseVisualStyleBackColor = true;
      this.btnQuerySelectNone.Click += new System.EventHandler(this.btnQuerySelectNone_Click);
      // 
      // btnQuerySelectAll
      // 
      this.btnQuerySelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnQuerySelectAll.Location = new System.Drawing.Point(6, 574);
      this.btnQuerySelectAll.Name = "btnQuerySelectAll";
      this.btnQuerySelectAll.Size = new System.Drawing.Size(75, 23);
      this.btnQuerySelectAll.TabIndex = 6;
      this.btnQuerySelectAll.Text = "Select All";
      this.btnQuerySelectAll.UseVisualStyleBackColor = true;
      this.btnQuerySelectAll.Click += new System.EventHandler(this.btnQuerySelectAll_Click);
      // 
      // btnSaveQuery
      // 
      this.btnSaveQuery.Location = new System.Drawing.Point(6, 73);
      this.btnSaveQuery.Name = "btnSaveQuery";
      this.btnSaveQuery.Size = new System.Drawing.Size(120, 35);
      this.btnSaveQuery.TabIndex = 3;
      this.btnSaveQuery.Text = "Save Query";
      this.btnSaveQuery.UseVisualStyleBackColor = true;
      this.btnSaveQuery.Click += new System.EventHandler(this.btnSaveQuery_Click);
      // 
      // btnOpenQuery
      // 
      this.btnOpenQuery.Location = new System.Drawing.Point(6, 33);
      this.btnOpenQuery.Name = "btnOpenQuery";
      this.btnOpenQuery.Size = new System.Drawing.Size(120, 35);
      this.btnOpenQuery.TabIndex = 2;
      this.btnOpenQuery.Text = "Open Saved Query";
      this.btnOpenQuery.UseVisualStyleBackColor = true;
      this.btnOpenQuery.Click += new System.EventHandler(this.btnOpenQuery_Click);
      // 
      // btnQueryUpdate
      // 
      this.btnQueryUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnQueryUpdate.Location = new System.Drawing.Point(740, 572);
      this.btnQueryUpdate.Name = "btnQueryUpdate";
      this.btnQueryUpdate.Size = new System.Drawing.Size(136, 35);
      this.btnQueryUpdate.TabIndex = 8;
      this.btnQueryUpdate.Text = "Update Selection and View Results";
      this.btnQueryUpdate.UseVisualStyleBackColor = true;
      this.btnQueryUpdate.Click += new System.EventHandler(this.btnQueryUpdate_Click);
      // 
      // dgvQuery
      // 
      this.dgvQuery.AllowUserToAddRows = false;
      this.dgvQuery.AllowUserToDeleteRows = false;
      this.dgvQuery.AllowUserToOrderColumns = true;
      this.dgvQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dgvQuery.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dgvQuery.BackgroundColor = System.Drawing.Color.LightGray;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvQuery.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvQuery.DefaultCellStyle = dataGridViewCellStyle2;
      this.dgvQuery.Location = new System.Drawing.Point(6, 114);
      this.dgvQuery.Name = "dgvQuery";
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvQuery.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
      this.dgvQuery.ShowCellToolTips = false;
      this.dgvQuery.Size = new System.Drawing.Size(870, 452);
      this.dgvQuery.TabIndex = 5;
      this.dgvQuery.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvQuery_CellValueChanged);
      this.dgvQuery.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvQuery_CurrentCellDirtyStateChanged);
      // 
      // btnExecuteQuery
      // 
      this.btnExecuteQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnExecuteQuery.Location = new System.Drawing.Point(711, 73);
      this.btnExecuteQuery.Name = "btnExecuteQuery";
      this.btnExecuteQuery.Size = new System.Drawing.Size(165, 35);
      this.btnExecuteQuery.TabIndex = 4;
      this.btnExecuteQuery.Text = "Execute Query";
      this.btnExecuteQuery.UseVisualStyleBackColor = true;
      this.btnExecuteQuery.Click += new System.EventHandler(this.btnExecuteQuery_Click);
      // 
      // lblQuery
      // 
      this.lblQuery.AutoSize = true;
      this.lblQuery.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblQuery.Location = new System.Drawing.Point(6, 6);
      this.lblQuery.Name = "lblQuery";
      this.lblQuery.Size = new System.Drawing.Size(61, 20);
      this.lblQuery.TabIndex = 99;
      this.lblQuery.Text = "Query:";
      // 
      // txtQuery
      // 
      this.txtQuery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtQuery.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtQuery.Location = new System.Drawing.Point(132, 8);
      this.txtQuery.Multiline = true;
      this.txtQuery.Name = "txtQuery";
      this.txtQuery.Size = new System.Drawing.Size(744, 59);
      this.txtQuery.TabIndex = 1;
      this.txtQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuery_spanContext_KeyDown);
      // 
      // pnlGroup
      // 
      this.pnlGroup.Controls.Add(this.btnGroupSelectNone);
      this.pnlGroup.Controls.Add(this.btnGroupSelectAll);
      this.pnlGroup.Controls.Add(this.dgvGroups);
      this.pnlGroup.Controls.Add(this.btnGroupUpdate);
      this.pnlGroup.Controls.Add(this.dgvGroupContents);
      this.pnlGroup.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlGroup.Location = new System.Drawing.Point(120, 24);
      this.pnlGroup.Name = "pnlGroup";
      this.pnlGroup.Size = new System.Drawing.Size(886, 615);
      this.pnlGroup.TabIndex = 99;
      this.pnlGroup.Visible = false;
      // 
      // btnGroupSelectNone
      // 
      this.btnGroupSelectNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnGroupSelectNone.Location = new System.Drawing.Point(84, 574);
      this.btnGroupSelectNone.Name = "btnGroupSelectNone";
      this.btnGroupSelectNone.Size = new System.Drawing.Size(75, 23);
      this.btnGroupSelectNone.TabIndex = 4;
      this.btnGroupSelectNone.Text = "Select None";
      this.btnGroupSelectNone.UseVisualStyleBackColor = true;
      this.btnGroupSelectNone.Click += new System.EventHandler(this.btnGroupSelectNone_Click);
      // 
      // btnGroupSelectAll
      // 
      this.btnGroupSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnGroupSelectAll.Location = new System.Drawing.Point(3, 574);
      this.btnGroupSelectAll.Name = "btnGroupSelectAll";
      this.btnGroupSelectAll.Size = new System.Drawing.Size(75, 23);
      this.btnGroupSelectAll.TabIndex = 3;
      this.btnGroupSelectAll.Text = "Select All";
      this.btnGroupSelectAll.UseVisualStyleBackColor = true;
      this.btnGroupSelectAll.Click += new System.EventHandler(this.btnGroupSelectAll_Click);
      // 
      // dgvGroups
      // 
      this.dgvGroups.AllowUserToAddRows = false;
      this.dgvGroups.AllowUserToDeleteRows = false;
      this.dgvGroups.AllowUserToOrderColumns = true;
      this.dgvGroups.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dgvGroups.BackgroundColor = System.Drawing.Color.LightGray;
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvGroups.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
      this.dgvGroups.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvGroups.DefaultCellStyle = dataGridViewCellStyle5;
      this.dgvGroups.Location = new System.Drawing.Point(3, 3);
      this.dgvGroups.Name = "dgvGroups";
      dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvGroups.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
      this.dgvGroups.ShowCellToolTips = false;
      this.dgvGroups.Size = new System.Drawing.Size(275, 266);
      this.dgvGroups.TabIndex = 1;
      this.dgvGroups.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroups_CellValueChanged);
      this.dgvGroups.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvGroups_CurrentCellDirtyStateChanged);
      // 
      // btnGroupUpdate
      // 
      this.btnGroupUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnGroupUpdate.Location = new System.Drawing.Point(738, 574);
      this.btnGroupUpdate.Name = "btnGroupUpdate";
      this.btnGroupUpdate.Size = new System.Drawing.Size(136, 35);
      this.btnGroupUpdate.TabIndex = 5;
      this.btnGroupUpdate.Text = "Update Selection and View Results";
      this.btnGroupUpdate.UseVisualStyleBackColor = true;
      this.btnGroupUpdate.Click += new System.EventHandler(this.btnGroupUpdate_Click);
      // 
      // dgvGroupContents
      // 
      this.dgvGroupContents.AllowUserToAddRows = false;
      this.dgvGroupContents.AllowUserToDeleteRows = false;
      this.dgvGroupContents.AllowUserToOrderColumns = true;
      this.dgvGroupContents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dgvGroupContents.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dgvGroupContents.BackgroundColor = System.Drawing.Color.LightGray;
      dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvGroupContents.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
      this.dgvGroupContents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvGroupContents.DefaultCellStyle = dataGridViewCellStyle8;
      this.dgvGroupContents.Location = new System.Drawing.Point(3, 275);
      this.dgvGroupContents.Name = "dgvGroupContents";
      dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvGroupContents.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
      this.dgvGroupContents.ShowCellToolTips = false;
      this.dgvGroupContents.Size = new System.Drawing.Size(871, 293);
      this.dgvGroupContents.TabIndex = 2;
      this.dgvGroupContents.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroupContents_CellValueChanged);
      this.dgvGroupContents.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvGroupContents_CurrentCellDirtyStateChanged);
      // 
      // pnlSelectionResults
      // 
      this.pnlSelectionResults.Controls.Add(this.cbWordWrap);
      this.pnlSelectionResults.Controls.Add(this.btnSaveExport);
      this.pnlSelectionResults.Controls.Add(this.btnExport);
      this.pnlSelectionResults.Controls.Add(this.lblFullText);
      this.pnlSelectionResults.Controls.Add(this.lblVariableText);
      this.pnlSelectionResults.Controls.Add(this.lblKwic);
      this.pnlSelectionResults.Controls.Add(this.lblContextZoom);
      this.pnlSelectionResults.Controls.Add(this.tbContextZoom);
      this.pnlSelectionResults.Controls.Add(this.rtbSelectionResults);
      this.pnlSelectionResults.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlSelectionResults.Location = new System.Drawing.Point(120, 24);
      this.pnlSelectionResults.Name = "pnlSelectionResults";
      this.pnlSelectionResults.Size = new System.Drawing.Size(886, 615);
      this.pnlSelectionResults.TabIndex = 99;
      this.pnlSelectionResults.Visible = false;
      // 
      // cbWordWrap
      // 
      this.cbWordWrap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cbWordWrap.AutoSize = true;
      this.cbWordWrap.Location = new System.Drawing.Point(339, 580);
      this.cbWordWrap.Name = "cbWordWrap";
      this.cbWordWrap.Size = new System.Drawing.Size(81, 17);
      this.cbWordWrap.TabIndex = 4;
      this.cbWordWrap.Text = "Word Wrap";
      this.cbWordWrap.UseVisualStyleBackColor = true;
      this.cbWordWrap.CheckedChanged += new System.EventHandler(this.cbWordWrap_CheckedChanged);
      // 
      // btnSaveExport
      // 
      this.btnSaveExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnSaveExport.Enabled = false;
      this.btnSaveExport.Location = new System.Drawing.Point(145, 574);
      this.btnSaveExport.Name = "btnSaveExport";
      this.btnSaveExport.Size = new System.Drawing.Size(136, 35);
      this.btnSaveExport.TabIndex = 3;
      this.btnSaveExport.Text = "Save...";
      this.btnSaveExport.UseVisualStyleBackColor = true;
      this.btnSaveExport.Click += new System.EventHandler(this.btnSaveExport_Click);
      // 
      // btnExport
      // 
      this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnExport.Location = new System.Drawing.Point(3, 574);
      this.btnExport.Name = "btnExport";
      this.btnExport.Size = new System.Drawing.Size(136, 35);
      this.btnExport.TabIndex = 2;
      this.btnExport.Text = "Export Selection Results";
      this.btnExport.UseVisualStyleBackColor = true;
      this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
      // 
      // lblFullText
      // 
      this.lblFullText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.lblFullText.AutoSize = true;
      this.lblFullText.Location = new System.Drawing.Point(827, 596);
      this.lblFullText.Name = "lblFullText";
      this.lblFullText.Size = new System.Drawing.Size(47, 13);
      this.lblFullText.TabIndex = 99;
      this.lblFullText.Text = "Full Text";
      // 
      // lblVariableText
      // 
      this.lblVariableText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.lblVariableText.AutoSize = true;
      this.lblVariableText.Location = new System.Drawing.Point(706, 596);
      this.lblVariableText.Name = "lblVariableText";
      this.lblVariableText.Size = new System.Drawing.Size(69, 13);
      this.lblVariableText.TabIndex = 99;
      this.lblVariableText.Text = "Variable Text";
      // 
      // lblKwic
      // 
      this.lblKwic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.lblKwic.AutoSize = true;
      this.lblKwic.Location = new System.Drawing.Point(622, 596);
      this.lblKwic.Name = "lblKwic";
      this.lblKwic.Size = new System.Drawing.Size(35, 13);
      this.lblKwic.TabIndex = 99;
      this.lblKwic.Text = "KWIC";
      // 
      // lblContextZoom
      // 
      this.lblContextZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.lblContextZoom.AutoSize = true;
      this.lblContextZoom.Location = new System.Drawing.Point(532, 580);
      this.lblContextZoom.Name = "lblContextZoom";
      this.lblContextZoom.Size = new System.Drawing.Size(76, 13);
      this.lblContextZoom.TabIndex = 99;
      this.lblContextZoom.Text = "Context Zoom:";
      // 
      // tbContextZoom
      // 
      this.tbContextZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.tbContextZoom.AutoSize = false;
      this.tbContextZoom.LargeChange = 1;
      this.tbContextZoom.Location = new System.Drawing.Point(627, 564);
      this.tbContextZoom.Maximum = 2;
      this.tbContextZoom.Name = "tbContextZoom";
      this.tbContextZoom.Size = new System.Drawing.Size(227, 29);
      this.tbContextZoom.TabIndex = 5;
      this.tbContextZoom.Scroll += new System.EventHandler(this.tbContextZoom_Scroll);
      // 
      // rtbSelectionResults
      // 
      this.rtbSelectionResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.rtbSelectionResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.rtbSelectionResults.Location = new System.Drawing.Point(3, 3);
      this.rtbSelectionResults.Name = "rtbSelectionResults";
      this.rtbSelectionResults.ReadOnly = true;
      this.rtbSelectionResults.Size = new System.Drawing.Size(871, 555);
      this.rtbSelectionResults.TabIndex = 1;
      this.rtbSelectionResults.Text = "";
      this.rtbSelectionResults.WordWrap = false;
      this.rtbSelectionResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbSelectionResults_KeyDown);
      // 
      // pnlPresetAnalysis
      // 
      this.pnlPresetAnalysis.Controls.Add(this.lblComingSoon);
      this.pnlPresetAnalysis.Controls.Add(this.dgvPresetAnalysis);
      this.pnlPresetAnalysis.Controls.Add(this.btnDistribution);
      this.pnlPresetAnalysis.Controls.Add(this.btnCollocates);
      this.pnlPresetAnalysis.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlPresetAnalysis.Location = new System.Drawing.Point(120, 24);
      this.pnlPresetAnalysis.Name = "pnlPresetAnalysis";
      this.pnlPresetAnalysis.Size = new System.Drawing.Size(886, 615);
      this.pnlPresetAnalysis.TabIndex = 99;
      this.pnlPresetAnalysis.Visible = false;
      // 
      // lblComingSoon
      // 
      this.lblComingSoon.AutoSize = true;
      this.lblComingSoon.Location = new System.Drawing.Point(450, 54);
      this.lblComingSoon.Name = "lblComingSoon";
      this.lblComingSoon.Size = new System.Drawing.Size(77, 13);
      this.lblComingSoon.TabIndex = 99;
      this.lblComingSoon.Text = "Coming soon...";
      // 
      // dgvPresetAnalysis
      // 
      this.dgvPresetAnalysis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dgvPresetAnalysis.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dgvPresetAnalysis.BackgroundColor = System.Drawing.Color.LightGray;
      dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvPresetAnalysis.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
      this.dgvPresetAnalysis.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvPresetAnalysis.DefaultCellStyle = dataGridViewCellStyle11;
      this.dgvPresetAnalysis.Enabled = false;
      this.dgvPresetAnalysis.Location = new System.Drawing.Point(3, 99);
      this.dgvPresetAnalysis.Name = "dgvPresetAnalysis";
      dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvPresetAnalysis.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
      this.dgvPresetAnalysis.ShowCellToolTips = false;
      this.dgvPresetAnalysis.Size = new System.Drawing.Size(871, 510);
      this.dgvPresetAnalysis.TabIndex = 3;
      // 
      // btnDistribution
      // 
      this.btnDistribution.Enabled = false;
      this.btnDistribution.Image = global::CATMA_UI.Properties.Resources.buttonImage;
      this.btnDistribution.Location = new System.Drawing.Point(99, 3);
      this.btnDistribution.Name = "btnDistribution";
      this.btnDistribution.Size = new System.Drawing.Size(90, 90);
      this.btnDistribution.TabIndex = 2;
      this.btnDistribution.Text = "Distribution Analysis";
      this.btnDistribution.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.btnDistribution.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.btnDistribution.UseVisualStyleBackColor = true;
      // 
      // btnCollocates
      // 
      this.btnCollocates.Enabled = false;
      this.btnCollocates.Image = global::CATMA_UI.Properties.Resources.buttonImage;
      this.btnCollocates.Location = new System.Drawing.Point(3, 3);
      this.btnCollocates.Name = "btnCollocates";
      this.btnCollocates.Size = new System.Drawing.Size(90, 90);
      this.btnCollocates.TabIndex = 1;
      this.btnCollocates.Text = "Collocates Analysis";
      this.btnCollocates.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.btnCollocates.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.btnCollocates.UseVisualStyleBackColor = true;
      // 
      // pnlManageGroups
      // 
      this.pnlManageGroups.Controls.Add(this.dgvManageGroupContents);
      this.pnlManageGroups.Controls.Add(this.btnDeleteGroup);
      this.pnlManageGroups.Controls.Add(this.btnReplaceGroup);
      this.pnlManageGroups.Controls.Add(this.btnRenameGroup);
      this.pnlManageGroups.Controls.Add(this.btnViewGroup);
      this.pnlManageGroups.Controls.Add(this.btnCreateGroup);
      this.pnlManageGroups.Controls.Add(this.lbGroups);
      this.pnlManageGroups.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlManageGroups.Location = new System.Drawing.Point(120, 24);
      this.pnlManageGroups.Name = "pnlManageGroups";
      this.pnlManageGroups.Size = new System.Drawing.Size(886, 615);
      this.pnlManageGroups.TabIndex = 99;
      this.pnlManageGroups.Visible = false;
      // 
      // dgvManageGroupContents
      // 
      this.dgvManageGroupContents.AllowUserToAddRows = false;
      this.dgvManageGroupContents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dgvManageGroupContents.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dgvManageGroupContents.BackgroundColor = System.Drawing.Color.LightGray;
      dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvManageGroupContents.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
      this.dgvManageGroupContents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvManageGroupContents.DefaultCellStyle = dataGridViewCellStyle14;
      this.dgvManageGroupContents.Location = new System.Drawing.Point(3, 235);
      this.dgvManageGroupContents.Name = "dgvManageGroupContents";
      dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvManageGroupContents.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
      this.dgvManageGroupContents.ShowCellToolTips = false;
      this.dgvManageGroupContents.Size = new System.Drawing.Size(871, 374);
      this.dgvManageGroupContents.TabIndex = 7;
      // 
      // btnDeleteGroup
      // 
      this.btnDeleteGroup.Location = new System.Drawing.Point(266, 199);
      this.btnDeleteGroup.Name = "btnDeleteGroup";
      this.btnDeleteGroup.Size = new System.Drawing.Size(165, 30);
      this.btnDeleteGroup.TabIndex = 6;
      this.btnDeleteGroup.Text = "Delete Group";
      this.btnDeleteGroup.UseVisualStyleBackColor = true;
      this.btnDeleteGroup.Click += new System.EventHandler(this.btnDeleteGroup_Click);
      // 
      // btnReplaceGroup
      // 
      this.btnReplaceGroup.Location = new System.Drawing.Point(266, 163);
      this.btnReplaceGroup.Name = "btnReplaceGroup";
      this.btnReplaceGroup.Size = new System.Drawing.Size(165, 30);
      this.btnReplaceGroup.TabIndex = 5;
      this.btnReplaceGroup.Text = "Replace Group";
      this.btnReplaceGroup.UseVisualStyleBackColor = true;
      this.btnReplaceGroup.Click += new System.EventHandler(this.btnReplaceGroup_Click);
      // 
      // btnRenameGroup
      // 
      this.btnRenameGroup.Location = new System.Drawing.Point(266, 127);
      this.btnRenameGroup.Name = "btnRenameGroup";
      this.btnRenameGroup.Size = new System.Drawing.Size(165, 30);
      this.btnRenameGroup.TabIndex = 4;
      this.btnRenameGroup.Text = "Rename Group";
      this.btnRenameGroup.UseVisualStyleBackColor = true;
      this.btnRenameGroup.Click += new System.EventHandler(this.btnRenameGroup_Click);
      // 
      // btnViewGroup
      // 
      this.btnViewGroup.Location = new System.Drawing.Point(266, 91);
      this.btnViewGroup.Name = "btnViewGroup";
      this.btnViewGroup.Size = new System.Drawing.Size(165, 30);
      this.btnViewGroup.TabIndex = 3;
      this.btnViewGroup.Text = "View Group";
      this.btnViewGroup.UseVisualStyleBackColor = true;
      this.btnViewGroup.Click += new System.EventHandler(this.btnViewGroup_Click);
      // 
      // btnCreateGroup
      // 
      this.btnCreateGroup.Location = new System.Drawing.Point(266, 55);
      this.btnCreateGroup.Name = "btnCreateGroup";
      this.btnCreateGroup.Size = new System.Drawing.Size(165, 30);
      this.btnCreateGroup.TabIndex = 2;
      this.btnCreateGroup.Text = "Create Group";
      this.btnCreateGroup.UseVisualStyleBackColor = true;
      this.btnCreateGroup.Click += new System.EventHandler(this.btnCreateGroup_Click);
      // 
      // lbGroups
      // 
      this.lbGroups.Location = new System.Drawing.Point(3, 3);
      this.lbGroups.Name = "lbGroups";
      this.lbGroups.Size = new System.Drawing.Size(257, 225);
      this.lbGroups.TabIndex = 1;
      // 
      // exportSaveDialog
      // 
      this.exportSaveDialog.DefaultExt = "rtf";
      this.exportSaveDialog.Filter = "Rich Text File|*.rtf";
      this.exportSaveDialog.Title = "Export Selection Results";
      // 
      // testTextLoadDialog
      // 
      this.testTextLoadDialog.DefaultExt = "txt";
      this.testTextLoadDialog.Filter = "Text Files|*.txt";
      this.testTextLoadDialog.Title = "Open Source Text (Testing Only)";
      // 
      // queryOpenDialog
      // 
      this.queryOpenDialog.DefaultExt = "txt";
      this.queryOpenDialog.FileName = "openFileDialog1";
      this.queryOpenDialog.Filter = "Text File|*.txt";
      // 
      // querySaveDialog
      // 
      this.querySaveDialog.DefaultExt = "txt";
      this.querySaveDialog.Filter = "Text File|*.txt";
      // 
      // ttMain
      // 
      this.ttMain.AutoPopDelay = 10000;
      this.ttMain.InitialDelay = 500;
      this.ttMain.ReshowDelay = 100;
      this.ttMain.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
      this.ttMain.ToolTipTitle = "Help";
      // 
      // MainWindowForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1006, 727);
      this.Controls.Add(this.pnlWordList);
      this.Controls.Add(this.pnlQuery);
      this.Controls.Add(this.pnlGroup);
      this.Controls.Add(this.pnlSelectionResults);
      this.Controls.Add(this.pnlPresetAnalysis);
      this.Controls.Add(this.pnlManageGroups);
      this.Controls.Add(this.leftMenu);
      this.Controls.Add(this.topMenu);
      this.Controls.Add(this.rtbLog);
      this.Controls.Add(this.statusBar);
      this.Icon = global::CATMA_UI.Properties.Resources.appIcon;
      this.KeyPreview = true;
      this.MainMenuStrip = this.topMenu;
      this.MinimumSize = new System.Drawing.Size(933, 568);
      this.Name = "MainWindowForm";
      this.Text = "CATMA Computer aided textual markup and analysis v1.1";
      this.SizeChanged += new System.EventHandler(this.MainWindowForm_SizeChanged);
      this.Shown += new System.EventHandler(this.MainWindowForm_Shown);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindowForm_FormClosing);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainWindowForm_KeyDown);
      this.ResizeEnd += new System.EventHandler(this.MainWindowForm_ResizeEnd);
      this.topMenu.ResumeLayout(false);
      this.topMenu.PerformLayout();
      this.statusBar.ResumeLayout(false);
      this.statusBar.PerformLayout();
      this.leftMenu.ResumeLayout(false);
      this.leftMenu.PerformLayout();
      this.pnlWordList.ResumeLayout(false);
      this.pnlWordList.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvWordList)).EndInit();
      this.pnlQuery.ResumeLayout(false);
      this.pnlQuery.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nudSpanContext)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvQuery)).EndInit();
      this.pnlGroup.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvGroups)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvGroupContents)).EndInit();
      this.pnlSelectionResults.ResumeLayout(false);
      this.pnlSelectionResults.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tbContextZoom)).EndInit();
      this.pnlPresetAnalysis.ResumeLayout(false);
      this.pnlPresetAnalysis.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvPresetAnalysis)).EndInit();
      this.pnlManageGroups.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvManageGroupContents)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.wordListBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.queryBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupManagementBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupContentsBindingSource)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.MenuStrip topMenu;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem userManualToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
    private System.Windows.Forms.StatusStrip statusBar;
    private System.Windows.Forms.ToolStripStatusLabel slMessage;
    private System.Windows.Forms.RichTextBox rtbLog;
    private System.Windows.Forms.ToolStripProgressBar pbProgress;
    private System.Windows.Forms.ToolStrip leftMenu;
    private System.Windows.Forms.ToolStripButton btnLoadText;
    private System.Windows.Forms.ToolStripButton btnTagText;
    private System.Windows.Forms.ToolStripDropDownButton btnMakeSelection;
    private System.Windows.Forms.ToolStripMenuItem selectFromWordListToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem selectFromQueryToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem selectFromGroupToolStripMenuItem;
    private System.Windows.Forms.ToolStripButton btnViewSelectionResults;
    private System.Windows.Forms.ToolStripSeparator toolStripSeperator1;
    private System.Windows.Forms.ToolStripButton btnRunPresetAnalysis;
    private System.Windows.Forms.ToolStripButton btnManageGroups;
    private System.Windows.Forms.Panel pnlWordList;
    private System.Windows.Forms.Panel pnlQuery;
    private System.Windows.Forms.Panel pnlGroup;
    private System.Windows.Forms.Panel pnlSelectionResults;
    private System.Windows.Forms.Panel pnlPresetAnalysis;
    private System.Windows.Forms.Panel pnlManageGroups;
    private System.Windows.Forms.DataGridView dgvWordList;
    private System.Windows.Forms.Button btnWordListUpdate;
    private System.Windows.Forms.Button btnSaveQuery;
    private System.Windows.Forms.Button btnOpenQuery;
    private System.Windows.Forms.Button btnQueryUpdate;
    private System.Windows.Forms.DataGridView dgvQuery;
    private System.Windows.Forms.Button btnExecuteQuery;
    private System.Windows.Forms.TextBox txtQuery;
    private System.Windows.Forms.DataGridView dgvGroups;
    private System.Windows.Forms.Button btnGroupUpdate;
    private System.Windows.Forms.DataGridView dgvGroupContents;
    private System.Windows.Forms.Label lblFullText;
    private System.Windows.Forms.Label lblVariableText;
    private System.Windows.Forms.Label lblKwic;
    private System.Windows.Forms.Label lblContextZoom;
    private System.Windows.Forms.TrackBar tbContextZoom;
    private System.Windows.Forms.RichTextBox rtbSelectionResults;
    private System.Windows.Forms.Button btnSaveExport;
    private System.Windows.Forms.Button btnExport;
    private System.Windows.Forms.Label lblComingSoon;
    private System.Windows.Forms.DataGridView dgvPresetAnalysis;
    private System.Windows.Forms.Button btnDistribution;
    private System.Windows.Forms.Button btnCollocates;
    private System.Windows.Forms.DataGridView dgvManageGroupContents;
    private System.Windows.Forms.Button btnDeleteGroup;
    private System.Windows.Forms.Button btnReplaceGroup;
    private System.Windows.Forms.Button btnRenameGroup;
    private System.Windows.Forms.Button btnViewGroup;
    private System.Windows.Forms.Button btnCreateGroup;
    private System.Windows.Forms.ListBox lbGroups;
    private System.Windows.Forms.SaveFileDialog exportSaveDialog;
    private System.Windows.Forms.ToolStripStatusLabel slApplicationStatus;
    private System.Windows.Forms.ToolStripStatusLabel slSocketsStatus;
    private System.Windows.Forms.OpenFileDialog testTextLoadDialog;
    private System.Windows.Forms.BindingSource wordListBindingSource;
    private System.Windows.Forms.CheckBox cbWordWrap;
    private System.Windows.Forms.OpenFileDialog queryOpenDialog;
    private System.Windows.Forms.SaveFileDialog querySaveDialog;
    private System.Windows.Forms.BindingSource queryBindingSource;
    private System.Windows.Forms.Button btnQuerySelectNone;
    private System.Windows.Forms.Button btnQuerySelectAll;
    private System.Windows.Forms.Button btnWordListSelectNone;
    private System.Windows.Forms.Button btnWordListSelectAll;
    private System.Windows.Forms.Label lblSearch;
    private System.Windows.Forms.TextBox txtSearch;
    private System.Windows.Forms.BindingSource groupManagementBindingSource;
    private System.Windows.Forms.BindingSource groupBindingSource;
    private System.Windows.Forms.BindingSource groupContentsBindingSource;
    private System.Windows.Forms.Button btnGroupSelectNone;
    private System.Windows.Forms.Button btnGroupSelectAll;
    private System.Windows.Forms.ToolTip ttMain;
    private System.Windows.Forms.NumericUpDown nudSpanContext;
    private System.Windows.Forms.Label lblSpanContext;
    private System.Windows.Forms.Label lblQuery;
  }
}
