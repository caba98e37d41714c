/*
 * Main window of a client that works through a CategorizerClient proxy to manage projects,
 * categories and model documents, to categorize files, and to copy or move categorized files into
 * one folder per category. Startup is a chain of callbacks: Shown checks the service and registers
 * a TCP remoting channel, the connect callback checks protection and starts SDK initialization,
 * and that callback wires the server events and opens a project. Server events then update the
 * category tree, the results list and a shared progress indicator. Copying runs on a
 * BackgroundWorker that stops at the first unresolved error; its completion handler asks the user
 * what to do and restarts it.
 */
using System;
using System.IO;
using System.Text;
using System.IO.MemoryMappedFiles;
using System.Diagnostics;
using System.Threading;
using System.Reflection;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;

using ServerInterface;
using Common;
using WaitControlNS;
using WizardNS.Logics;
using ClientCategorizer.LoggerNs;
using System.ServiceProcess;
using ServerCategorizer;

namespace ClientCategorizer
{
    public partial class MainForm : Form
    {
        private static readonly object _lock = new object();

        private readonly int RECONNECT_TIME = 60; // s
        /// <summary>
        /// Number of reconnect attempts that OnConnectionLost grants before it calls
        /// ServerConnectAsync; each failed connection and each timer callback counts it down.
        /// </summary>
        private readonly int RECONNECT_COUNT = 3;
        /// <summary>
        /// A single overlay instance, reused by ShowWaitControl and CloseWaitControl for every wait
        /// phase, such as connecting and loading modules.
        /// </summary>
        private readonly WaitControl _waitControl = new WaitControl();
        /// <summary>
        /// These are static, so the lock and the active flag below are shared by every MainForm
        /// instance rather than kept per window; the flag makes showing and closing the overlay
        /// idempotent.
        /// </summary>
        private static readonly object _lockForWaitControl = new object();
        private static bool _waitControlIsActive = false;

        /// <summary>
        /// The current progress indicator, or null when no background operation is on screen. It
        /// holds a CIndicateModelDoc during database writes and a CIndicateBkgrOperation during
        /// result copy. Every Indicate and progress method checks it for null first, and whichever
        /// handler ends the operation closes it and sets it back to null.
        /// </summary>
        private CIndicateBkgrOperation indicatorBkgr;
        /// <summary>
        /// Reconnect timer and the number of attempts left; attemptToReconnect is set to
        /// RECONNECT_COUNT when the connection is lost and is decremented on each retry.
        /// </summary>
        private System.Threading.Timer timerReconnect;
        private int attemptToReconnect;
        /// <summary>
        /// Proxy to the categorization service; the constructor also stores it in gl.server.
        /// </summary>
        private CategorizerClient server;
        /// <summary>
        /// Worker for copying or moving results. The constructor wires its DoWork, completion and
        /// progress handlers and turns on progress reports and cancellation.
        /// </summary>
        private BackgroundWorker threadResultCopy;
        /// <summary>
        /// Categories still to be copied. The head category and its head file form the current work
        /// item: the worker removes them as it finishes them, and the UI-thread error handlers peek
        /// at them to name the failing item and to skip it.
        /// </summary>
        private CQueueSafe<CCategoryResult> queueResultCopy;
        /// <summary>
        /// Copy-or-move flag chosen in ResultCopy. The worker reads it into a local at the start of
        /// each run, so a restart after an error uses the same value.
        /// </summary>
        private bool isMoveGlobal;
        /// <summary>
        /// Stores the user's choice for each error kind, such as skip-all or overwrite-all, across
        /// worker restarts; SetStateInitial resets it at the start of every copy run.
        /// </summary>
        private CActionResultCopy actionResultCopy;
        /// <summary>
        /// Only CloseAppWithoutSaving sets this, so that OnFormAboutToClose skips the results-loss
        /// confirmation.
        /// </summary>
        private bool isCloseSilent;

        /// <summary>
        /// The result-copy worker is wired before InitializeComponent. SetupOpenDialogFilter, the
        /// key hooks and ChangeSpaceForEnter must come after it, because they touch controls that
        /// InitializeComponent creates.
        /// </summary>
        public MainForm()
        {
            server = new CategorizerClient();
            gl.server = server;
            isCloseSilent = false;
            // FirstRun makes a failed connection fatal and sends a successful start into
            // OnProgramStart; OnConnectionLost switches this to Reconnect.
            reasonToLoad = REASON_TOLOAD.FirstRun;

            timerReconnect = null;
            attemptToReconnect = 0;

            queueResultCopy = new CQueueSafe<CCategoryResult>();
            threadResultCopy = new BackgroundWorker();
            threadResultCopy.DoWork += threadResultCopy_DoWork;
            threadResultCopy.RunWorkerCompleted += threadResultCopy_Completed;
            threadResultCopy.ProgressChanged += threadResultCopy_ProgressChanged;
            // Progress reports carry a document count, not a percentage;
            // threadResultCopy_ProgressChanged passes the value straight to the indicator.
            threadResultCopy.WorkerReportsProgress = true;
            threadResultCopy.WorkerSupportsCancellation = true;
            actionResultCopy = new CActionResultCopy();

            InitializeComponent();
            SetupOpenDialogFilter();

            // Uses the window's designer size as the smallest size the user can shrink it to.
            MinimumSize = Size;
            // F1 opens help from the form itself and, through AddEventRecourse, from child
            // controls that have the focus.
            KeyDown += control_KeyDown;
            AddEventRecourse(this, new KeyEventHandler(control_KeyDown), 0, 2);

            ChangeSpaceForEnter(toolbarProjectAdd);
            ChangeSpaceForEnter(toolbarResultCopy);
            ChangeSpaceForEnter(toolbarResultMove);
            ChangeSpaceForEnter(toolbarModelDocAdd);
            ChangeSpaceForEnter(toolbarModelDocDelete);
            ChangeSpaceForEnter(toolbarCategoryAdd);
            ChangeSpaceForEnter(toolbarCategoryEdit);
            ChangeSpaceForEnter(toolbarCategoryDelete);

            // Any change in the category tree re-evaluates whether the Re-categorize button and
            // the status-bar link are shown.
            ViewCategory.eventCategoryChange += delegate()
            {
                EnableRecategorize();
            };
        }
        /// <summary>
        /// Turns a toolbar caption into stacked lines by replacing every space with a newline; for
        /// example, "Add Category" is shown as "Add" above "Category" under the 32-pixel icon.
        /// </summary>
        private void ChangeSpaceForEnter(ToolStripItem item)
        {
            item.Text = item.Text.Replace(' ', '\n');
        }
        //
        // Mode
        //
        private enum UI_MODE
        {
            /// <summary>
            /// None means no project is open; Initial means a project was just opened; Working
            /// means idle with a project; ModelDocAdd, Categorizing and ResultCopy mean a job is
            /// running; ConnectionLost means the server is gone. SetModeUI maps each mode to a set
            /// of enabled commands.
            /// </summary>
            None,
            Initial,
            Working,
            ModelDocAdd,
            Categorizing,
            ResultCopy,
            ConnectionLost
        }

        private enum THREAD_RESULT_MODELDOC
        {
            FINISHED,
            CANCELED,
            ERROR
        }

        /// <summary>
        /// Last mode passed to SetModeUI; UpdateUIState reads it so that it leaves the busy modes
        /// alone.
        /// </summary>
        private UI_MODE modeUI;

        /// <summary>
        /// Subscribes the handler to the KeyDown event of each child control of c and recurses into
        /// their children, returning as soon as currentDepth reaches maxDepth.
        /// </summary>
        private void AddEventRecourse(
            Control c,
            KeyEventHandler handler,
            int currentDepth,
            int maxDepth)
        {
            if (currentDepth >= maxDepth)
                return;
            foreach (Control i in c.Controls)
            {
                i.KeyDown += handler;
                AddEventRecourse(i, handler, currentDepth++, maxDepth);
            }
        }

