namespace ClientCategorizer
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCategorize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTopProject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProjectSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProjectAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProjectDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.categoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCategoryAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCategoryEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCategoryDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuModelDocAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuModelDocDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.learnMoreAboutRenlatecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelProject = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelProcessBar = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressInStatus = new System.Windows.Forms.ToolStripProgressBar();
            this.labelRecategorize = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextTopViewCategory = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextCategoryAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.contextCategoryEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextCategoryDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.contextModelDocAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.contextModelDocDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialogDocs = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorkerCategorizing = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerLDBLoading = new System.ComponentModel.BackgroundWorker();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolbarProjectAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbarCategorize = new System.Windows.Forms.ToolStripButton();
            this.toolbarReCategorize = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbarCategoryAdd = new System.Windows.Forms.ToolStripButton();
            this.toolbarCategoryEdit = new System.Windows.Forms.ToolStripButton();
            this.toolbarCategoryDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbarModelDocAdd = new System.Windows.Forms.ToolStripButton();
            this.toolbarModelDocDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbarResultClear = new System.Windows.Forms.ToolStripButton();
            this.toolbarResultCopy = new System.Windows.Forms.ToolStripButton();
            this.toolbarResultMove = new System.Windows.Forms.ToolStripButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.backgroundWorkerCopyOrMove = new System.ComponentModel.BackgroundWorker();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBoxCategories = new System.Windows.Forms.GroupBox();
            this.ViewCategory = new ClientCategorizer.TreeViewEff();
            this.groupBoxDocuments = new System.Windows.Forms.GroupBox();
            this.ViewResults = new ClientCategorizer.CViewResults();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderProximity = new System.Windows.Forms.ColumnHeader();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.contextTopViewCategory.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBoxCategories.SuspendLayout();
            this.groupBoxDocuments.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.menuTopProject,
            this.categoryToolStripMenuItem,
            this.menuHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(823, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCategorize,
            this.toolStripSeparator4,
            this.menuExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.ShortcutKeyDisplayString = "Alt+F";
            this.fileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F)));
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // menuCategorize
            // 
            this.menuCategorize.Enabled = false;
            this.menuCategorize.Image = global::ClientCategorizer.Properties.Resources.docAdd;
            this.menuCategorize.Name = "menuCategorize";
            this.menuCategorize.ShortcutKeyDisplayString = "Ctrl+C";
            this.menuCategorize.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.menuCategorize.Size = new System.Drawing.Size(221, 22);
            this.menuCategorize.Text = "&Categorize Documents";
            this.menuCategorize.Click += new System.EventHandler(this.OnFilesCategorize);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(218, 6);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.ShortcutKeyDisplayString = "Ctrl+E";
            this.menuExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.menuExit.Size = new System.Drawing.Size(221, 22);
            this.menuExit.Text = "&Exit";
            this.menuExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // menuTopProject
            // 
            this.menuTopProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuProjectSelect,
            this.menuProjectAdd,
            this.menuProjectDelete});
            this.menuTopProject.Name = "menuTopProject";
            this.menuTopProject.ShortcutKeyDisplayString = "Alt+D";
            this.menuTopProject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D)));
            this.menuTopProject.Size = new System.Drawing.Size(53, 20);
            this.menuTopProject.Text = "&Project";
            this.menuTopProject.DropDownOpening += new System.EventHandler(this.OnMenuProject_Open);
            // 
            // menuProjectSelect
            // 
            this.menuProjectSelect.Image = global::ClientCategorizer.Properties.Resources.dbSelect;
            this.menuProjectSelect.Name = "menuProjectSelect";
            this.menuProjectSelect.ShortcutKeyDisplayString = "";
            this.menuProjectSelect.Size = new System.Drawing.Size(132, 22);
            this.menuProjectSelect.Text = "&Select";
            // 
            // menuProjectAdd
            // 
            this.menuProjectAdd.Image = global::ClientCategorizer.Properties.Resources.dbAdd;
            this.menuProjectAdd.Name = "menuProjectAdd";
            this.menuProjectAdd.ShortcutKeyDisplayString = "Ctrl+A";
            this.menuProjectAdd.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.menuProjectAdd.Size = new System.Drawing.Size(132, 22);
            this.menuProjectAdd.Text = "&Add";
            this.menuProjectAdd.Click += new System.EventHandler(this.OnProjectAdd);
            // 
            // menuProjectDelete
            // 
            this.menuProjectDelete.Image = global::ClientCategorizer.Properties.Resources.dbDelete;
            this.menuProjectDelete.Name = "menuProjectDelete";
            this.menuProjectDelete.ShortcutKeyDisplayString = "";
            this.menuProjectDelete.ShowShortcutKeys = false;
            this.menuProjectDelete.Size = new System.Drawing.Size(132, 22);
            this.menuProjectDelete.Text = "&Delete";
            // 
            // categoryToolStripMenuItem
            // 
            this.categoryToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCategoryAdd,
            this.menuCategoryEdit,
            this.menuCategoryDelete,
            this.toolStripSeparator1,
            this.menuModelDocAdd,
            this.menuModelDocDelete,
            this.toolStripSeparator3,
            this.menuSettings});
            this.categoryToolStripMenuItem.Name = "categoryToolStripMenuItem";
            this.categoryToolStripMenuItem.Size = new System.Drawing.Size(64, 20);
            this.categoryToolStripMenuItem.Text = "&Category";
            // 
            // menuCategoryAdd
            // 
            this.menuCategoryAdd.Image = global::ClientCategorizer.Properties.Resources.categAdd;
            this.menuCategoryAdd.Name = "menuCategoryAdd";
            this.menuCategoryAdd.Size = new System.Drawing.Size(195, 22);
            this.menuCategoryAdd.Text = "&Add";
            this.menuCategoryAdd.Click += new System.EventHandler(this.OnCategoryAdd);
            // 
            // menuCategoryEdit
            // 
            this.menuCategoryEdit.Image = global::ClientCategorizer.Properties.Resources.categEdit;
            this.menuCategoryEdit.Name = "menuCategoryEdit";
            this.menuCategoryEdit.Size = new System.Drawing.Size(195, 22);
            this.menuCategoryEdit.Text = "&Edit";
            this.menuCategoryEdit.Click += new System.EventHandler(this.OnCategoryEdit);
            // 
            // menuCategoryDelete
            // 
            this.menuCategoryDelete.Image = global::ClientCategorizer.Properties.Resources.categDelete;
            this.menuCategoryDelete.Name = "menuCategoryDelete";
            this.menuCategoryDelete.Size = new System.Drawing.Size(195, 22);
            this.menuCategoryDelete.Text = "&Remove";
            this.menuCategoryDelete.Click += new System.EventHandler(this.OnCategoryDelete);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(192, 6);
            // 
            // menuModelDocAdd
            // 
            this.menuModelDocAdd.Image = global::ClientCategorizer.Properties.Resources.docModelAdd;
            this.menuModelDocAdd.Name = "menuModelDocAdd";
            this.menuModelDocAdd.Size = new System.Drawing.Size(195, 22);
            this.menuModelDocAdd.Text = "Add &Model Document";
            this.menuModelDocAdd.Click += new System.EventHandler(this.OnModelDocAdd);
            // 
            // menuModelDocDelete
            // 
            this.menuModelDocDelete.Image = global::ClientCategorizer.Properties.Resources.docModelDelete;
            this.menuModelDocDelete.Name = "menuModelDocDelete";
            this.menuModelDocDelete.Size = new System.Drawing.Size(195, 22);
            this.menuModelDocDelete.Text = "Remove Model &Document";
            this.menuModelDocDelete.Click += new System.EventHandler(this.OnModelDocDelete);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(192, 6);
            // 
            // menuSettings
            // 
            this.menuSettings.Name = "menuSettings";
            this.menuSettings.Size = new System.Drawing.Size(195, 22);
            this.menuSettings.Text = "&Relevance Settings…";
            this.menuSettings.Click += new System.EventHandler(this.OnSettings);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.learnMoreAboutRenlatecToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.ShortcutKeyDisplayString = "Alt+H";
            this.menuHelp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.H)));
            this.menuHelp.Size = new System.Drawing.Size(40, 20);
            this.menuHelp.Text = "&Help";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.ShortcutKeyDisplayString = "F1";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // learnMoreAboutRenlatecToolStripMenuItem
            // 
            this.learnMoreAboutRenlatecToolStripMenuItem.Name = "learnMoreAboutRenlatecToolStripMenuItem";
            this.learnMoreAboutRenlatecToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.learnMoreAboutRenlatecToolStripMenuItem.Text = "Learn More About &Renlatec...";
            this.learnMoreAboutRenlatecToolStripMenuItem.Click += new System.EventHandler(this.learnMoreAboutRenlatecToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.OnAbout);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.labelProject,
            this.labelProcessBar,
            this.progressInStatus,
            this.labelRecategorize});
            this.statusStrip.Location = new System.Drawing.Point(0, 575);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.ShowItemToolTips = true;
            this.statusStrip.Size = new System.Drawing.Size(823, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(45, 17);
            this.toolStripStatusLabel1.Text = "Project:";
            // 
            // labelProject
            // 
            this.labelProject.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelProject.Name = "labelProject";
            this.labelProject.Size = new System.Drawing.Size(53, 17);
            this.labelProject.Text = "<none>";
            // 
            // labelProcessBar
            // 
            this.labelProcessBar.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.labelProcessBar.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.labelProcessBar.Name = "labelProcessBar";
            this.labelProcessBar.Size = new System.Drawing.Size(85, 17);
            this.labelProcessBar.Text = "Categorization:";
            this.labelProcessBar.Visible = false;
            // 
            // progressInStatus
            // 
            this.progressInStatus.AutoToolTip = true;
            this.progressInStatus.Name = "progressInStatus";
            this.progressInStatus.Size = new System.Drawing.Size(150, 16);
            this.progressInStatus.Visible = false;
            this.progressInStatus.Click += new System.EventHandler(this.OnProgressClick);
            // 
            // labelRecategorize
            // 
            this.labelRecategorize.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.labelRecategorize.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.labelRecategorize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelRecategorize.IsLink = true;
            this.labelRecategorize.Name = "labelRecategorize";
            this.labelRecategorize.Size = new System.Drawing.Size(173, 17);
            this.labelRecategorize.Text = "Re-categorization is needed.";
            this.labelRecategorize.Visible = false;
            this.labelRecategorize.Click += new System.EventHandler(this.recategorizeToolStripStatusLabel_Click);
            // 
            // contextTopViewCategory
            // 
            this.contextTopViewCategory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextCategoryAdd,
            this.contextCategoryEdit,
            this.contextCategoryDelete,
            this.toolStripSeparator2,
            this.contextModelDocAdd,
            this.contextModelDocDelete});
            this.contextTopViewCategory.Name = "contextMenuStripCategories";
            this.contextTopViewCategory.Size = new System.Drawing.Size(196, 120);
            // 
            // contextCategoryAdd
            // 
            this.contextCategoryAdd.Enabled = false;
            this.contextCategoryAdd.Image = global::ClientCategorizer.Properties.Resources.categAdd;
            this.contextCategoryAdd.Name = "contextCategoryAdd";
            this.contextCategoryAdd.Size = new System.Drawing.Size(195, 22);
            this.contextCategoryAdd.Text = "Add Category";
            this.contextCategoryAdd.Click += new System.EventHandler(this.OnCategoryAdd);
            // 
            // contextCategoryEdit
            // 
            this.contextCategoryEdit.Enabled = false;
            this.contextCategoryEdit.Image = global::ClientCategorizer.Properties.Resources.categEdit;
            this.contextCategoryEdit.Name = "contextCategoryEdit";
            this.contextCategoryEdit.Size = new System.Drawing.Size(195, 22);
            this.contextCategoryEdit.Text = "Edit Category";
            this.contextCategoryEdit.Click += new System.EventHandler(this.OnCategoryEdit);
            // 
            // contextCategoryDelete
            // 
            this.contextCategoryDelete.Enabled = false;
            this.contextCategoryDelete.Image = global::ClientCategorizer.Properties.Resources.categDelete;
            this.contextCategoryDelete.Name = "contextCategoryDelete";
            this.contextCategoryDelete.Size = new System.Drawing.Size(195, 22);
            this.contextCategoryDelete.Text = "Remove Category";
            this.contextCategoryDelete.Click += new System.EventHandler(this.OnCategoryDelete);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(192, 6);
            // 
            // contextModelDocAdd
            // 
            this.contextModelDocAdd.Enabled = false;
            this.contextModelDocAdd.Image = global::ClientCategorizer.Properties.Resources.docModelAdd;
            this.contextModelDocAdd.Name = "contextModelDocAdd";
            this.contextModelDocAdd.Size = new System.Drawing.Size(195, 22);
            this.contextModelDocAdd.Text = "Add Model Document";
            this.contextModelDocAdd.Click += new System.EventHandler(this.OnModelDocAdd);
            // 
            // contextModelDocDelete
            // 
            this.contextModelDocDelete.Enabled = false;
            this.contextModelDocDelete.Image = global::ClientCategorizer.Properties.Resources.docModelDelete;
            this.contextModelDocDelete.Name = "contextModelDocDelete";
            this.contextModelDocDelete.Size = new System.Drawing.Size(195, 22);
            this.contextModelDocDelete.Text = "Remove Model Document";
            this.contextModelDocDelete.Click += new System.EventHandler(this.OnModelDocDelete);
            // 
            // openFileDialogDocs
            // 
            this.openFileDialogDocs.Multiselect = true;
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarProjectAdd,
            this.toolStripSeparator7,
            this.toolbarCategorize,
            this.toolbarReCategorize,
            this.toolStripSeparator5,
            this.toolbarCategoryAdd,
            this.toolbarCategoryEdit,
            this.toolbarCategoryDelete,
            this.toolStripSeparator6,
            this.toolbarModelDocAdd,
            this.toolbarModelDocDelete,
            this.toolStripSeparator8,
            this.toolbarResultClear,
            this.toolbarResultCopy,
            this.toolbarResultMove});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(823, 52);
            this.toolStrip.TabIndex = 3;
            this.toolStrip.Text = "toolStrip";
            // 
            // toolbarProjectAdd
            // 
            this.toolbarProjectAdd.Image = global::ClientCategorizer.Properties.Resources.dbAdd_x32;
            this.toolbarProjectAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarProjectAdd.Name = "toolbarProjectAdd";
            this.toolbarProjectAdd.Size = new System.Drawing.Size(69, 49);
            this.toolbarProjectAdd.Text = "New Project";
            this.toolbarProjectAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolbarProjectAdd.ToolTipText = "Create Project";
            this.toolbarProjectAdd.Click += new System.EventHandler(this.OnProjectAdd);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 52);
            // 
            // toolbarCategorize
            // 
            this.toolbarCategorize.Enabled = false;
            this.toolbarCategorize.Image = global::ClientCategorizer.Properties.Resources.categorize_x32;
            this.toolbarCategorize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarCategorize.Name = "toolbarCategorize";
            this.toolbarCategorize.Size = new System.Drawing.Size(63, 49);
            this.toolbarCategorize.Text = "Categorize";
            this.toolbarCategorize.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolbarCategorize.ToolTipText = "Categorize Documents";
            this.toolbarCategorize.Click += new System.EventHandler(this.OnFilesCategorize);
            // 
            // toolbarReCategorize
            // 
            this.toolbarReCategorize.Enabled = false;
            this.toolbarReCategorize.Image = global::ClientCategorizer.Properties.Resources.recategorize_x32;
            this.toolbarReCategorize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarReCategorize.Name = "toolbarReCategorize";
            this.toolbarReCategorize.Size = new System.Drawing.Size(78, 49);
            this.toolbarReCategorize.Text = "Re-categorize";
            this.toolbarReCategorize.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolbarReCategorize.ToolTipText = "Re-categorize Categorized Documents";
            this.toolbarReCategorize.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 52);
            // 
            // toolbarCategoryAdd
            // 
            this.toolbarCategoryAdd.Enabled = false;
            this.toolbarCategoryAdd.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolbarCategoryAdd.Image = global::ClientCategorizer.Properties.Resources.categAdd_x32;
            this.toolbarCategoryAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarCategoryAdd.Name = "toolbarCategoryAdd";
            this.toolbarCategoryAdd.Size = new System.Drawing.Size(78, 49);
            this.toolbarCategoryAdd.Text = "Add Category";
            this.toolbarCategoryAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolbarCategoryAdd.Click += new System.EventHandler(this.OnCategoryAdd);
            // 
            // toolbarCategoryEdit
            // 
            this.toolbarCategoryEdit.Enabled = false;
            this.toolbarCategoryEdit.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolbarCategoryEdit.Image = global::ClientCategorizer.Properties.Resources.categEdit_x32;
            this.toolbarCategoryEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarCategoryEdit.Name = "toolbarCategoryEdit";
            this.toolbarCategoryEdit.Size = new System.Drawing.Size(77, 49);
            this.toolbarCategoryEdit.Text = "Edit Category";
            this.toolbarCategoryEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolbarCategoryEdit.Click += new System.EventHandler(this.OnCategoryEdit);
            // 
            // toolbarCategoryDelete
            // 
            this.toolbarCategoryDelete.Enabled = false;
            this.toolbarCategoryDelete.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolbarCategoryDelete.Image = global::ClientCategorizer.Properties.Resources.categDelete_x32;
            this.toolbarCategoryDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarCategoryDelete.Name = "toolbarCategoryDelete";
            this.toolbarCategoryDelete.Size = new System.Drawing.Size(98, 49);
            this.toolbarCategoryDelete.Text = "Remove Category";
            this.toolbarCategoryDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolbarCategoryDelete.Click += new System.EventHandler(this.OnCategoryDelete);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 52);
            // 
            // toolbarModelDocAdd
            // 
            this.toolbarModelDocAdd.Enabled = false;
            this.toolbarModelDocAdd.Image = global::ClientCategorizer.Properties.Resources.docModelAdd_x32;
            this.toolbarModelDocAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarModelDocAdd.Name = "toolbarModelDocAdd";
            this.toolbarModelDocAdd.Size = new System.Drawing.Size(81, 49);
            this.toolbarModelDocAdd.Text = "Add Document";
            this.toolbarModelDocAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolbarModelDocAdd.ToolTipText = "Add Model Document";
            this.toolbarModelDocAdd.Click += new System.EventHandler(this.OnModelDocAdd);
            // 
            // toolbarModelDocDelete
            // 
            this.toolbarModelDocDelete.Enabled = false;
            this.toolbarModelDocDelete.Image = global::ClientCategorizer.Properties.Resources.docModelDelete_x32;
            this.toolbarModelDocDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarModelDocDelete.Name = "toolbarModelDocDelete";
            this.toolbarModelDocDelete.Size = new System.Drawing.Size(101, 49);
            this.toolbarModelDocDelete.Text = "Remove Document";
            this.toolbarModelDocDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolbarModelDocDelete.ToolTipText = "Remove Model Document";
            this.toolbarModelDocDelete.Click += new System.EventHandler(this.OnModelDocDelete);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 52);
            // 
            // toolbarResultClear
            // 
            this.toolbarResultClear.Enabled = false;
            this.toolbarResultClear.Image = global::ClientCategorizer.Properties.Resources.docDelete_x32;
            this.toolbarResultClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarResultClear.Name = "toolbarResultClear";
            this.toolbarResultClear.Size = new System.Drawing.Size(36, 49);
            this.toolbarResultClear.Text = "Clear";
            this.toolbarResultClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolbarResultClear.ToolTipText = "Clear Documents Panel";
            this.toolbarResultClear.Click += new System.EventHandler(this.OnViewResultsClear);
            // 
            // toolbarResultCopy
            // 
            this.toolbarResultCopy.Enabled = false;
            this.toolbarResultCopy.Image = global::ClientCategorizer.Properties.Resources.resultCopy_x32;
            this.toolbarResultCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarResultCopy.Name = "toolbarResultCopy";
            this.toolbarResultCopy.Size = new System.Drawing.Size(92, 49);
            this.toolbarResultCopy.Text = "Copy Documents";
            this.toolbarResultCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolbarResultCopy.ToolTipText = "Copy Categories and Categorized Documents";
            this.toolbarResultCopy.Click += new System.EventHandler(this.OnViewResultsCopy);
            // 
            // toolbarResultMove
            // 
            this.toolbarResultMove.Enabled = false;
            this.toolbarResultMove.Image = global::ClientCategorizer.Properties.Resources.resultMove_x32;
            this.toolbarResultMove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarResultMove.Name = "toolbarResultMove";
            this.toolbarResultMove.Size = new System.Drawing.Size(93, 49);
            this.toolbarResultMove.Text = "Move Documents";
            this.toolbarResultMove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolbarResultMove.ToolTipText = "Move Categories and Categorized Documents";
            this.toolbarResultMove.Click += new System.EventHandler(this.OnViewResultsMove);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "category.png");
            this.imageList.Images.SetKeyName(1, "category.png");
            this.imageList.Images.SetKeyName(2, "icon_Model document.png");
            this.imageList.Images.SetKeyName(3, "document_into.png");
            this.imageList.Images.SetKeyName(4, "icon_Document.png");
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 76);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBoxCategories);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxDocuments);
            this.splitContainer1.Size = new System.Drawing.Size(823, 499);
            this.splitContainer1.SplitterDistance = 214;
            this.splitContainer1.TabIndex = 5;
            // 
            // groupBoxCategories
            // 
            this.groupBoxCategories.Controls.Add(this.ViewCategory);
            this.groupBoxCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCategories.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCategories.Name = "groupBoxCategories";
            this.groupBoxCategories.Size = new System.Drawing.Size(214, 499);
            this.groupBoxCategories.TabIndex = 3;
            this.groupBoxCategories.TabStop = false;
            this.groupBoxCategories.Text = "Categories";
            // 
            // ViewCategory
            // 
            this.ViewCategory.AllowDrop = true;
            this.ViewCategory.ContextMenuStrip = this.contextTopViewCategory;
            this.ViewCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewCategory.HideSelection = false;
            this.ViewCategory.ImageIndex = 0;
            this.ViewCategory.Location = new System.Drawing.Point(3, 16);
            this.ViewCategory.Name = "ViewCategory";
            this.ViewCategory.SelectedImageIndex = 0;
            this.ViewCategory.ShowNodeToolTips = true;
            this.ViewCategory.Size = new System.Drawing.Size(208, 480);
            this.ViewCategory.TabIndex = 1;
            this.ViewCategory.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCategory_AfterCollapse);
            this.ViewCategory.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewCategory_MouseClick);
            this.ViewCategory.DragDrop += new System.Windows.Forms.DragEventHandler(this.DragDropViewCategory);
            this.ViewCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCategory_AfterSelect);
            this.ViewCategory.DragEnter += new System.Windows.Forms.DragEventHandler(this.DragEnterViewCategory);
            // 
            // groupBoxDocuments
            // 
            this.groupBoxDocuments.Controls.Add(this.ViewResults);
            this.groupBoxDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDocuments.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDocuments.Name = "groupBoxDocuments";
            this.groupBoxDocuments.Size = new System.Drawing.Size(605, 499);
            this.groupBoxDocuments.TabIndex = 4;
            this.groupBoxDocuments.TabStop = false;
            this.groupBoxDocuments.Text = "Documents";
            // 
            // ViewResults
            // 
            this.ViewResults.AllowDrop = true;
            this.ViewResults.AllowRowReorder = true;
            this.ViewResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderProximity});
            this.ViewResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewResults.Location = new System.Drawing.Point(3, 16);
            this.ViewResults.Name = "ViewResults";
            this.ViewResults.OwnerDraw = true;
            this.ViewResults.ShowItemToolTips = true;
            this.ViewResults.Size = new System.Drawing.Size(599, 480);
            this.ViewResults.StateImageList = this.imageList;
            this.ViewResults.TabIndex = 2;
            this.ViewResults.UseCompatibleStateImageBehavior = false;
            this.ViewResults.View = System.Windows.Forms.View.Details;
            this.ViewResults.DoubleClick += new System.EventHandler(this.listViewResults_DoubleClick);
            this.ViewResults.DragDrop += new System.Windows.Forms.DragEventHandler(this.DragDropViewResults);
            this.ViewResults.DragEnter += new System.Windows.Forms.DragEventHandler(this.DragEnterViewResults);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 225;
            // 
            // columnHeaderProximity
            // 
            this.columnHeaderProximity.Text = "Proximity";
            this.columnHeaderProximity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderProximity.Width = 57;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(823, 597);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "SolreDor";
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormAboutToClose);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.contextTopViewCategory.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBoxCategories.ResumeLayout(false);
            this.groupBoxDocuments.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripMenuItem menuTopProject;
        private System.Windows.Forms.ToolStripMenuItem menuProjectSelect;
        private System.Windows.Forms.ToolStripMenuItem menuProjectAdd;
        internal System.Windows.Forms.ToolStripStatusLabel labelProcessBar;
        private System.Windows.Forms.ContextMenuStrip contextTopViewCategory;
        private System.Windows.Forms.ToolStripMenuItem contextCategoryAdd;
        private System.Windows.Forms.ToolStripMenuItem contextCategoryEdit;
        private System.Windows.Forms.ToolStripMenuItem contextCategoryDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem contextModelDocAdd;
        private System.Windows.Forms.ToolStripMenuItem contextModelDocDelete;
        private System.Windows.Forms.OpenFileDialog openFileDialogDocs;
        private System.Windows.Forms.ToolStripMenuItem menuCategorize;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        internal System.Windows.Forms.ToolStripProgressBar progressInStatus;
        private System.ComponentModel.BackgroundWorker backgroundWorkerCategorizing;
        private System.ComponentModel.BackgroundWorker backgroundWorkerLDBLoading;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.ComponentModel.BackgroundWorker backgroundWorkerCopyOrMove;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBoxCategories;
        private TreeViewEff ViewCategory;
        private System.Windows.Forms.GroupBox groupBoxDocuments;
        private CViewResults ViewResults;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderProximity;
        private System.Windows.Forms.ToolStripMenuItem learnMoreAboutRenlatecToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel labelProject;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuProjectDelete;
        private System.Windows.Forms.ToolStripMenuItem categoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuCategoryAdd;
        private System.Windows.Forms.ToolStripMenuItem menuCategoryEdit;
        private System.Windows.Forms.ToolStripMenuItem menuCategoryDelete;
        private System.Windows.Forms.ToolStripMenuItem menuModelDocAdd;
        private System.Windows.Forms.ToolStripMenuItem menuModelDocDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripStatusLabel labelRecategorize;
        private System.Windows.Forms.ToolStripButton toolbarCategorize;
        private System.Windows.Forms.ToolStripButton toolbarReCategorize;
        private System.Windows.Forms.ToolStripButton toolbarResultClear;
        private System.Windows.Forms.ToolStripButton toolbarResultCopy;
        private System.Windows.Forms.ToolStripButton toolbarResultMove;
        private System.Windows.Forms.ToolStripButton toolbarModelDocAdd;
        private System.Windows.Forms.ToolStripButton toolbarModelDocDelete;
        private System.Windows.Forms.ToolStripButton toolbarCategoryAdd;
        private System.Windows.Forms.ToolStripButton toolbarCategoryEdit;
        private System.Windows.Forms.ToolStripButton toolbarCategoryDelete;
        private System.Windows.Forms.ToolStripButton toolbarProjectAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem menuSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    }
}