        private void SetupOpenDialogFilter()
        {
            openFileDialogDocs.Filter = GetFilterOpenDialog();
        }
        //
        // determine filter for file open dialog
        //
        private string GetFilterOpenDialog()
        {
            // Builds the OpenFileDialog filter from the comma-separated gl.ExtensionsFilter: first
            // one entry that covers every extension, then one entry for each extension. For "doc,
            // txt" the result is All files(*.doc;*.txt)|*.doc;*.txt|*.doc|*.doc|*.txt|*.txt||.
            // Each Remove drops the separator appended just before it; when there are no
            // extensions, it drops the preceding character instead.
            string[] arrayFilter = gl.ExtensionsFilter.Split(
                new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries
            );
            StringBuilder sb = new StringBuilder();
            sb.Append("All files(");
            foreach (string i in arrayFilter)
            {
                sb.Append("*." + i.Trim() + ";");
            }
            sb.Remove(sb.Length - 1, 1);
            sb.Append(")|");
            foreach (string i in arrayFilter)
            {
                sb.Append("*." + i.Trim() + ";");
            }
            sb.Remove(sb.Length - 1, 1);
            sb.Append("|");
            // Each single-extension entry repeats its pattern as both the display text and the
            // filter, for example *.doc|*.doc.
            foreach (string i in arrayFilter)
            {
                sb.Append("*." + i.Trim() + "|");
                sb.Append("*." + i.Trim() + "|");
            }
            sb.Remove(sb.Length - 1, 1);
            sb.Append("|");
            sb.Append("|");
            return sb.ToString();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs once the window is visible, so the wait overlay and message boxes have an owner. If
        /// the service is missing, the application ends before any channel is created.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            if (!server.IsServiceInstalled())
            {
                gl.MessageShow(
                    ClientCategorizer.Properties.Resources.msgServiceNotInstalled,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                Application.Exit();
                return;
            }

            // Makes relative paths resolve next to the executable, however the program was
            // started.
            Directory.SetCurrentDirectory(Application.StartupPath);
            // The remoting channel is registered here only, once per process; reconnects go
            // through ServerConnectAsync, which skips this step.
            TcpChannelCreate();

            // The handler unsubscribes itself on entry, so each connect attempt is answered by
            // exactly one subscription.
            server.eventServerStart_Completed += ServerEvent_ServerStart_Completed;
            //
            // Show wait control
            //
            ShowWaitControl("Connect to the server");
            server.ServerConnectAsync();
        }
        //
        // Events
        //
        private void EventsDisconnect()
        {
            // Counterpart of EventsConnect; OnFormClosed calls it so that server callbacks stop
            // reaching the closed window.
            server.eventDatabase_ItemAdded -=
                this.ServerEvent_Database_OnItemAdded;
            server.eventDatabase_ItemError -=
                this.ServerEvent_Database_OnItemError;
            server.eventDatabase_Completed -=
                this.ServerEvent_Database_Completed;
            server.eventCategorize_Completed -=
                this.ServerEvent_Categorize_Completed;
            server.eventCategorize_ItemCategorized -=
                this.ServerEvent_Categorize_ItemCategorized;
            server.eventCategorize_ItemError -=
                this.ServerEvent_Categorize_ItemError;
        }

        private void EventsConnect()
        {
            // Subscribed only after SDK initialization succeeds, so database and categorization
            // events reach the form only once the server can be used.
            server.eventDatabase_ItemAdded +=
                this.ServerEvent_Database_OnItemAdded;
            server.eventDatabase_ItemError +=
                this.ServerEvent_Database_OnItemError;
            server.eventDatabase_Completed +=
                this.ServerEvent_Database_Completed;
            server.eventCategorize_Completed +=
                this.ServerEvent_Categorize_Completed;
            server.eventCategorize_ItemCategorized +=
                this.ServerEvent_Categorize_ItemCategorized;
            server.eventCategorize_ItemError +=
                this.ServerEvent_Categorize_ItemError;
        }
        //
        // File menu
        //
        private bool IsProjectExist(string nameProject)
        {
            // Passed to the wizards as their check for an existing project name.
            return server.IsProjectExist(nameProject);
        }
        //
        // Select submenu
        //
        private void HideIndicator_RestoreUI()
        {
            // Closes the indicator, returns to Working mode and re-checks whether
            // re-categorization should be offered; used when a database job ends or fails.
            if (indicatorBkgr != null)
            {
                indicatorBkgr.Close();
                indicatorBkgr = null;
            }

            RestoreUI();
            EnableRecategorize();
        }

        private bool threadDatabase_CancelOperation()
        {
            // Cancel callback handed to the model-document indicator. Any exception from the
            // server call is swallowed and reported as false, meaning not cancelled.
            bool res = false;
            try
            {
                res = server.threadDatabase_CancelOperation();
            }
            catch (Exception)
            {
            }
            return res;
        }

        private bool threadModelDocs_Background()
        {
            // Callback the indicator invokes to move itself from the dialog into the status bar;
            // it returns true every time.
            indicatorBkgr.SetMode(MODE_INDICATE.statusBar);
            return true;
        }

        /// <summary>
        /// A single added category only extends an indicator that already shows model-document
        /// work, by one item. When no such indicator exists, the write runs without one.
        /// </summary>
        private void IndicateOperation(CategoryInfo category)
        {
            CIndicateModelDoc indicatorModelDoc = indicatorBkgr as CIndicateModelDoc;
            if (indicatorModelDoc != null)
            {
                indicatorBkgr.OnNewDocumentInQueue(1); // +1 category
            }
        }

        private void IndicateOperation(List<CategoryInfo> colCategory, bool isThreadBusy)
        {
            // Counts each category plus each of its model documents, which matches how
            // IndicateEvent advances. For example, two categories holding 3 and 4 model documents
            // give 2 + 3 + 4 = 9 steps.
            int countItems = colCategory.Count;
            if (countItems <= 0)
            {
                // An empty list returns without showing anything.
                gl.Assert(false);
                return;
            }
            colCategory.ForEach(category => countItems += category.CountModelDoc);
            CIndicateModelDoc indicatorModelDoc = indicatorBkgr as CIndicateModelDoc;
            // If there is no model-document indicator, a new one is created in dialog mode and
            // labelled with the first category, replacing whatever else the field held. If one is
            // already running, the new items are added to its queue.
            if (indicatorModelDoc == null)
            {
                string nameFirst = colCategory.First().name;
                indicatorBkgr = new CIndicateModelDoc(
                    this,
                    countItems,
                    threadDatabase_CancelOperation,
                    threadModelDocs_Background,
                    nameFirst);
                indicatorBkgr.SetMode(MODE_INDICATE.dialog);
                return;
            }
            indicatorBkgr.OnNewDocumentInQueue(countItems);
        }

        private void IndicateOperation(List<ModelDocInfo> colModelDoc, bool isThreadBusy)
        {
            // Works like the category overload, but with one step per model document, labelled
            // with the first file's name.
            int count = colModelDoc.Count;
            if (count <= 0)
            {
                gl.Assert(false);
                return;
            }
            CIndicateModelDoc indicatorModelDoc = indicatorBkgr as CIndicateModelDoc;
            if (indicatorModelDoc == null)
            {
                string nameFirst = Path.GetFileName(colModelDoc.First().path);
                indicatorBkgr = new CIndicateModelDoc(
                    this,
                    count,
                    threadDatabase_CancelOperation,
                    threadModelDocs_Background,
                    nameFirst);
                indicatorBkgr.SetMode(MODE_INDICATE.dialog);
                return;
            }
            indicatorBkgr.OnNewDocumentInQueue(count);
        }

        private void IndicateEvent(EventArgs_Database_ItemAdded args)
        {
            // Item-added events move the indicator to the next item's name, or finish it when the
            // server reports no further item. They are ignored when there is no indicator.
            if (indicatorBkgr == null)
            {
                return;
            }
            if (!args.isNextItem)
            {
                indicatorBkgr.IndicateFinish();
                return;
            }
            indicatorBkgr.NextDocument(args.nameNextItem);
        }

        private void IndicateEvent(EventArgs_Database_Completed args)
        {
            if (indicatorBkgr == null)
            {
                return;
            }
            if (!args.isNextItem)
            {
                indicatorBkgr.IndicateFinish();
                return;
            }
            // When the failed item was a category, the indicator moves past the category and its
            // model documents together, by 1 + CountModelDoc; a failed category with 4 model
            // documents moves it 5 steps.
            CategoryInfo category = args.itemError as CategoryInfo;
            if (category == null)
            {
                indicatorBkgr.NextDocument(args.nameNextItem);
                return;
            }
            indicatorBkgr.NextDocument(args.nameNextItem, 1 + category.CountModelDoc);
        }

        private void OnProjectSetActive(object sender, EventArgs e)
        {
            // The menu items built in OnMenuProject_Open carry their IProject in Tag; if either
            // the item or the tag is missing, nothing happens.
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                gl.Assert(false);
                return;
            }
            IProject project = menuItem.Tag as IProject;
            if (project == null)
            {
                gl.Assert(false);
                return;
            }
            // The confirmation appears only while the user has not opted out and the results panel
            // holds documents. Ticking the checkbox clears the setting, which is saved when the
            // form closes.
            if (ClientCategorizer.Properties.Settings.Default.isDlg_ProjectSelect
                && ViewResults.isDocuments
            )
            {
                using (DlgMessageWithCheckbox dlg = new DlgMessageWithCheckbox(
                    "Current categorization results will be lost.\nDo you want to proceed?",
                    ClientCategorizer.Properties.Resources.msgCheckBox)
                )
                {
                    dlg.Title = "Select Project";
                    dlg.Buttons = MessageBoxButtons.YesNo;
                    if (dlg.ShowDialog() != DialogResult.Yes)
                    {
                        return;
                    }
                    if (dlg.isChecked)
                    {
                        ClientCategorizer.Properties.Settings.Default.isDlg_ProjectSelect = false;
                    }
                }
            }
            ProjectOpen(project);
        }

        private void OnProjectDelete(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                gl.Assert(false);
                return;
            }
            IProject project = menuItem.Tag as IProject;
            if (project == null)
            {
                gl.Assert(false);
                return;
            }
            // The first question confirms the deletion itself. The second, optional one warns
            // about losing results and applies only when the project being deleted is the active
            // one.
            string queryText = string.Format(
                ClientCategorizer.Properties.Resources.tmplProjectDelete,
                project.name
            );
            DialogResult res = MessageBox.Show(queryText,
                "Delete Project", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res != DialogResult.Yes)
            {
                return;
            }
            if (ClientCategorizer.Properties.Settings.Default.isDlg_DeleteProject
                && server.IsProjectActive(project)
                && ViewResults.isDocuments
            )
            {
                using (DlgMessageWithCheckbox dlg = new DlgMessageWithCheckbox(
                    "Current categorization results will be lost.\nDo you want to proceed?",
                    ClientCategorizer.Properties.Resources.msgCheckBox)
                )
                {
                    dlg.Title = "Delete Project";
                    dlg.Buttons = MessageBoxButtons.YesNo;
                    res = dlg.ShowDialog();
                    if (res != DialogResult.Yes)
                    {
                        return;
                    }
                    if (dlg.isChecked)
                    {
                        ClientCategorizer.Properties.Settings.Default.isDlg_DeleteProject = false;
                    }
                }
            }
            // The active project is closed and the UI reset to None before the delete, so the
            // delete call is never made for the open project.
            if (server.IsProjectActive(project))
            {
                server.ProjectActiveClose();
                SetModeUI(UI_MODE.None);
            }
            server.ProjectDelete(project);
        }

        int ProjectSortFunction(IProject pr1, IProject pr2)
        {
            // Orders projects by name with string.CompareTo, which compares by the current
            // culture.
            return pr1.name.CompareTo(pr2.name);
        }

        private void OnMenuProject_Open(object sender, EventArgs e)
        {
            // Both submenus are rebuilt from the server's project list every time the Project menu
            // opens.
            menuProjectSelect.DropDownItems.Clear();
            menuProjectDelete.DropDownItems.Clear();
            // While project commands are locked by EnableUI_Project(false), the submenus stay
            // empty; Select and Delete are enabled and disabled together.
            if (!menuProjectSelect.Enabled)
            {
                gl.Assert(!menuProjectDelete.Enabled);
                return;
            }
            List<IProject> colProject;
            colProject = server.ReadColProject();

            colProject.Sort(ProjectSortFunction);
            bool isProject;
            ToolStripMenuItem menu;
            ToolStripMenuItem menu2;

            foreach (IProject project in colProject)
            {
                isProject = server.IsProjectActive(project);

                menu = new ToolStripMenuItem(project.name);
                menu.Tag = project;
                menuProjectSelect.DropDownItems.Add(menu);
                // The active project is ticked and gets no Click handler in Select, so it cannot
                // be reopened; in Delete it is ticked but can still be clicked.
                if (isProject)
                {
                    menu.Checked = true;
                }
                else
                {
                    menu.Click += OnProjectSetActive;
                }

                menu2 = new ToolStripMenuItem(project.name);
                menu2.Tag = project;
                menuProjectDelete.DropDownItems.Add(menu2);
                menu2.Click += OnProjectDelete;
                if (isProject)
                {
                    menu2.Checked = true;
                }
            }
        }
        //
        // Category menu
        //
        private bool IsValidNameCategory(string name, int idCategory)
        {
            // Name check used by the category dialog. It compares case-insensitively against every
            // category except the one with idCategory, so an edited category may keep its own
            // name; "Legal" clashes with an existing "legal". On a clash it reports through
            // gl.MessageShow and returns false.
            List<CCategory> categories;
            categories = server.ReadColCategoryClient();

            foreach (CCategory i in categories)
            {
                if (i.ident != idCategory && string.Compare(name, i.name, true) == 0)
                {
                    gl.MessageShow(
                        ClientCategorizer.Properties.Resources.msgCategoryNameDuplicate,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning
                    );
                    return false;
                }
            }
            return true;
        }

        private void OnCategoryAdd(object sender, EventArgs e)
        {
            // The category-count limit is checked on the client before the dialog opens.
            if (server.CountCategory >= gl.MAX_CATEGORY_COUNT)
            {
                string text = string.Format(
                    ClientCategorizer.Properties.Resources.tmplRestriction_CountCategory,
                    gl.MAX_CATEGORY_COUNT
                );
                gl.MessageShow(text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            InputForms.CategoryInputForm dlg = new InputForms.CategoryInputForm(
                 IsValidNameCategory);
            dlg.Text = "Add Category";
            using (dlg)
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                CategoryInfo cat = new CategoryInfo(dlg.NameCateg, dlg.Description, "");
                // The category is written through the server; the tree and the results columns are
                // updated later by ServerEvent_Database_OnItemAdded, not here.
                server.CategoryWrite(cat);
                IndicateOperation(cat);
            }
        }

        private void OnCategoryEdit(object sender, EventArgs e)
        {
            CCategory category;
            // Returns early when the selection is not a category.
            if (!ViewCategory.GetCategorySelected(out category))
            {
                return;
            }
            try
            {
                //
                // Create dialog
                //
                InputForms.CategoryInputForm dlg = new InputForms.CategoryInputForm(
                     IsValidNameCategory)
                {
                    Text = "Edit Category",
                    NameCateg = category.name,
                    Description = category.description,
                    IdCategory = category.ident,
                };
                //
                // Call dialog
                //
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    dlg.Dispose();
                    return;
                }
                //
                // Write new parameters to DB
                //
                category.name = dlg.NameCateg;
                category.description = dlg.Description;
                // The server update comes first, then the results column header and the tree node.
                // If the server call throws, the catch logs it and neither view is renamed.
                server.UpdateCategory(category);
                //
                // Update view results
                //
                ViewResults.RenameHeader(category.ident, category.name);
                //
                // Update view categories
                //
                category.name = dlg.NameCateg;
                category.description = dlg.Description;
                dlg.Dispose();
                ViewCategory.UpdateCategorySelected(category);
            }
            catch (Exception ex)
            {
                // Failures are only logged; UpdateUIState still runs afterwards.
                Logs.AddErrorLog("OnCategoryEdit: " + ex);
            }
            UpdateUIState();
        }

        private void OnCategoryDelete(object sender, EventArgs e)
        {
            CCategory category;
            if (!ViewCategory.GetCategorySelected(out category))
            {
                return;
            }
            string queryText = string.Format(
                ClientCategorizer.Properties.Resources.tmplCategoryDelete,
                category.name
            );
            // The default button is No (Button2), so pressing Enter keeps the category.
            DialogResult result = MessageBox.Show(queryText,
                "Remove Category",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2
            );
            if (result != DialogResult.Yes)
            {
                return;
            }
            bool res;
            res = server.DeleteCategory(category);
            if (!res)
            {
                gl.MessageShow(
                    ClientCategorizer.Properties.Resources.msgError_CategoryDelete,
                    MessageBoxButtons.OK, MessageBoxIcon.Error
                );
                return;
            }
            // After a successful server delete, the category's results group and tree node are
            // removed locally instead of reloading everything.
            ViewResults.GroupDelete(category.ident);
            ViewCategory.DeleteSelectedNode();

            // Results assigned to the deleted category no longer match a category, so
            // re-categorization is offered.
            if (category.CountDocuments > 0)
            {
                EnableRecategorize(); // documents are invalid
            }
            UpdateUIState();
        }

        private void OnModelDocDelete(object sender, EventArgs e)
        {
            IModelDoc modelDoc;
            if (!ViewCategory.GetModelDocSelected(out modelDoc))
            {
                return;
            }
            string queryText = string.Format(
                ClientCategorizer.Properties.Resources.tmplDocModelDelete,
                modelDoc.name
            );
            DialogResult result = MessageBox.Show(queryText,
                "Remove Model Document",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2
            );
            if (result != DialogResult.Yes)
            {
                return;
            }
            bool res;
            res = server.DeleteModelDoc(modelDoc);
            if (!res)
            {
                gl.MessageShow(
                    ClientCategorizer.Properties.Resources.msgError_ModelDocDelete,
                    MessageBoxButtons.OK, MessageBoxIcon.Error
                );
                return;
            }
            // Re-categorization is offered after any removal; EnableRecategorize still requires
            // results and at least one remaining model document.
            ViewCategory.DeleteSelectedNode();
            EnableRecategorize();
            UpdateUIState();
        }

        private void treeViewCategory_MouseClick(object sender, MouseEventArgs e)
        {
            // A right-click selects the node under the cursor before the context menu opens, so
            // the menu commands act on that node; clicking empty space clears the selection.
            if (e.Button == MouseButtons.Right)
            {
                // Get the node underneath the mouse cursor
                ViewCategory.SelectedNode = ViewCategory.GetNodeAt(e.X, e.Y);
            }
        }

        private void treeViewCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Skipped while disconnected, because UpdateUIState queries the server.
            if (!server.IsConnected)
                return;
            UpdateUIState();
        }

        private void treeViewCategory_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Top-level nodes show state image 1 when expanded and 0 when collapsed; every root is
            // refreshed, not just the one that collapsed.
            foreach (TreeNode node in ViewCategory.Nodes)
            {
                node.StateImageIndex = node.IsExpanded ? 1 : 0;
            }
        }
        //
        // Result menu
        //
        private void OnViewResultsClear(object sender, EventArgs e)
        {
            if (ClientCategorizer.Properties.Settings.Default.isDlg_ResultsClear)
            {
                using (DlgMessageWithCheckbox dlg = new DlgMessageWithCheckbox(
                    "Current categorization results will be lost.\nDo you want to proceed?",
                    ClientCategorizer.Properties.Resources.msgCheckBox)
                )
                {
                    dlg.Title = "Clear Documents Panel";
                    dlg.Buttons = MessageBoxButtons.YesNo;
                    if (dlg.ShowDialog() != DialogResult.Yes)
                    {
                        return;
                    }
                    if (dlg.isChecked)
                    {
                        ClientCategorizer.Properties.Settings.Default.isDlg_ResultsClear = false;
                    }
                }
            }
            // Empties the results panel and hides the result commands and the re-categorize
            // commands.
            ViewResults.SetInitialState();
            EnableUI_ResultButtons(false);
            EnableRecategorize(false);
        }

        private void listViewResults_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem item in ViewResults.SelectedItems)
                {
                    // Each result item keeps the document's full path in its tooltip. Existing
                    // files are opened through the shell with their associated program, one
                    // process per selected item; an error is logged and the remaining items are
                    // not opened.
                    string path = item.ToolTipText;
                    if (File.Exists(path))
                    {
                        Process process = new Process
                        {
                            StartInfo = { FileName = path, UseShellExecute = true }
                        };
                        process.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(string.Format("Error on opening document, message: '{0}'", ex.Message));
            }
        }

        //
        // Init & finitialize client-server code
        //
        private static string LogPrefix
        {
            get
            {
                return "MainForm";
            }
        }

        private void TcpChannelCreate()
        {
            // Port 0 lets the system pick a free port for the client's listening side, and
            // rejectRemoteRequests accepts calls from the local machine only. TypeFilterLevel.Full
            // allows delegates and object references to be deserialized, which .NET Remoting
            // requires for server-to-client event callbacks.
            BinaryClientFormatterSinkProvider provClient = new BinaryClientFormatterSinkProvider();
            BinaryServerFormatterSinkProvider provServer = new BinaryServerFormatterSinkProvider();
            provServer.TypeFilterLevel = TypeFilterLevel.Full; //!!!

            IDictionary prop = new Hashtable();
            prop["port"] = 0;
            prop["rejectRemoteRequests"] = true;
            prop["typeFilterLevel"] = TypeFilterLevel.Full;

            TcpChannel chan = new TcpChannel(
                prop, provClient, provServer);
            ChannelServices.RegisterChannel(chan);
        }

        private void ServerEvent_ServerStart_Completed(EventArgs_ServerStart args)
        {
            // Unsubscribes first, so that the next connect attempt's subscription is the only one.
            server.eventServerStart_Completed -= ServerEvent_ServerStart_Completed;
            //
            // Hide Wait
            //
            CloseWaitControl();

            // On the first run a failed connection is fatal. During a reconnect the user may
            // retry, which uses up one attempt and starts another connect.
            if (args.Error != null)
            {
                if (reasonToLoad == REASON_TOLOAD.FirstRun)
                {
                    gl.MessageShow(
                       args.Error.Message, MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
                    Application.Exit();
                    return;
                }
                CDlgConnectionLost dlg = new CDlgConnectionLost();
                DialogResult res = dlg.ShowDialog();
                if (res == DialogResult.Cancel)
                {
                    return;
                }
                attemptToReconnect--;
                ServerConnectAsync();
                return;
            }
            //
            // Check Protection
            //
            ProtectionInfo protInfo;
            // Protection steps: if the call throws, the application exits; a null result stops
            // startup without initialization; a refusal exits; an unregistered copy gets the
            // Register menu item.
            try
            {
                protInfo = server.GetProtectionInfo();
            }
            catch (Exception)
            {
                gl.MessageShow(
                    ClientCategorizer.Properties.Resources.msgError_Protection
                );
                Application.Exit();
                return;
            }
            if (protInfo == null)
            {
                return;
            }
            if (!Protection.IsAppMayRun(protInfo))
            {
                Application.Exit();
                return;
            }
            if (!Protection.isRegistered)
            {
                MenuEnterKeyAdd();
            }
            // 
            // Show wait
            //
            ShowWaitControl("Loading modules");
            //
            // InitializeSDK ...
            //
            server.eventInitialize_Completed += threadInitializeSDK_Completed;
            // Initialization runs on the server; threadInitializeSDK_Completed continues startup
            // when it ends.
            server.InitialyseSdkAsync();
        }

        private void ServerEvent_Database_Completed(EventArgs_Database_Completed args)
        {
            // Any exception from the database job closes the indicator and restores the UI before
            // the message is shown.
            if (args.Error != null)
            {
                HideIndicator_RestoreUI();
                gl.MessageShow(
                    ClientCategorizer.Properties.Resources.msgError_DatabaseUnknown
                );
                return;
            }

            // ERRITEM means one item failed. The message names the model document's file or the
            // category, and it asks whether to go on only when more items remain.
            if ((THREAD_RESULT_DATABASE)args.Result == THREAD_RESULT_DATABASE.ERRITEM)
            {
                string queryText;
                ModelDocInfo modelDoc = args.itemError as ModelDocInfo;
                if (modelDoc != null)
                {
                    string fileName = Path.GetFileName(modelDoc.path);
                    queryText = string.Format(
                        "The application can't add the following document to the category\n{0}",
                        fileName
                    );
                }
                else
                {
                    CategoryInfo category = args.itemError as CategoryInfo;
                    if (category == null)
                    {
                        // An error item of neither type returns here without closing the indicator
                        // or restoring the UI.
                        return;
                    }
                    queryText = string.Format(
                        "The application can't add the '{0}' category.", category.name
                    );
                }
                if (!args.isNextItem)
                {
                    gl.MessageShow(
                        queryText, MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
                }
                else
                {
                    if (modelDoc != null)
                    {
                        queryText = string.Format(
                            "{0}\nDo you want to proceed adding the rest of documents?",
                            queryText
                        );
                    }
                    else
                    {
                        queryText = string.Format(
                            "{0}\nDo you want to proceed?", queryText
                        );
                    }

                    DialogResult res = gl.MessageShow(
                        queryText, MessageBoxButtons.YesNo, MessageBoxIcon.Question
                    );
                    // Yes resumes the server job and moves the indicator on; the UI stays in its
                    // busy mode because more items will follow.
                    if (res == DialogResult.Yes)
                    {
                        server.threadDatabase_Continue();
                        IndicateEvent(args); // next doc
                        return;
                    }
                }
            }
            // finish
            IndicateEvent(args);
            HideIndicator_RestoreUI();
        }

        private void ServerEvent_Database_OnItemAdded(EventArgs_Database_ItemAdded args)
        {
            IndicateEvent(args);

            // Categories go into the tree and also get a group in the results view; model
            // documents go into the tree only.
            CCategory category = args.itemAdded as CCategory;
            if (category != null)
            {
                ViewCategory.CategoryAdd(category);
                ViewResults.GroupAdd(category.ident, category.name);
            }
            else
            {
                IModelDoc modelDoc = args.itemAdded as IModelDoc;
                if (modelDoc != null)
                {
                    ViewCategory.ModelDocAdd(modelDoc);
                }
            }
        }

        private void ServerEvent_Database_OnItemError(object item)
        {
        }

        private void ShowWaitControl(string message)
        {
            // Shows the overlay and disables the menus, toolbar, context menu and panels until
            // CloseWaitControl runs. A second call while the overlay is active is ignored, so its
            // message is not replaced.
            lock (_lockForWaitControl)
            {
                if (_waitControlIsActive)
                    return;
                _waitControl.Message = message;
                _waitControl.AddToForm(this);
                _waitControlIsActive = true;
                EnableUI_WaitControl(false);
            }
        }

        private void CloseWaitControl()
        {
            lock (_lockForWaitControl)
            {
                if (!_waitControlIsActive)
                    return;
                _waitControl.RemoveFromForm();
                _waitControlIsActive = false;
                EnableUI_WaitControl(true);
            }
        }

        private void ModelDocAdd(IEnumerable<ModelDocInfo> coll)
        {
            // The sequence may be a LINQ query, so counting it and then copying it into a list
            // enumerates it twice and creates its ModelDocInfo objects on each pass.
            int count = coll.Count();
            if (count <= 0)
            {
                gl.Assert(false);
                return;
            }
            List<ModelDocInfo> colMD = new List<ModelDocInfo>();
            foreach (ModelDocInfo modelDoc in coll)
            {
                colMD.Add(modelDoc);
            }

            bool isThreadBusy;
            // If the server's database thread is already busy, the new documents join its queue
            // and the UI mode does not change; otherwise the form enters ModelDocAdd mode.
            server.ModelDocWrite(colMD, out isThreadBusy);
            if (!isThreadBusy)
            {
                SetModeUI(UI_MODE.ModelDocAdd);
            }
            IndicateOperation(colMD, isThreadBusy);
        }

        private void OnModelDocAdd(object sender, EventArgs e)
        {
            CCategory category;
            // Takes the target category from the tree selection; nothing happens without one.
            if (!ViewCategory.GetCategorySelectedPlus(out category))
            {
                return;
            }
            DlgFileOpen dlg = new DlgFileOpen("", "", GetFilterOpenDialog());
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // model doc add
            int idCategory = category.ident;
            // Every chosen path becomes a model document of that category.
            ModelDocAdd(
                from path in dlg.FileNames
                    select new ModelDocInfo(path, idCategory)
            );
        }
        //
        // Result menu
        //
        private void OnViewResultsCopy(object sender, EventArgs e)
        {
            ResultCopy(false);
        }

        private void OnViewResultsMove(object sender, EventArgs e)
        {
            ResultCopy(true);
        }

        private void ResultCopy(bool isMove)
        {
            // The folder is chosen first; the copy starts only if the results contain at least one
            // category.
            folderBrowserDialog.Description = isMove ?
                ClientCategorizer.Properties.Resources.msgChooseFolder_Move :
                ClientCategorizer.Properties.Resources.msgChooseFolder_Copy;
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            List<CCategoryResult> colCategory = ViewResults.GetColCategory();
            int count = colCategory.Count();
            if (count <= 0)
            {
                gl.Assert(false);
                return;
            }
            // Documents are counted across all categories to size the indicator; categories with 3
            // and 5 files give 8 steps.
            int countDocuments = 0;
            foreach (CCategoryResult category in colCategory)
            {
                queueResultCopy.Enqueue(category);
                countDocuments += category.CountFiles;
            }
            // The first file of the first category labels the indicator before the worker reports
            // any progress.
            CCategoryResult categoryPeek = queueResultCopy.Peek();
            CFileGeneral file = categoryPeek.PeekFile();
            string nameFirst = file.Name;

            // The flag and the stored choices are set before RunWorkerAsync, so the worker sees
            // them from its first read.
            isMoveGlobal = isMove;
            actionResultCopy.SetStateInitial();
            SetModeUI(UI_MODE.ResultCopy);
            threadResultCopy.RunWorkerAsync();
            // The indicator is created right after the worker starts; ProgressResultCopyChanged
            // ignores reports that arrive while it is still null.
            indicatorBkgr = new CIndicateBkgrOperation(
                this,
                countDocuments,
                threadResultCopy_CancelOperation,
                threadModelDocs_Background,
                nameFirst);
            indicatorBkgr.SetMode(MODE_INDICATE.dialog);
        }

        private bool threadResultCopy_CancelOperation()
        {
            // Cancel callback for the indicator: it requests cancellation, which the worker checks
            // between files. If the worker has already stopped, the queue is cleared and false is
            // returned.
            if (!threadResultCopy.IsBusy)
            {
                gl.Assert(false);
                queueResultCopy.Clear();
                return false;
            }
            threadResultCopy.CancelAsync();
            return true;
        }

        private void threadResultCopy_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread and takes categories from the head of the queue. If a
            // category's folder cannot be created, the run either stops with that error or, when
            // the user chose skip-all for it, drops the category. Otherwise the files are copied;
            // any result other than FINISHED ends the run with its state and exception, leaving
            // the failing item at the head for the completion handler.
            CCategoryResult category;
            BackgroundWorker bw;
            string dirSelected;
            THREAD_RESULT_COPY resThread;
            bool isMoveLocal = isMoveGlobal;

            bw = sender as BackgroundWorker;
            // SelectedPath is read from the dialog here, on the worker thread.
            dirSelected = folderBrowserDialog.SelectedPath;
            while (queueResultCopy.Count > 0)
            {
                category = queueResultCopy.Peek();
                resThread = THREAD_RESULT_COPY.ERR_GENERAL;
                string destDir;
                destDir = Path.Combine(dirSelected, category.Name);
                if (!thread_DirectoryCreate(destDir, ref resThread))
                {
                    if (actionResultCopy[resThread] != ACTION_RESULT_COPY.AR_KEIN)
                    {
                        e.Result = new Result_ResultCopy
                        {
                            stateThread = resThread
                        };
                        return;
                    }
                }
                else
                {
                    System.Exception exTemp;
                    resThread = threadResultCopy_CategoryCopy(category, destDir, isMoveLocal, bw, out exTemp);
                    if (resThread != THREAD_RESULT_COPY.FINISHED)
                    {
                        e.Result = new Result_ResultCopy
                        {
                            stateThread = resThread,
                            error = exTemp
                        };
                        return;
                    }
                }
                // Progress is reported per category. After a full copy CountFiles is 0, so 1 is
                // reported for the last file, the earlier files having been reported one by one in
                // threadResultCopy_CategoryCopy; a skipped folder reports all its files at once. A
                // category of 3 copied files reports 1, 1 and then 1.
                queueResultCopy.Dequeue();
                if (category.CountFiles > 0) 
                {
                    bw.ReportProgress(category.CountFiles);
                }
                else
                {
                    bw.ReportProgress(1);
                }
            }
            e.Result = new Result_ResultCopy
            {
                stateThread = THREAD_RESULT_COPY.FINISHED
            };
        }

        private THREAD_RESULT_COPY threadResultCopy_CategoryCopy(
            CCategoryResult category, string destDir, bool isMove, BackgroundWorker bw, out System.Exception exReturn)
        {
            // Copies files from the head of the category's queue one at a time and maps each
            // exception to a result code. An error stops the category unless the user chose
            // skip-all for that code, in which case the file counts as done. Cancellation is
            // checked only between files, before the current file is removed from the queue.
            exReturn = null;
            CFileGeneral file;
            while ((file = category.PeekFile()) != null)
            {
                THREAD_RESULT_COPY resThread;
                System.Exception exOut = null;
                try
                {
                    resThread = threadResultCopy_FileCopy(file, destDir, isMove);
                }
                catch (System.IO.PathTooLongException ex)
                {                    
                    exOut = ex;
                    resThread = THREAD_RESULT_COPY.ERR_PATH_TOOLONG;
                }
                catch (System.IO.IOException ex)
                {
                    exOut = ex;
                    resThread = THREAD_RESULT_COPY.ERR_IO;
                }
                catch (System.UnauthorizedAccessException ex)
                {
                    exOut = ex;
                    resThread = THREAD_RESULT_COPY.ERR_UNAUTHORIZED_ACCESS;
                }
                catch (System.Exception ex)
                {
                    exOut = ex;
                    resThread = THREAD_RESULT_COPY.ERR_GENERAL;
                }
                if (resThread != THREAD_RESULT_COPY.FINISHED &&
                    actionResultCopy[resThread] != ACTION_RESULT_COPY.AR_KEIN)
                {
                    exReturn = exOut;
                    return resThread;
                }
                if (bw.CancellationPending)
                {
                    return THREAD_RESULT_COPY.CANCELED;
                }
                category.DequeueFile();
                if (category.CountFiles > 0)
                {
                    bw.ReportProgress(1);
                }
            }
            return THREAD_RESULT_COPY.FINISHED;
        }

        private void threadResultCopy_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressResultCopyChanged(e.ProgressPercentage);
        }

        /// <summary>
        /// Runs on the UI thread and receives a document count. It labels the indicator with the
        /// next file at the head of the queue, or finishes the indicator when the queue is empty.
        /// </summary>
        private void ProgressResultCopyChanged(int countDocuments)
        {
            if (indicatorBkgr == null)
            {
                return;
            }
            if (queueResultCopy.Count <= 0)
            {
                indicatorBkgr.IndicateFinish();
                return;
            }
            CCategoryResult categoryPeek = queueResultCopy.Peek();
            CFileGeneral file = categoryPeek.PeekFile();
            if (file == null)
            {
                gl.Assert(false);
                return;
            }
            indicatorBkgr.NextDocument(file.Name, countDocuments);
        }

        /// <summary>
        /// Creates the category folder; Directory.CreateDirectory also succeeds when the folder
        /// already exists. Each kind of failure becomes an ERRDIR code for the caller.
        /// </summary>
        private bool thread_DirectoryCreate(string destDir, ref THREAD_RESULT_COPY typeError)
        {
            try
            {
                Directory.CreateDirectory(destDir);
            }
            catch (System.IO.PathTooLongException)
            {
                typeError = THREAD_RESULT_COPY.ERRDIR_PATH_TOOLONG;
                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                typeError = THREAD_RESULT_COPY.ERRDIR_UNAUTHORIZED_ACCESS;
                return false;
            }
            catch (System.Exception)
            {
                typeError = THREAD_RESULT_COPY.ERRDIR_GENERAL;
                return false;
            }
            return true;
        }

        private THREAD_RESULT_COPY threadResultCopy_FileCopy(CFileGeneral file, string destDir, bool isMove)
        {
            bool isexist;
            // An existing destination file is handled by the stored ERR_FILE_EXIST choice. AR_ALL
            // overwrites every clash and AR_KEIN skips every clash. AR_YES and AR_NO apply once
            // and reset the choice to AR_NONE, so the next clash asks again. AR_NONE stops the
            // worker with ERR_FILE_EXIST so that the UI can ask.
            string destPath = Path.Combine(destDir, file.Name);
            isexist = File.Exists(destPath);
            if (isexist)
            {
                ACTION_RESULT_COPY res = actionResultCopy[THREAD_RESULT_COPY.ERR_FILE_EXIST];
                switch (res)
                {
                    case ACTION_RESULT_COPY.AR_ALL:
                        break;
                    case ACTION_RESULT_COPY.AR_KEIN:
                        return THREAD_RESULT_COPY.FINISHED;
                    case ACTION_RESULT_COPY.AR_NO:
                        actionResultCopy[THREAD_RESULT_COPY.ERR_FILE_EXIST] = ACTION_RESULT_COPY.AR_NONE;
                        return THREAD_RESULT_COPY.FINISHED;
                    case ACTION_RESULT_COPY.AR_YES:
                        actionResultCopy[THREAD_RESULT_COPY.ERR_FILE_EXIST] = ACTION_RESULT_COPY.AR_NONE;
                        break;
                    default:
                        gl.Assert(res == ACTION_RESULT_COPY.AR_NONE);
                        return THREAD_RESULT_COPY.ERR_FILE_EXIST;
                }
            }
            // Copies with overwrite and, for a move, then deletes the source; if the copy throws,
            // the source is kept.
            File.Copy(file.Path, destPath, true);
            if (isMove)
            {
                File.Delete(file.Path);
            }
            return THREAD_RESULT_COPY.FINISHED;
        }

        private void OnResultCopyCompleted()
        {
            // Common exit for every copy outcome: drops the pending work, closes the indicator and
            // returns to Working mode.
            queueResultCopy.Clear();
            if (indicatorBkgr != null)
            {
                indicatorBkgr.Close();
                indicatorBkgr = null;
            }
            RestoreUI();
        }

        private void threadResultCopy_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception that escapes DoWork ends the whole run.
            if (e.Error != null)
            {
                gl.MessageShow(
                    ClientCategorizer.Properties.Resources.msgError_ResultCopyUnknown
                );
                OnResultCopyCompleted();
                return;
            }

            Result_ResultCopy result = e.Result as Result_ResultCopy;
            if (result == null)
            {
                // A missing result returns without any cleanup.
                return;
            }
            if (result.stateThread == THREAD_RESULT_COPY.FINISHED)
            {
                // FINISHED and CANCELED need no question; after FINISHED the queue is expected to
                // be empty.
                gl.Assert(queueResultCopy.Count == 0);
                OnResultCopyCompleted();
                return;
            }
            if (result.stateThread == THREAD_RESULT_COPY.CANCELED)
            {
                OnResultCopyCompleted();
                return;
            }
            // The failing category and file are still at the head of the queue, so the messages
            // can name them; the folder errors use only the category name.
            CCategoryResult categoryPeek = queueResultCopy.Peek();
            CFileGeneral file = categoryPeek.PeekFile();
            switch (result.stateThread)
            {
                case THREAD_RESULT_COPY.ERRDIR_PATH_TOOLONG:
                    {
                        string text = string.Format(
                            ClientCategorizer.Properties.Resources.errtResultCopyDir_TooLong,
                            categoryPeek.Name
                        );
                        if (!ResultCopyDirErrorProcess(THREAD_RESULT_COPY.ERRDIR_PATH_TOOLONG, text))
                        {
                            OnResultCopyCompleted();
                            return;
                        }
                    }
                    break;
                case THREAD_RESULT_COPY.ERRDIR_UNAUTHORIZED_ACCESS:
                    {
                        string text = string.Format(
                            ClientCategorizer.Properties.Resources.errtResultCopyDir_Permition,
                            categoryPeek.Name
                        );
                        if (!ResultCopyDirErrorProcess(THREAD_RESULT_COPY.ERRDIR_UNAUTHORIZED_ACCESS, text))
                        {
                            OnResultCopyCompleted();
                            return;
                        }
                    }
                    break;
                case THREAD_RESULT_COPY.ERRDIR_GENERAL:
                    {
                        string text = string.Format(
                            ClientCategorizer.Properties.Resources.errtResultCopyDir_General,
                            categoryPeek.Name
                        );
                        if (!ResultCopyDirErrorProcess(THREAD_RESULT_COPY.ERRDIR_GENERAL, text))
                        {
                            OnResultCopyCompleted();
                            return;
                        }
                    }
                    break;

                case THREAD_RESULT_COPY.ERR_PATH_TOOLONG:
                    {
                        string text = string.Format(
                            ClientCategorizer.Properties.Resources.errtResultCopyFile_TooLong,
                            file.Name
                        );
                        if (!ResultCopyErrorProcess(THREAD_RESULT_COPY.ERR_PATH_TOOLONG, text))
                        {
                            OnResultCopyCompleted();
                            return;
                        }
                    }
                    break;
                case THREAD_RESULT_COPY.ERR_IO:
                    {
                        string text;
                        // IO and access errors use the exception's own message when the worker
                        // captured one, and fall back to the resource template otherwise.
                        if (result.error == null)
                            text = string.Format(
                                ClientCategorizer.Properties.Resources.errtResultCopyFile_IO,
                                file.Name
                            );
                        else
                            text = result.error.Message;
                        if (!ResultCopyErrorProcess(THREAD_RESULT_COPY.ERR_IO, text))
                        {
                            OnResultCopyCompleted();
                            return;
                        }
                    }
                    break;
                case THREAD_RESULT_COPY.ERR_UNAUTHORIZED_ACCESS:
                    {
                        string text;
                        if (result.error == null)
                            text = string.Format(
                                ClientCategorizer.Properties.Resources.errtResultCopyFile_Permition,
                                file.Name
                            );
                        else
                            text = result.error.Message;
                        if (!ResultCopyErrorProcess(THREAD_RESULT_COPY.ERR_UNAUTHORIZED_ACCESS, text))
                        {
                            OnResultCopyCompleted();
                            return;
                        }
                    }
                    break;
                case THREAD_RESULT_COPY.ERR_GENERAL:
                    {
                        string text = string.Format(
                            ClientCategorizer.Properties.Resources.errtResultCopyFile_General,
                            file.Name
                        );
                        if (!ResultCopyErrorProcess(THREAD_RESULT_COPY.ERR_GENERAL, text))
                        {
                            OnResultCopyCompleted();
                            return;
                        }
                    }
                    break;
                // A file clash asks whether to overwrite or skip, once or for all; the answer is
                // stored so that threadResultCopy_FileCopy applies it when the worker retries the
                // same file.
                case THREAD_RESULT_COPY.ERR_FILE_EXIST:
                    using (CDlgOverwrite dlg = new CDlgOverwrite(file.Name))
                    {
                        dlg.ShowDialog();
                        if (dlg.action == ACTION_RESULT_COPY.AR_CANCEL)
                        {
                            OnResultCopyCompleted();
                            return;
                        }
                        actionResultCopy[THREAD_RESULT_COPY.ERR_FILE_EXIST] = dlg.action;
                    }
                    break;
            }
            // Every path that does not end the run restarts the worker, which resumes from the
            // current head of the queue.
            threadResultCopy.RunWorkerAsync();
        }

        /// <summary>
        /// Asks what to do about a folder error. Cancel ends the run, and Retry leaves the queue
        /// alone so the worker tries the folder again. Any other answer drops the whole category
        /// and advances the indicator by its file count; skip-all also makes the worker drop later
        /// folders that fail the same way.
        /// </summary>
        private bool ResultCopyDirErrorProcess(THREAD_RESULT_COPY state, string message)
        {
            using (CDlgFileCopyError dlg = new CDlgFileCopyError(message))
            {
                dlg.ShowDialog();
                if (dlg.action == ACTION_RESULT_COPY.AR_CANCEL)
                {
                    return false;
                }
                if (dlg.action != ACTION_RESULT_COPY.AR_RETRY)
                {
                    CCategoryResult category = queueResultCopy.Dequeue();
                    ProgressResultCopyChanged(category.CountFiles);
                    if (dlg.action == ACTION_RESULT_COPY.AR_KEIN)
                    {
                        actionResultCopy[state] = ACTION_RESULT_COPY.AR_KEIN;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// File-level counterpart: skipping removes only the head file, drops the category once it
        /// is empty, and advances the indicator by one.
        /// </summary>
        private bool ResultCopyErrorProcess(THREAD_RESULT_COPY state, string message)
        {
            using (CDlgFileCopyError dlg = new CDlgFileCopyError(message))
            {
                dlg.ShowDialog();
                if (dlg.action == ACTION_RESULT_COPY.AR_CANCEL)
                {
                    return false;
                }
                if (dlg.action != ACTION_RESULT_COPY.AR_RETRY)
                {
                    CCategoryResult category = queueResultCopy.Peek();
                    category.DequeueFile();
                    if (category.CountFiles <= 0)
                    {
                        queueResultCopy.Dequeue();
                    }
                    ProgressResultCopyChanged(1);

                    if (dlg.action == ACTION_RESULT_COPY.AR_KEIN)
                    {
                        actionResultCopy[state] = ACTION_RESULT_COPY.AR_KEIN;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Builds the path from the folder, the category name with invalid path characters removed
        /// by PathHelper.TrimBadPathChars, and the file name, creating the category folder along
        /// the way.
        /// </summary>
        private string CreateFilePath(string folder, string category, string nameFile)
        {
            string folderCategory = Path.Combine(folder, PathHelper.TrimBadPathChars(category));
            Directory.CreateDirectory(folderCategory);
            return Path.Combine(folderCategory, nameFile);
        }

        private static IEnumerable<string> RemoveFilePathWithUnsupportedExtensions(
            IEnumerable<string> filePaths
        )
        {
            List<string> list = new List<string>();
            // Extensions come from the ExtensionsFilter app setting; it is lower-cased, ", " is
            // collapsed to ",", and the result is split on commas, so "Doc, TXT" gives doc and
            // txt.
            string[] extensions = ConfigurationManager.AppSettings["ExtensionsFilter"]
                .ToLower().Replace(", ", ",")
                .Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            string ext;
            foreach (string path in filePaths)
            {
                try
                {
                    // For a path ending in Report.DOC this gives "doc". A path without an
                    // extension makes Remove throw, and a path with invalid characters makes
                    // GetExtension throw; both are caught and the path is dropped.
                    ext = Path.GetExtension(path).ToLower().Remove(0, 1);
                    if (Array.IndexOf(extensions, ext) >= 0)
                    {
                        list.Add(path);
                    }
                }
                catch (Exception)
                {
                    // Illegal characters in PATH !!!
                }
            }
            return list.ToArray();
        }

        private bool CategorizeFilesPrepare(IEnumerable<string> colPath, out List<FilePathInfo> colFiles)
        {
            // Checks and filters the paths to categorize. The limit check uses the raw path count,
            // before unsupported extensions and duplicates are removed; with a limit of 100 and 90
            // listed results, 10 new paths are refused.
            int count = ViewResults.Items.Count;
            string data;
            if (count + colPath.Count() >= gl.MAX_DOCUMENT_COUNT)
            {
                data = string.Format(
                    ClientCategorizer.Properties.Resources.tmplRestriction_CountFile,
                    gl.MAX_DOCUMENT_COUNT
                );
                gl.MessageShow(data, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                colFiles = null;
                return false;
            }
            colPath = RemoveFilePathWithUnsupportedExtensions(colPath);

            ACTION_RESULT_COPY resultAction = ACTION_RESULT_COPY.AR_NONE;
            // Duplicates are matched case-insensitively against the paths already in the results.
            // The dialog offers skip, skip-all or cancel: skip-all stops further prompts, a
            // duplicate is never queued either way, and cancel aborts the whole batch.
            List<CFileViewResults> colFileRes = ViewResults.GetColFiles();
            colFiles = new List<FilePathInfo>();
            CFileViewResults exist;
            string text;

            foreach (string i in colPath)
            {
                // Files that no longer exist are skipped.
                if (!File.Exists(i))
                {
                    gl.Assert(false);
                    continue;
                }
                // Is selected file in Results ?
                exist = colFileRes.Find(
                    obj => string.Compare(obj.Path, i, true) == 0);
                if (exist != null)
                {
                    //
                    // File with the same path exist in Results
                    //
                    if (resultAction != ACTION_RESULT_COPY.AR_KEIN)
                    {
                        text = string.Format(
                            ClientCategorizer.Properties.Resources.tmplFileDuplicate, exist.Path);
                        using (CDlgFileDuplicate dlg = new CDlgFileDuplicate(text))
                        {
                            dlg.ShowDialog();
                            if (dlg.action == ACTION_RESULT_COPY.AR_CANCEL)
                            {
                                return false;
                            }
                            gl.Assert(
                                dlg.action == ACTION_RESULT_COPY.AR_NO ||
                                dlg.action == ACTION_RESULT_COPY.AR_KEIN
                            );
                            resultAction = dlg.action;
                        }
                    }
                }
                else
                {
                    // Add file in queue
                    colFiles.Add(new FilePathInfo(i));
                    // New files count toward the same limit; queuing stops at the limit without a
                    // message.
                    if (++count >= gl.MAX_DOCUMENT_COUNT)
                    {
                        break;
                    }
                }
            }
            return true;
        }
        //
        // Categorize
        //
        private void CategorizeFiles(IEnumerable<string> colPath)
        {
            List<FilePathInfo> colFiles;
            if (!CategorizeFilesPrepare(colPath, out colFiles))
            {
                return;
            }

            bool isThreadBusy;
            // When the server is idle, a new run starts: the columns are rebuilt from the current
            // categories, the mode changes and the progress bar restarts. When it is busy, the
            // files join the running job and only the bar's maximum grows.
            isThreadBusy = server.threadCategorizing_IsBusy();
            if (!isThreadBusy)
            {
                // Re-initialize columns headers
                ViewResults.ColumnsCreate(server.ReadColCategoryClient());

                SetModeUI(UI_MODE.Categorizing);
                progressInStatus.Value = 0;
                progressInStatus.Maximum = colFiles.Count;
                progressInStatus.Step = 1;
            }
            else
            {
                progressInStatus.Maximum += colFiles.Count;
            }
            // BeginUpdate and EndUpdate batch the additions into a single redraw.
            ViewResults.BeginUpdate();
            foreach (FilePathInfo fileInfo in colFiles)
            {
                ViewResults.AddFileInQueue(fileInfo.Path);
            }
            ViewResults.EndUpdate();

            // Results come back through ServerEvent_Categorize_ItemCategorized and ItemError, and
            // Categorize_Completed restores the UI.
            server.Categorize(colFiles);
        }

        private void OnFilesCategorize(object sender, EventArgs e)
        {
            DlgFileOpen dlg = new DlgFileOpen("", "", GetFilterOpenDialog());
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                CategorizeFiles(dlg.FileNames);
            }
        }

        //
        // Background Categorize
        //
        private void ServerEvent_Categorize_ItemError(EventArgs_Categorize_ItemError args)
        {
            FilePathInfo file = args.infoFile;
            ViewResults.OnFileCategorizationError(file);
        }

        private void ServerEvent_Categorize_ItemCategorized(EventArgs_Categorize_ItemCategorized args)
        {
            // Each categorized file advances the progress bar by one step; the error handler does
            // not advance it.
            ViewResults.OnFileCategorized(args.fileCategorized);
            progressInStatus.PerformStep();
        }

        private void ServerEvent_Categorize_Completed(EventArgs_Categorize_Completed args)
        {
            // The UI returns to Working before any error message is shown.
            RestoreUI();
            if (args.Error != null)
            {
                gl.MessageShow(
                    ClientCategorizer.Properties.Resources.errCategorize_Unknown
                );
            }
        }

        /// <summary>
        /// Continues startup after server-side initialization. Two specific server error codes get
        /// resource messages, and any other ExceptionServer shows its own text; in these cases the
        /// form stays open. An error of any other type falls through to the result code. SUCCESS
        /// connects the server events and opens a project; every other result shows a message and
        /// closes the form.
        /// </summary>
        private void threadInitializeSDK_Completed(ServerInterface.EventArgs_Base args)
        {
            CloseWaitControl();
            server.eventInitialize_Completed -= threadInitializeSDK_Completed;
            if (args.Error != null)
            {
                ExceptionServer eservEx = args.Error as ExceptionServer;
                if (eservEx != null)
                {
                    if (eservEx.codeError == 0x14000018)
                    {
                        gl.MessageShow(
                            ClientCategorizer.Properties.Resources.errInitialize_DiskSpace
                        );
                        return;
                    }
                    if (eservEx.codeError == 0x14000020)
                    {
                        gl.MessageShow(
                            ClientCategorizer.Properties.Resources.errInitialize_Permition
                        );
                        return;
                    }
                    MessageBox.Show(eservEx.Message);
                    return;
                }
            }
            ServerInterface.THREAD_RESULT_INITIALIZE reason =
                (ServerInterface.THREAD_RESULT_INITIALIZE)args.Result;
            if (reason == ServerInterface.THREAD_RESULT_INITIALIZE.SUCCESS)
            {
                EventsConnect();
                AlgInitializationStart();
                return;
            }
            switch (reason)
            {
                case ServerInterface.THREAD_RESULT_INITIALIZE.ERRKEY:
                    gl.MessageShow(
                        ClientCategorizer.Properties.Resources.errInitialize_License,
                        MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
                    break;
                case ServerInterface.THREAD_RESULT_INITIALIZE.ERRFILENOTEXIST:
                    gl.MessageShow(
                        ClientCategorizer.Properties.Resources.errInitialize_FileAbsent,
                        MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
                    break;
                case ServerInterface.THREAD_RESULT_INITIALIZE.ERRFILELOAD:
                    gl.MessageShow(
                        ClientCategorizer.Properties.Resources.errInitialize_FileLoad,
                        MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
                    break;
                default:
                    gl.MessageShow(
                        ClientCategorizer.Properties.Resources.errInitialize_General,
                        MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
                    break;
            }
            Close();
        }

        private void AlgInitializationStart()
        {
            // The first run goes through the wizard or the project selection; a reconnect reopens
            // the last project instead.
            if (reasonToLoad == REASON_TOLOAD.FirstRun)
            {
                OnProgramStart();
                return;
            }
            ProjectReload();
        }

        private void ProjectReload()
        {
            // Reopens the project named in nameLatestProject if it still exists, and then reports
            // in every case that the connection was restored.
            string projectName = ClientCategorizer.Properties.Settings.Default.nameLatestProject;
            if (projectName != "")
            {
                IProject project;
                project = server.GetProject(projectName);
                if (project != null)
                {
                    ProjectReload(project);
                }
            }
            gl.MessageShow(
                ClientCategorizer.Properties.Resources.msgConnectionRestore,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }

        private void OnProgramStart()
        {
            // Chooses the project at startup: the beginner wizard if it is enabled. Otherwise
            // nothing when there are no projects, the latest project directly when auto-load is on
            // and it still exists, or else a selection dialog.
            bool isWizard = ClientCategorizer.Properties.Settings.Default.isUseWizard;
            WizardClass wizard;
            if (isWizard)
            {
                wizard = new WizardClass(
                    TYPE_WIZARD.BEGINNER,
                    true,
                    new WizardNS.Logics.delegateCheckProject(IsProjectExist)
                );
                wizard.WizardFinish += OnWizardFinish;
                wizard.WizardCancel += OnWizardCancel;
                wizard.Start();
                return;
            }
            string projectName = "";
            bool isLoadLatest;
            long countProj;

            IProject theProject = null;
            countProj = server.CountProjects;
            if (countProj == 0)
            {
                return;
            }
            isLoadLatest = ClientCategorizer.Properties.Settings.Default.isLoadLatestProject;
            projectName = ClientCategorizer.Properties.Settings.Default.nameLatestProject;
            if (projectName != "") // isProject exist
            {
                theProject = server.GetProject(projectName);
            }
            if (!isLoadLatest || theProject == null)
            {
                List<IProject> colProject = server.ReadColProject();
                if (colProject == null)
                {
                    gl.Assert(false);
                    return;
                }
                using (CDlgProjectSelect dlgProject = new CDlgProjectSelect(colProject, theProject))
                {
                    dlgProject.IsLoadProject = isLoadLatest;
                    DialogResult res = dlgProject.ShowDialog();
                    // The dialog's auto-load choice is saved even when the dialog is cancelled.
                    if (dlgProject.IsLoadProject != isLoadLatest)
                    {
                        ClientCategorizer.Properties.Settings.Default.isLoadLatestProject = dlgProject.IsLoadProject;
                    }
                    if (res != DialogResult.OK)
                    {
                        return;
                    }
                    theProject = dlgProject.project;
                }
            }
            ProjectOpen(theProject);
        }

        /// <summary>
        /// Opens a project on the server and, on success, remembers its name for the next start and
        /// resets both views. Only ExceptionServer is caught; other exceptions reach the caller.
        /// </summary>
        private bool ProjectOpen(IProject project)
        {
            try
            {
                if (!server.ProjectOpen(project))
                {
                    gl.MessageShow(
                        ClientCategorizer.Properties.Resources.msgError_ProjectOpen,
                        MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
                    SetModeUI(UI_MODE.None);
                    return false;
                }
            }
            catch (ExceptionServer ex)
            {
                gl.MessageShow(ex.Message);
                return false;
            }
            ClientCategorizer.Properties.Settings.Default.nameLatestProject = server.nameProject;
            UpdateUI_ProjectOpen();
            return true;
        }

        /// <summary>
        /// Reconnect variant: on failure it also empties the tree, and on success it does not store
        /// the project name again.
        /// </summary>
        private bool ProjectReload(IProject project)
        {
            try
            {
                if (!server.ProjectOpen(project))
                {
                    gl.MessageShow(
                        ClientCategorizer.Properties.Resources.msgError_ProjectOpen,
                        MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
                    ViewCategory.Initialize(null);
                    SetModeUI(UI_MODE.None);
                    return false;
                }
            }
            catch (ExceptionServer ex)
            {
                gl.MessageShow(ex.Message);
                ViewCategory.Initialize(null);
                SetModeUI(UI_MODE.None);
                return false;
            }
            UpdateUI_ProjectReload();
            return true;
        }

        private void UpdateUI_ProjectOpen()
        {
            if (!server.isProject)
            {
                gl.Assert(false);
                SetModeUI(UI_MODE.None);
                return;
            }
            ViewResults.SetInitialState();
            ViewCategoryInitialize();
            labelProject.Text = server.nameProject;
            SetModeUI(UI_MODE.Initial);
        }

        private void UpdateUI_ProjectReload()
        {
            if (!server.isProject)
            {
                gl.Assert(false);
                SetModeUI(UI_MODE.None);
                return;
            }
            // Rebuilds the tree and the project label, then enters Initial mode.
            ViewCategoryInitialize();
            labelProject.Text = server.nameProject;
            SetModeUI(UI_MODE.Initial);
        }

        private void ViewCategoryInitialize()
        {
            List<CCategory> colCategory;
            colCategory = server.ReadColCategoryClient();
            ViewCategory.Initialize(colCategory);
        }
        //
        // drag-n-drop
        //
        private void DragDropViewResults(object sender, DragEventArgs e)
        {
            // Drops are accepted only while categorization is enabled, so the state of the
            // Categorize button decides drag-and-drop here.
            if (toolbarCategorize.Enabled && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);

                CategorizeFiles(paths);
            }
        }

        private void DragEnterViewResults(object sender, DragEventArgs e)
        {
            // The copy cursor is shown only for file drops from a source that allows copying.
            if ((e.AllowedEffect & DragDropEffects.Copy) != 0 &&
                toolbarCategorize.Enabled &&
                e.Data.GetDataPresent(DataFormats.FileDrop)
            )
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Handles two sources: file paths dropped from the shell, and CDataDragList items dragged
        /// from the results list. Both become model documents of the selected category, and both
        /// are allowed only while the model-document Add button is enabled.
        /// </summary>
        private void DragDropViewCategory(object sender, DragEventArgs e)
        {
            // takes from Windows Explorer
            if (!toolbarModelDocAdd.Enabled)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            CCategory category;
            if (!ViewCategory.GetCategorySelectedPlus(out category))
            {
                return;
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
                // add model doc
                int idCategory = category.ident;
                ModelDocAdd(
                    from path in paths select new ModelDocInfo(path, idCategory)
                );
                return;
            }
            // takes from CViewResults
            if (e.Data.GetDataPresent(typeof(CDataDragList)))
            {
                CDataDragList dataList = e.Data.GetData(typeof(CDataDragList)) as CDataDragList;
                if (dataList == null)
                {
                    gl.Assert(false);
                    return;
                }
                List<ModelDocInfo> colModelDocs = new List<ModelDocInfo>();
                List<CFileViewResults> colFiles = dataList.GetListFiles();
                foreach (var file in colFiles)
                {
                    colModelDocs.Add(new ModelDocInfo(file.Path, category.ident));
                }
                ModelDocAdd(colModelDocs);
            }
        }

        private void DragEnterViewCategory(object sender, DragEventArgs e)
        {
            if (!toolbarModelDocAdd.Enabled)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            if ((e.AllowedEffect & DragDropEffects.Copy) != 0 &&
                e.Data.GetDataPresent(DataFormats.FileDrop)
            )
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void OnAbout(object sender, EventArgs e)
        {
            using (About dlgAbout = new About(this.server.IsConnected))
            {
                dlgAbout.ShowDialog();
            }
        }

        private void learnMoreAboutRenlatecToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string browserPath = About.GetDefaultBrowserPath();
            Process.Start(browserPath, "http://www.vendor.example");
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            Recategorize();
        }

        /// <summary>
        /// Runs categorization again on every document in the results. The paths are read from the
        /// tooltips, the list is emptied, and the paths go through CategorizeFiles, so they do not
        /// prompt as duplicates and the limit check starts from zero.
        /// </summary>
        private void Recategorize()
        {
            // Get all documents
            List<string> paths = new List<string>();
            foreach (var i in ViewResults.Items)
            {
                ListViewItem item = (ListViewItem)i;
                paths.Add(item.ToolTipText);
            }
            // Clear results
            ViewResults.Items.Clear();
            EnableRecategorize(false);
            // Categorization
            CategorizeFiles(paths);
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HelpFileOpen();
        }

        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.F1)
            {
                HelpFileOpen();
            }
        }

        private void HelpFileOpen()
        {
            // The help file is looked for next to the assembly's module, with its extension
            // changed to .chm (X.exe becomes X.chm); a failure to open it is shown as a warning.
            Module module = Assembly.GetExecutingAssembly().GetModules()[0];
            string pathFull = module.FullyQualifiedName;
            pathFull = Path.ChangeExtension(pathFull, "chm");

            try
            {
                Process.Start(pathFull);
            }
            catch (Exception ex)
            {
                gl.MessageShow(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void recategorizeToolStripStatusLabel_Click(object sender, EventArgs e)
        {
            Recategorize();
        }

        private void OnProjectAdd(object sender, EventArgs e)
        {
            // The same opt-out confirmation as for selecting a project, followed by the common
            // wizard; its finish and cancel callbacks do the actual work.
            if (ClientCategorizer.Properties.Settings.Default.isDlg_ProjectNew &&
                ViewResults.isDocuments
            )
            {
                using (DlgMessageWithCheckbox dlg = new DlgMessageWithCheckbox(
                    "Current categorization results will be lost.\nDo you want to proceed?",
                    ClientCategorizer.Properties.Resources.msgCheckBox)
                )
                {
                    dlg.Title = "Create Project";
                    dlg.Buttons = MessageBoxButtons.YesNo;
                    if( dlg.ShowDialog() != DialogResult.Yes)
                    {
                        return;
                    }
                    if (dlg.isChecked)
                    {
                        ClientCategorizer.Properties.Settings.Default.isDlg_ProjectNew = false;
                    }
                }
            }            
            WizardClass wizard = new WizardClass(
                TYPE_WIZARD.COMMON,
                true,
                new WizardNS.Logics.delegateCheckProject(IsProjectExist)
            );
            wizard.WizardFinish += OnWizardFinish;
            wizard.WizardCancel += OnWizardCancel;
            wizard.Start();
        }

        private void OnWizardCancel(WizardEventArgs e)
        {
            // Only the beginner wizard stores the user's choice about showing it again.
            if (e.TypeWizard == TYPE_WIZARD.BEGINNER)
            {
                ClientCategorizer.Properties.Settings.Default.isUseWizard = e.IsShowWizard;
            }
            UpdateUIState();
        }

        private void OnWizardFinish(WizardEventArgs e)
        {
            // Write setting
            if (e.TypeWizard == TYPE_WIZARD.BEGINNER)
            {
                ClientCategorizer.Properties.Settings.Default.isUseWizard = e.IsShowWizard;
            }
            // Create Project
            IProject project;
            // Creates the project record and opens it, then writes the wizard's categories
            // together with their model documents in one batch.
            if (!server.WriteProject(e.nameDatabase, out project))
            {
                gl.MessageShow(
                    Properties.Resources.errWizard_General,
                    MessageBoxButtons.OK, MessageBoxIcon.Error
                );
                return;
            }
            if (!ProjectOpen(project))
            {
                return;
            }
            //
            // Create Categories
            //
            if (e.Categories == null)
            {
                return;
            }
            if (e.Categories.Count <= 0)
            {
                return;
            }
            List<CategoryInfo> colCategory = new List<CategoryInfo>();
            CategoryInfo category;

            foreach (WizardCategory item in e.Categories)
            {
                category = new CategoryInfo(item.Name, item.Description, "");
                colCategory.Add(category);

                // Model documents get category id 0 here; they are attached to their CategoryInfo
                // rather than linked by a category id.
                IEnumerable<ModelDocInfo> colModelDoc = from path in item.ModelDocuments
                                                        select new ModelDocInfo(path, 0);

                category.ModelDocAdd(colModelDoc);
            }
            bool isThreadBusy;
            server.CategoryWrite(colCategory, out isThreadBusy);
            IndicateOperation(colCategory, isThreadBusy);
        }

        void WizardCategoryCreate(WizardCategory categoryWizard)
        {
            // Adds the wizard category's model documents under that category's own id, through
            // ModelDocAdd.
            IEnumerable<ModelDocInfo> colDoc = from path in categoryWizard.ModelDocuments
                                               select new ModelDocInfo(path, categoryWizard.ident);
            ModelDocAdd(colDoc);
        }

        private void OnProgressClick(object sender, EventArgs e)
        {
            // Clicking the progress bar in the status bar brings an indicator that was moved there
            // back as a dialog.
            if (indicatorBkgr != null)
            {
                indicatorBkgr.SetMode(MODE_INDICATE.dialog);
            }
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Unhooks the form's and the proxy's events, then saves the settings changed during
            // the session, such as the dialog opt-outs and the latest project name.
            EventsDisconnect();
            server.EventsDisconnect();
            ClientCategorizer.Properties.Settings.Default.Save();
        }

        private void OnSettings(object sender, EventArgs e)
        {
            // Only a changed threshold is stored, and re-categorization is then offered if the
            // server is connected.
            int oldThreshold = ClientCategorizer.Properties.Settings.Default.Threshold;
            using (DlgSettings dlgSettings = new DlgSettings(oldThreshold))
            {
                if (dlgSettings.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (oldThreshold == dlgSettings.Threshold)
                {
                    return;
                } 
                ClientCategorizer.Properties.Settings.Default.Threshold = dlgSettings.Threshold;
            }
            if (server.IsConnected)
            {
                EnableRecategorize();
            }
        }

        /// <summary>
        /// Closes the form without the results-loss prompt.
        /// </summary>
        internal void CloseAppWithoutSaving()
        {
            isCloseSilent = true;
            Close();
        }

        private void OnFormAboutToClose(object sender, FormClosingEventArgs e)
        {
            // Prompts only when there are results and the user has not opted out; answering No
            // cancels the close.
            if (isCloseSilent)
            {
                return;
            }
            if (!ViewResults.isDocuments)
            {
                return;
            }
            if (!ClientCategorizer.Properties.Settings.Default.isDlg_Exit)
            {
                return;
            }
            using (DlgMessageWithCheckbox dlg = new DlgMessageWithCheckbox(
                "Current categorization results will be lost.\nDo you want to proceed?",
                ClientCategorizer.Properties.Resources.msgCheckBox)
            )
            {
                dlg.Title = "Exit SolreDor";
                dlg.Buttons = MessageBoxButtons.YesNo;
                if (dlg.ShowDialog() != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
                if (dlg.isChecked)
                {
                    ClientCategorizer.Properties.Settings.Default.isDlg_Exit = false;
                }
            }
        }
        //
        // Enter Key
        //
        private void MenuEnterKeyRemove()
        {
            // RemoveByKey finds the item by its Name, which matches the item that MenuEnterKeyAdd
            // creates; nothing happens if the item is absent.
            menuHelp.DropDownItems.RemoveByKey("menuRegister");
        }

        private void MenuEnterKeyAdd()
        {
            ToolStripMenuItem menu = new ToolStripMenuItem();
            menu.Name = "menuRegister";
            menu.ShortcutKeyDisplayString = "";
            menu.AutoSize = true;
            menu.Text = "&Register...";
            menu.Click += OnRegisterClick;
            // Index 2 puts the item after the first two Help menu entries and before About.
            menuHelp.DropDownItems.Insert(
                 2, menu
            );
        }

        private void OnRegisterClick(object sender, EventArgs e)
        {
            // The item is removed once the key dialog reports success.
            if (Protection.ShowEnterKeyDialog())
            {
                MenuEnterKeyRemove();
            }
        }

        /// <summary>
        /// Called when the server connection drops. It informs the proxy, closes the indicator and
        /// every other open form, locks the UI and asks whether to reconnect; reconnecting sets
        /// reasonToLoad to Reconnect and resets the attempt count.
        /// </summary>
        internal void OnConnectionLost()
        {
            server.OnConnectionLost();
            MenuEnterKeyRemove();
            CloseAllChildDlg();
            SetModeUI(UI_MODE.ConnectionLost);
            System.Threading.Thread.Sleep(50);
            CDlgConnectionLost dlg = new CDlgConnectionLost();
            DialogResult res = dlg.ShowDialog();
            if (res == DialogResult.Cancel)
            {
                return;
            }
            reasonToLoad = REASON_TOLOAD.Reconnect;
            attemptToReconnect = RECONNECT_COUNT;
            ServerConnectAsync();
        }

        /// <summary>
        /// Reconnect path: the same steps as MainForm_Shown, without the working-directory change
        /// and the channel registration.
        /// </summary>
        private void ServerConnectAsync()
        {
            if (!server.IsServiceInstalled())
            {
                gl.MessageShow(
                    ClientCategorizer.Properties.Resources.msgServiceNotInstalled,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                Application.Exit();
                return;
            }
            server.eventServerStart_Completed += ServerEvent_ServerStart_Completed;
            //
            // Show wait control
            //
            ShowWaitControl("Connect to the server");
            server.ServerConnectAsync();
        }

        /// <summary>
        /// Has the TimerCallback signature; each call uses up one attempt and starts a reconnect.
        /// </summary>
        private void functionForTimer(object state)
        {
            reasonToLoad = REASON_TOLOAD.Reconnect;
            attemptToReconnect--;
            ServerConnectAsync();
        }

        private void TimerReconnectDelete()
        {
            timerReconnect = null;
            attemptToReconnect = 0;
        }

        private enum REASON_TOLOAD { FirstRun, Reconnect }

        private REASON_TOLOAD reasonToLoad;

        private void CloseAllChildDlg()
        {
            if (indicatorBkgr != null)
            {
                if (queueResultCopy.Count > 0)
                {
                    queueResultCopy.Clear();
                }
                indicatorBkgr.Close();
                indicatorBkgr = null;
            }
            // Application.OpenForms is copied with ToList first, because closing a form removes it
            // from that collection during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form != this)
                {
                    form.Close();
                }
            }
        }

        internal void OnServerException(ExceptionServer ex)
        {
            gl.MessageShow(ex.Message);
        }

        /// <summary>
        /// The mode is stored first, because the mode helpers call UpdateUIState, which reads
        /// modeUI.
        /// </summary>
        private void SetModeUI(UI_MODE mode)
        {
            modeUI = mode;

            switch (modeUI)
            {
                case UI_MODE.Categorizing:
                    ModeUI_Categorization();
                    break;

                case UI_MODE.Initial:
                    ModeUI_Initial();
                    break;

                case UI_MODE.ConnectionLost:
                    ModeUI_LostConnection();
                    break;

                case UI_MODE.ModelDocAdd:
                    ModeUI_AddModelDoc();
                    break;
                
                case UI_MODE.None:
                    ModeUI_None();
                    break;
                
                case UI_MODE.ResultCopy:
                    ModeUI_ResultCopy();
                    break;
                
                case UI_MODE.Working:
                    ModeUI_Working();
                    break;
            }
        }

        private void ModeUI_ResultCopy()
        {
            // Categorize stays enabled during copying while the project and result commands are
            // locked; UpdateUIState then disables model-document changes for this mode.
            menuExit.Enabled = false;
            EnableUI_Categorize(true);
            EnableUI_Project(false);
            EnableUI_ResultButtons(false);

            UpdateUIState();
        }

        private void RestoreUI()
        {
            SetModeUI(UI_MODE.Working);
        }

        private void ModeUI_None()
        {
            // With no project, everything except the project commands and Exit is disabled, and
            // both views are emptied.
            menuExit.Enabled = true;
            EnableUI_Categorize(false);
            EnableRecategorize(false);
            EnableUI_Project(true);
            EnableUI_ResultButtons(false);
            EnableUI_Categories(false, false, false, false, false);
            EnableUI_ProgressBar(false);

            ViewCategory.Clear();
            ViewResults.SetInitialState();
            labelProject.Text = "<none>";
        }

        private void ModeUI_LostConnection()
        {
            // The results stay as they are, and the result buttons follow whether items exist;
            // everything that needs the server is disabled.
            menuExit.Enabled = true;
            EnableUI_Categorize(false);
            EnableRecategorize(false);
            EnableUI_Project(false);
            EnableUI_ResultButtons();
            EnableUI_Categories(false, false, false, false, false);
            EnableUI_ProgressBar(false);
        }

        private void ModeUI_Initial()
        {
            menuExit.Enabled = true;
            EnableRecategorize(false);
            EnableUI_Project(true);
            EnableUI_ResultButtons(false);
            UpdateUIState();
            EnableUI_ProgressBar(false);
            ViewResults.SetInitialState();
        }

        private void ModeUI_Working()
        {
            // Idle state after any job: the result buttons follow the item count, and the rest is
            // recomputed from the selection.
            menuExit.Enabled = true;
            EnableUI_Project(true);
            EnableUI_ResultButtons();
            UpdateUIState();
            EnableUI_ProgressBar(false);
        }

        private void ModeUI_Categorization()
        {
            // Categorize is not touched here, so it keeps its current state; CategorizeFiles adds
            // any further files to the running job.
            menuExit.Enabled = false;
            toolbarProjectAdd.Enabled = false;
            EnableUI_Project(false);
            EnableUI_ResultButtons(false);
            EnableUI_Categories(false, false, false, false, false);
            labelProcessBar.Text = "Categorization:";
            labelProcessBar.ToolTipText = "Categorization";
            EnableUI_ProgressBar(true);
        }

        private void ModeUI_AddModelDoc()
        {
            // Only adding model documents stays enabled; more additions join the server's queue.
            menuExit.Enabled = false;
            EnableUI_Categorize(false);
            EnableRecategorize(false);
            EnableUI_Project(false);
            EnableUI_ResultButtons(false);

            EnableUI_Categories(false, false, false, true, false);
        }

        private void EnableUI_WaitControl(bool isEnable)
        {
            splitContainer1.Enabled = isEnable;
            contextTopViewCategory.Enabled = isEnable;
            toolStrip.Enabled = isEnable;
            menuStrip.Enabled = isEnable;
        }

        /// <summary>
        /// Recomputes which commands are available from the tree selection. It does nothing without
        /// a project or during ModelDocAdd and Categorizing, so selection changes do not re-enable
        /// controls that those modes locked. Adding a category is always allowed; a level 0 node
        /// (category) allows edit, delete and model-document add, and a level 1 node (model
        /// document) allows model-document add and delete.
        /// </summary>
        private void UpdateUIState()
        {
            if (!server.isProject)
            {
                return;
            }
            if (modeUI == UI_MODE.ModelDocAdd ||
                modeUI == UI_MODE.Categorizing
            )
            {
                return;
            }
            bool canCategoryAdd = false;
            bool canCategoryEdit = false;
            bool canCategoryDelete = false;
            bool canModelDocAdd = false;
            bool canModelDocDelete = false;

            if (ViewCategory.SelectedNode == null)
            {
                canCategoryAdd = true;
            }
            else
            {
                canCategoryAdd = true;
                switch (ViewCategory.SelectedNode.Level)
                {
                    case 0: // Category
                        canCategoryEdit = true;
                        canCategoryDelete = true;
                        canModelDocAdd = true;
                        canModelDocDelete = false;
                        break;

                    case 1: // Model Document
                        canCategoryEdit = false;
                        canCategoryDelete = false;
                        canModelDocAdd = true;
                        canModelDocDelete = true;
                        break;
                }
            }
            if (modeUI == UI_MODE.ResultCopy)
            {
                canModelDocAdd = false;
                canModelDocDelete = false;
            }
            EnableUI_Categories(canCategoryAdd, canCategoryEdit, canCategoryDelete, canModelDocAdd, canModelDocDelete);
            // Categorizing requires at least one model document somewhere in the tree.
            bool canCategorize = ViewCategory.IsModelDocPresent();
            EnableUI_Categorize(canCategorize);
        }

        private void EnableUI_ProgressBar(bool isEnable)
        {
            progressInStatus.Visible = isEnable;
            labelProcessBar.Visible = isEnable;
        }

        private void EnableUI_Project(bool isEnable)
        {
            menuProjectSelect.Enabled = isEnable;
            menuProjectAdd.Enabled = isEnable;
            menuProjectDelete.Enabled = isEnable;
            toolbarProjectAdd.Enabled = isEnable;
        }

        private void EnableUI_Categorize(bool isEnable)
        {
            toolbarCategorize.Enabled = isEnable;
            menuCategorize.Enabled = isEnable;
        }

        private void EnableUI_ResultButtons()
        {
            bool isEnable = ViewResults.Items.Count > 0;
            EnableUI_ResultButtons(isEnable);
        }

        private void EnableUI_ResultButtons(bool isEnable)
        {
            toolbarResultClear.Enabled = isEnable;
            toolbarResultCopy.Enabled = isEnable;
            toolbarResultMove.Enabled = isEnable;
        }

        private void EnableRecategorize()
        {
            // Re-categorization is offered only when there are results and at least one model
            // document.
            bool isRes = ViewResults.Items.Count > 0;
            bool isModelDoc = ViewCategory.IsModelDocPresent();
            EnableRecategorize(
                isModelDoc ? isRes : false
            );
        }

        private void EnableRecategorize(bool isEnable)
        {
            labelRecategorize.Visible = isEnable;
            toolbarReCategorize.Enabled = isEnable;
        }

        private void EnableUI_Categories(
            bool canCategoryAdd,
            bool canCategoryEdit,
            bool canCategoryDelete,
            bool canModelDocAdd,
            bool canModelDocDelete
        )
        {
            toolbarCategoryAdd.Enabled = canCategoryAdd;
            menuCategoryAdd.Enabled = canCategoryAdd;
            contextCategoryAdd.Enabled = canCategoryAdd;

            toolbarCategoryEdit.Enabled = canCategoryEdit;
            menuCategoryEdit.Enabled = canCategoryEdit;
            contextCategoryEdit.Enabled = canCategoryEdit;

            toolbarCategoryDelete.Enabled = canCategoryDelete;
            menuCategoryDelete.Enabled = canCategoryDelete;
            contextCategoryDelete.Enabled = canCategoryDelete;

            toolbarModelDocAdd.Enabled = canModelDocAdd;
            menuModelDocAdd.Enabled = canModelDocAdd;
            contextModelDocAdd.Enabled = canModelDocAdd;

            toolbarModelDocDelete.Enabled = canModelDocDelete;
            menuModelDocDelete.Enabled = canModelDocDelete;
            contextModelDocDelete.Enabled = canModelDocDelete;
        }
    }
}
