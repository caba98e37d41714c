/*
 * Runs the real program in-process and drives its windows one scripted step at a time, then
 * asserts on the messages it showed, the saved settings and the service's data. Run invokes the
 * non-public Program.Main through reflection and hands it to ui.Run together with a list of
 * Ui.Step values; a step has a When test and an Act. Most steps match the main form only once
 * IsReady holds, and other steps match dialogs by type, title or contents. Settings.Default and
 * the static gl.server are shared by every test, so the constructor rewrites the settings and
 * seeds a fresh project before each one.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;
using ClientCategorizer;
using ClientCategorizer.Properties;
using GalroTia.DataProvider;
using GalroTia.Renlatec;
using ServerInterface;
using WizardNS.Controls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program as a user runs it: Program.Main with the service it starts, driven window by
    /// window.
    /// </summary>
    [Collection("Service")]
    public partial class ClientTests
    {
        /// <summary>
        /// Shared service fixture; tests use it to write text files (Text) and for its Folder,
        /// while Bin and StopService are reached statically.
        /// </summary>
        private readonly ServiceFixture fixture;
        /// <summary>
        /// Collects the text of every message box the run answers; assertions read ui.Messages
        /// after Run returns.
        /// </summary>
        private readonly Ui ui = new Ui();
        /// <summary>
        /// "P" plus the first 8 hex digits of a new GUID in "N" form, e.g. "P3f2a9c1b", so each
        /// test instance seeds and opens a project of its own in the shared database folder.
        /// </summary>
        private readonly string project = "P" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test and resets the
        /// shared Settings.Default: no wizard, open the latest project, which is this test's
        /// project, every confirmation dialog on and a threshold of 50.
        /// </summary>
        public ClientTests(ServiceFixture fixture_)
        {
            fixture = fixture_;
            Settings settings = Settings.Default;
            settings.isUseWizard = false;
            settings.isLoadLatestProject = true;
            settings.nameLatestProject = project;
            settings.isDlg_ProjectSelect = settings.isDlg_DeleteProject = settings.isDlg_ProjectNew = true;
            settings.isDlg_ResultsClear = settings.isDlg_Exit = true;
            settings.Threshold = 50;
            // Each array is one category: its first entry is the name and the rest are model
            // document paths, here one category "Sport" holding match.txt.
            Seed(project, new[] { "Sport", Sport() });
        }

        private void Run(params Ui.Step[] script)
        {
            // The program registers its own channel and error handler.
            foreach (IChannel channel in ChannelServices.RegisteredChannels)
                ChannelServices.UnregisterChannel(channel);
            // Nulling the static ThreadException backing field drops any handler an earlier Main
            // in this test process attached, so only the handler of the coming run remains.
            typeof(Application).GetField("ThreadException", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            // Invoke(null, null) calls Main as a static method with no arguments, so Main must
            // take no parameters.
            ui.Run(() => typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null), script);
        }

        /// <summary>
        /// Ready means the main form's private static wait flag is off and gl.server reports a live
        /// connection; both are read fresh on every poll.
        /// </summary>
        private static bool IsReady(MainForm form)
        {
            bool waiting = (bool)typeof(MainForm).GetField("_waitControlIsActive", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            return !waiting && gl.server.IsConnected;
        }

        /// <summary>
        /// The main window once the service is connected and the SDK loaded.
        /// </summary>
        private static Ui.Step Ready(Action<MainForm> act)
        {
            return Ui.On<MainForm>(IsReady, act);
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so the extra condition is only evaluated once the form is
        /// ready.
        /// </summary>
        private static Ui.Step Ready(Func<MainForm, bool> when, Action<MainForm> act)
        {
            return Ui.On<MainForm>(form => IsReady(form) && when(form), act);
        }

        /// <summary>
        /// Menu and toolbar entries are ToolStripItems; anything else is cast to Button, so a field
        /// of another type throws InvalidCastException.
        /// </summary>
        private static void Click(Form form, string item)
        {
            object control = Ui.Field(form, item);
            if (control is ToolStripItem)
                ((ToolStripItem)control).PerformClick();
            else
                ((Button)control).PerformClick();
        }

        private static T Part<T>(MainForm form, string name)
        {
            // Reads a private field of the form by name and casts it; a wrong T throws
            // InvalidCastException.
            return (T)Ui.Field(form, name);
        }

        private Ui.Step Trial()
        {
            // The message box every start shows first; tests expect its text at the head of
            // ui.Messages, which is why several assertions Skip(1).
            return ui.Message();
        }

        /// <summary>
        /// A project of this test, written through the data provider into the service's database
        /// folder, with categories and their model documents.
        /// </summary>
        private void Seed(string name, params string[][] categories)
        {
            // The same folder the service uses for its database; if XDG_DATA_HOME is unset,
            // Path.Combine throws ArgumentNullException.
            string folder = Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "GalroTia", "CategorizerDb");
            Directory.CreateDirectory(folder);
            // Both the project list and the LDB are disposed when seeding ends, before Main
            // starts.
            using (ProjectManager projects = new ProjectManager("FBCategoryDriver", Path.Combine(folder, "projects.fdb")))
            using (LDB ldb = new LDB(Path.Combine(ServiceFixture.Bin, "ldb"), Path.Combine(ServiceFixture.Bin, "plugins"), ELDBLoadFlags.FLAG8_LOAD_ALL))
            {
                Project seeded = new Project { Name = name, Path = folder };
                projects.AddProject(seeded);
                using (CategoryManager manager = projects.CreateFBCategoryManager(ldb, seeded))
                    foreach (string[] category in categories)
                    {
                        // Model documents are attached by added.CategoryID, read after AddCategory
                        // has run.
                        Category added = new Category { Name = category[0] };
                        manager.AddCategory(added);
                        // A one-entry array gives an empty category, as the thirty-category seed
                        // uses.
                        foreach (string document in category.Skip(1))
                            manager.AddModelDocument(new IndexDocumentInfo { Path = document }, added.CategoryID);
                    }
            }
        }

        private string Sport(string name = "match.txt")
        {
            // Same football text under different names, so tests get distinct files that all fall
            // into Sport.
            return fixture.Text(name, "The team scored a late goal and won the football match.");
        }

        private string Art(string name = "gallery.txt")
        {
            return fixture.Text(name, "The painter showed oil paintings in the city gallery.");
        }

        /// <summary>
        /// The service is stopped first, so this run must start it itself before the main form can
        /// become ready.
        /// </summary>
        [Fact]
        public void StartStartsTheServiceTellsTheTrialAndOffersRegistration()
        {
            ServiceFixture.StopService();
            Run(Trial(),
                Ready(form => Part<ToolStripMenuItem>(form, "menuHelp").DropDownItems["menuRegister"].PerformClick()),
                Ui.On<CDlgEnterKey>(dialog =>
                {
                    dialog.UserName = "Alice";
                    dialog.Key = "ABCD-1234";
                    Click(dialog, "buttonOK");
                }),
                ui.Message(),
                Ready(form => form.Close()));

            // Exactly two messages: the trial notice at start and the rejection of the entered
            // key.
            Assert.Equal(new[] { "The trial period expired.", "The registration key is not valid." }, ui.Messages);
        }

        [Fact]
        public void ProtectionLetsAnExpiredTrialRunButNotMoreCopiesThanAllowed()
        {
            bool[] mayRun = new bool[3];
            // The checks run inside ui.Run so the two message boxes they raise are answered by the
            // two Message steps.
            ui.Run(() =>
            {
                mayRun[0] = Protection.IsAppMayRun(new ProtectionInfo());
                mayRun[1] = Protection.IsAppMayRun(new ProtectionInfo { isExpired = true });
                mayRun[2] = Protection.IsAppMayRun(new ProtectionInfo { isAnotherCopy = true, copiesAllowed = 1, copiesRunning = 2 });
            }, ui.Message(), ui.Message());

            // A default info and an expired trial may run; two copies running where one is allowed
            // may not.
            Assert.Equal(new[] { true, true, false }, mayRun);
            Assert.Equal(new[] { "The trial period expired.", "Renlatec Categorizer runs 2 copies, but the licence allows 1." }, ui.Messages);
        }

        /// <summary>
        /// The Project menu is shown while the item is looked up and hidden before the click;
        /// Single throws unless exactly one entry has that text.
        /// </summary>
        private static void MenuClick(MainForm form, string menu, string item)
        {
            ToolStripMenuItem top = Part<ToolStripMenuItem>(form, "menuTopProject");
            top.ShowDropDown();
            ToolStripItem found = Part<ToolStripMenuItem>(form, menu).DropDownItems.Cast<ToolStripItem>().Single(entry => entry.Text == item);
            top.HideDropDown();
            found.PerformClick();
        }

        private static string ProjectShown(MainForm form)
        {
            return Part<ToolStripStatusLabel>(form, "labelProject").Text;
        }

        private static TreeViewEff Tree(MainForm form)
        {
            return Part<TreeViewEff>(form, "ViewCategory");
        }

        private static CViewResults Results(MainForm form)
        {
            return Part<CViewResults>(form, "ViewResults");
        }

        /// <summary>
        /// Matches the confirmation dialog by its title, sets its "don't ask again" box, then
        /// presses the named button.
        /// </summary>
        private static Ui.Step Answer(string title, string button, bool noMoreAsking = false)
        {
            return Ui.On<DlgMessageWithCheckbox>(dialog => dialog.Title == title, dialog =>
            {
                dialog.isChecked = noMoreAsking;
                Ui.Find<Button>(dialog, button).PerformClick();
            });
        }

        [Fact]
        public void WithoutTheWizardTheProjectIsChosenOrTheLatestOpens()
        {
            // With loading the latest project off, the start opens the project selection dialog
            // instead.
            Settings.Default.isLoadLatestProject = false;
            Run(Trial(),
                Ui.On<CDlgProjectSelect>(dialog =>
                {
                    ListBox list = Ui.Find<ListBox>(dialog, "listBoxProjects");
                    // FindIndex gives -1 when the project is not listed, which leaves nothing
                    // selected.
                    list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(item => item.ToString() == project);
                    dialog.IsLoadProject = true;
                    Click(dialog, "buttonOK");
                }),
                Ready(form => ProjectShown(form) == project, form => form.Close()));
            // Choosing a project with IsLoadProject checked turns the setting back on, so the
            // second run opens the project without asking and shows its one category.
            Assert.True(Settings.Default.isLoadLatestProject);

            Run(Trial(),
                Ready(form => ProjectShown(form) == project && Tree(form).Nodes.Count == 1, form => form.Close()));
        }

        [Fact]
        public void FirstRunWizardCreatesTheProjectWithItsCategoryAndModelDocuments()
        {
            string created = project + "W";
            // With the wizard on, the first start goes through the wizard pages instead of opening
            // a project.
            Settings.Default.isUseWizard = true;
            List<Ui.Step> script = new List<Ui.Step>
            {
                Trial(),
                Ui.On<WizardStep01>(page => page.NextNavigationButton.PerformClick()),
                WizardTests.EnterProjectName(created),
            };
            // Category steps for "Sport" with two model documents, final.txt and cup.txt, added in
            // that order.
            script.AddRange(WizardTests.Category("Sport", "", Sport("final.txt"), Sport("cup.txt")));
            script.Add(Ready(form => Tree(form).Nodes.Count == 1 && Tree(form).Nodes[0].Nodes.Count == 2, form => form.Close()));
            Run(script.ToArray());

            Assert.Equal(created, Settings.Default.nameLatestProject);
            // The new project holds one category, whose model documents come back in the order
            // they were added.
            Assert.Equal(new[] { "final.txt", "cup.txt" }, gl.server.ReadColModelDoc(gl.server.ReadColCategoryClient().Single().ident).Select(doc => doc.name));
        }

        [Fact]
        public void ProjectMenuSelectsDeletesAndAddsAskingBeforeResultsAreLost()
        {
            string other = project + "B", added = project + "C";
            Seed(other, new[] { "Art", Art() });
            List<Ui.Step> script = new List<Ui.Step>
            {
                Trial(),
                Ready(form => ProjectShown(form) == project, form =>
                {
                    // A queued result makes switching projects ask first, since the results would
                    // be lost.
                    Results(form).AddFileInQueue(Sport("result.txt"));
                    MenuClick(form, "menuProjectSelect", other);
                }),
                Answer("Select Project", "buttonYes", true),
                Ready(form => ProjectShown(form) == other, form =>
                {
                    Results(form).AddFileInQueue(Sport("result.txt"));
                    MenuClick(form, "menuProjectDelete", other);
                }),
                ui.Message("Yes"),
                Answer("Delete Project", "buttonYes"),
                Ready(form => ProjectShown(form) == "<none>", form => Click(form, "toolbarProjectAdd")),
                WizardTests.EnterProjectName(added),
            };
            script.AddRange(WizardTests.Category("Art", "", Art()));
            script.Add(Ready(form => ProjectShown(form) == added && Tree(form).Nodes.Count == 1, form => form.Close()));
            Run(script.ToArray());

            Assert.False(Settings.Default.isDlg_ProjectSelect);
            Assert.True(Settings.Default.isDlg_DeleteProject);
            Assert.Contains(other, ui.Messages[1]);
            // The deleted project is gone from the service while the seeded one remains.
            Assert.Null(gl.server.GetProject(other));
            Assert.NotNull(gl.server.GetProject(project));
        }

        [Fact]
        public void SettingsKeepTheThresholdAndAboutTellsTheConnection()
        {
            string about = null, version = null;
            Run(Trial(),
                Ready(form => Click(form, "menuSettings")),
                Ui.On<DlgSettings>(dialog =>
                {
                    // The new threshold is saved in Settings.Default.
                    dialog.Threshold = 70;
                    Click(dialog, "buttonOK");
                }),
                Ready(form => Click(form, "aboutToolStripMenuItem")),
                Ui.On<About>(dialog =>
                {
                    about = Ui.Find<Label>(dialog, "labelService").Text;
                    version = Ui.Find<Label>(dialog, "labelVersion").Text;
                    Click(dialog, "buttonOK");
                }),
                // F1 where the focus sits opens the help, which does not ship here.
                Ready(form => typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Tree(form), new object[] { new KeyEventArgs(Keys.F1) })),
                ui.Message(),
                Ready(form => Click(form, "menuExit")));

            // The help call's failure text is the second message, after the trial notice.
            Assert.Equal("Cannot find the specified file", ui.Messages[1]);
            Assert.Equal(70, Settings.Default.Threshold);
            Assert.Equal("The Renlatec Categorizer service is connected.", about);
            Assert.Equal("Version 1.2.0.0", version);
        }

        [Fact]
        public void LostServiceIsToldAndReconnected()
        {
            Run(Trial(),
                Ready(form => ProjectShown(form) == project, form =>
                {
                    // Stopping the service while a project is open makes the next call to it fail
                    // inside the category add.
                    ServiceFixture.StopService();
                    Click(form, "toolbarCategoryAdd");
                }),
                Ui.On<ClientCategorizer.InputForms.CategoryInputForm>(dialog =>
                {
                    dialog.NameCateg = "Art";
                    Click(dialog, "buttonOK");
                }),
                Ui.On<CDlgConnectionLost>(dialog => Click(dialog, "buttonReconnect")),
                Trial(),
                ui.Message(),
                Ready(form => ProjectShown(form) == project && Tree(form).Nodes.Count == 1, form => form.Close()));

            Assert.Equal("The connection to the service is restored.", ui.Messages.Last());
        }

        [Fact]
        public void WithoutTheServiceInstalledTheProgramEnds()
        {
            string service = Path.Combine(ServiceFixture.Bin, "ServerCategorizer.exe");
            // Without the service executable, the program shows one message and ends without
            // opening a window; finally puts the file back even if Run throws.
            File.Move(service, service + ".away");
            try
            {
                Run(ui.Message());
            }
            finally
            {
                File.Move(service + ".away", service);
            }
            Assert.Equal(Resources.msgServiceNotInstalled, ui.Messages.Single());
        }

        /// <summary>
        /// Chooses files in the open-file dialog as a user types them.
        /// </summary>
        private static Ui.Step ChooseFiles(params string[] paths)
        {
            // The file dialog is recognised by its type name and a ComboBox inside it.
            return Ui.On<Form>(dialog => dialog.GetType().Name == "DialogForm" && Descendants(dialog).OfType<ComboBox>().Any(), dialog =>
            {
                // The name box is the first control whose type is exactly ComboBox with DropDown
                // style; a subclass does not match.
                ComboBox name = Descendants(dialog).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown && box.GetType() == typeof(ComboBox));
                // Several files are typed as quoted, space-separated names, e.g. "/a.txt" and
                // "/b.txt" become "\"/a.txt\" \"/b.txt\"".
                name.Text = string.Join(" ", paths.Select(path => "\"" + path + "\""));
                Descendants(dialog).OfType<Button>().First(button => button.Text == "Open").PerformClick();
            });
        }

        /// <summary>
        /// Lazily walks the control tree depth-first, yielding each control before its own
        /// children.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }

        [Fact]
        public void CategorizingLeavesOutOtherTypesAndDuplicatesAndEndsAtTheLicenceCheck()
        {
            // 300 made-up paths, dropped at once on the results view, which refuses them with the
            // count message.
            string[] many = Enumerable.Range(0, 300).Select(i => "/tmp/many" + i + ".txt").ToArray();
            string known = Sport("known.txt"), news = Sport("news.txt");
            string[] queued = null;
            // Built in advance so its When and Act can be reused inside the wrapper step below.
            Ui.Step licence = ui.Message("Yes");
            Run(Trial(),
                Ready(form => Invoke(form, "DragDropViewResults", Drop(many))),
                ui.Message(),
                Ready(form =>
                {
                    Results(form).AddFileInQueue(known);
                    Click(form, "toolbarCategorize");
                }),
                ChooseFiles(known, news, fixture.Text("table.csv", "goal")),
                Ui.On<CDlgFileDuplicate>(dialog => Click(dialog, "buttonSkip")),
                new Ui.Step
                {
                    When = licence.When,
                    Act = box =>
                    {
                        // The Act receives the message box, so the main form is reached through
                        // Program.pMainFrm; items are identified by their full-path tooltips.
                        queued = Results(Program.pMainFrm).Items.Cast<ListViewItem>().Select(item => item.ToolTipText).ToArray();
                        licence.Act(box);
                    }
                },
                Ui.On<CDlgEnterKey>(dialog =>
                {
                    dialog.UserName = "Alice";
                    dialog.Key = "ABCD-1234";
                    Click(dialog, "buttonOK");
                }),
                ui.Message());

            // The refused key closed the program.
            Assert.Equal(new[] { "No more than 300 documents can be categorized at a time.",
                "The trial period expired. Limited search(no more than 200 files).\nDo you want to enter a registration key?" },
                ui.Messages.Skip(1).Take(2));
            // Queued files are the already present known.txt and news.txt: the CSV was left out
            // and the duplicate skipped, not added twice.
            Assert.Equal(new[] { known, news }, queued);
        }

        private static Ui.Step NameCategory(string name)
        {
            return Ui.On<ClientCategorizer.InputForms.CategoryInputForm>(dialog =>
            {
                dialog.NameCateg = name;
                Click(dialog, "buttonOK");
            });
        }

        /// <summary>
        /// Searches top-level nodes and their direct children only, returning the first with
        /// matching text or null.
        /// </summary>
        private static TreeNode Node(MainForm form, string text)
        {
            return Tree(form).Nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(node.Nodes.Cast<TreeNode>()))
                .FirstOrDefault(node => node.Text == text);
        }

        [Fact]
        public void CategoriesAreAddedWithANewNameEditedAndDeletedUpToThirty()
        {
            Run(Trial(),
                Ready(form => Click(form, "toolbarCategoryAdd")),
                NameCategory(" "),
                ui.Message(),
                NameCategory("sport"),
                ui.Message(),
                NameCategory("Art"),
                Ready(form => Node(form, "Art") != null, form =>
                {
                    Tree(form).SelectedNode = Node(form, "Art");
                    Click(form, "toolbarCategoryEdit");
                }),
                NameCategory("Painting"),
                Ready(form => Node(form, "Painting") != null, form =>
                {
                    Tree(form).SelectedNode = Node(form, "Painting");
                    Click(form, "toolbarCategoryDelete");
                }),
                ui.Message("Yes"),
                Ready(form => Tree(form).Nodes.Count == 1, form => form.Close()));
            Assert.Equal(new[] { "Please enter the name of the category.", Resources.msgCategoryNameDuplicate, "Do you want to remove the category 'Painting' with its model documents?" },
                ui.Messages.Skip(1));

            // Set before the second run so it opens the thirty-category project instead of the one
            // from the constructor.
            Settings.Default.nameLatestProject = project + "L";
            // Thirty empty categories, "C0" to "C29", fill the project to the limit.
            Seed(project + "L", Enumerable.Range(0, 30).Select(i => new[] { "C" + i }).ToArray());
            Run(Trial(),
                Ready(form => Click(form, "toolbarCategoryAdd")),
                ui.Message(),
                Ready(form => form.Close()));
            // At thirty categories the add button shows the limit message rather than the name
            // dialog.
            Assert.Equal("A project can hold no more than 30 categories.", ui.Messages.Last());
        }

        [Fact]
        public void ModelDocumentsAreAddedThroughTheDialogByDroppingAndByDraggingResults()
        {
            string result = Sport("result.txt");
            Run(Trial(),
                Ready(form =>
                {
                    Tree(form).SelectedNode = Node(form, "Sport");
                    Click(form, "toolbarModelDocAdd");
                }),
                ChooseFiles(Sport("a.txt"), fixture.Text("b.csv", "goal"), Sport("c.txt")),
                ui.Message("Yes"),
                Ready(form => Node(form, "c.txt") != null && Part<ToolStripButton>(form, "toolbarModelDocAdd").Enabled, form =>
                {
                    Tree(form).SelectedNode = Node(form, "Sport");
                    Invoke(form, "DragDropViewCategory", Drop(new[] { Sport("dropped.txt") }));
                }),
                Ready(form => Node(form, "dropped.txt") != null && Part<ToolStripButton>(form, "toolbarModelDocAdd").Enabled, form =>
                {
                    Results(form).AddFileInQueue(result);
                    Tree(form).SelectedNode = Node(form, "Sport");
                    // Results are dragged as a CDataDragList of the results view's files, not as
                    // file paths.
                    Invoke(form, "DragDropViewCategory", Drop(new CDataDragList(Results(form).GetColFiles())));
                }),
                Ready(form => Node(form, "result.txt") != null && Part<ToolStripButton>(form, "toolbarModelDocAdd").Enabled, form =>
                {
                    Tree(form).SelectedNode = Node(form, "a.txt");
                    Click(form, "toolbarModelDocDelete");
                }),
                ui.Message("Yes"),
                Ready(form => Node(form, "a.txt") == null, form => form.Close()),
                Answer("Exit SolreDor", "buttonYes"));

            Assert.Equal("The application can't add the following document to the category\nb.csv\nDo you want to proceed adding the rest of documents?", ui.Messages[1]);
            // a.txt was deleted and b.csv refused; the rest keep the order they were added in.
            Assert.Equal(new[] { "match.txt", "c.txt", "dropped.txt", "result.txt" },
                gl.server.ReadColModelDoc(gl.server.ReadColCategoryClient().Single().ident).Select(doc => doc.name));
        }

        private static Ui.Step ChooseFolder()
        {
            // The folder browser is recognised by a TreeView inside it; only OK is pressed, as
            // CopyTo has already set the path.
            return Ui.On<Form>(dialog => Descendants(dialog).OfType<TreeView>().Any(),
                dialog => Descendants(dialog).OfType<Button>().First(button => button.Text == "OK").PerformClick());
        }

        /// <summary>
        /// Shows results as the service's categorizing thread computed them from the files,
        /// behind the licence check, and copies them into a folder.
        /// </summary>
        private static void ShowResults(MainForm form, List<FileCategorizedInfo> categorized)
        {
            // Columns are made from the service's categories before any item is queued.
            Results(form).ColumnsCreate(gl.server.ReadColCategoryClient());
            foreach (FileCategorizedInfo info in categorized)
                Results(form).AddFileInQueue(info.infoFile.Path);
            // Each result is fed through the form's private event handler as if the service had
            // raised it, then the completed event ends the run.
            MethodInfo onCategorized = typeof(MainForm).GetMethod("ServerEvent_Categorize_ItemCategorized", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (FileCategorizedInfo info in categorized)
                onCategorized.Invoke(form, new object[] { new EventArgs_Categorize_ItemCategorized(info) });
            typeof(MainForm).GetMethod("ServerEvent_Categorize_Completed", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { new EventArgs_Categorize_Completed(THREAD_RESULT_CATEGORIZING.THREAD_COMPLETED, null) });
        }

        private static void CopyTo(MainForm form, string folder, string button)
        {
            // The path is preset on the form's own dialog, so the folder browser opens already
            // pointing there.
            Part<FolderBrowserDialog>(form, "folderBrowserDialog").SelectedPath = folder;
            Click(form, button);
        }

        [Fact]
        public void ResultsAreGroupedCopiedMovedClearedAndRecategorized()
        {
            // Makes relative paths resolve against the service's binaries folder.
            Directory.SetCurrentDirectory(ServiceFixture.Bin);
            BlockingCollection<object> events = new BlockingCollection<object>();
            EventArgs_Base init;
            // Runs the service in this process; its events arrive in the collection.
            ICategorizerInterface server = InProcess.Server(events, out init);
            server.ReadColProject();
            Assert.True(server.ProjectOpen(server.ReadColProject().Single(p => p.name == project)));
            string copy = Sport("copy.txt"), bread = fixture.Text("bread.txt", "Bake bread with flour.");
            List<FilePathInfo> failed;
            EventArgs_Categorize_Completed completed;
            // The service's events come in any order; the results are shown in the order the files were given.
            List<FileCategorizedInfo> categorized = InProcess.Categorize(server, events, out failed, out completed, copy, bread)
                .OrderBy(info => info.infoFile.Path == bread).ToList();

            string target = Path.Combine(fixture.Folder, "target" + project), moved = Path.Combine(fixture.Folder, "moved" + project);
            Directory.CreateDirectory(Path.Combine(target, "Sport"));
            // A file already waiting at the target forces the overwrite dialog on copy.
            File.WriteAllText(Path.Combine(target, "Sport", "copy.txt"), "old");
            string[] grouped = null;
            string denied = null;
            // The Copy button being enabled is taken as the sign that no copy or move is running.
            Func<MainForm, bool> idle = form => Part<ToolStripButton>(form, "toolbarResultCopy").Enabled;
            Run(Trial(),
                Ready(form =>
                {
                    ShowResults(form, categorized);
                    // Group header of each item, or null for an item without a group.
                    grouped = Results(form).Items.Cast<ListViewItem>().Select(item => item.Group == null ? null : item.Group.Header).ToArray();
                    CopyTo(form, target, "toolbarResultCopy");
                }),
                ChooseFolder(),
                Ui.On<CDlgOverwrite>(dialog => Click(dialog, "buttonYes")),
                Ready(form => idle(form) && File.ReadAllText(Path.Combine(target, "Sport", "copy.txt")) != "old",
                    form => CopyTo(form, "/sys/kernel", "toolbarResultMove")),
                ChooseFolder(),
                Ui.On<CDlgFileCopyError>(dialog =>
                {
                    denied = Ui.Find<Label>(dialog, "labelMessage").Text;
                    Click(dialog, "buttonRetry");
                }),
                Ui.On<CDlgFileCopyError>(dialog => Click(dialog, "buttonCancel")),
                Ready(idle, form => CopyTo(form, moved, "toolbarResultMove")),
                ChooseFolder(),
                Ready(form => idle(form) && File.Exists(Path.Combine(moved, "Sport", "copy.txt")), form => Click(form, "toolbarResultClear")),
                Answer("Clear Documents Panel", "buttonYes"),
                Ready(form => Results(form).Items.Count == 0, form =>
                {
                    ShowResults(form, categorized.Where(info => info.infoFile.Path == bread).ToList());
                    Click(form, "menuSettings");
                }),
                Ui.On<DlgSettings>(dialog =>
                {
                    // Changing the threshold with bread.txt on show enables re-categorizing.
                    dialog.Threshold = 40;
                    Click(dialog, "buttonOK");
                }),
                Ready(form => Part<ToolStripButton>(form, "toolbarReCategorize").Enabled, form => Click(form, "toolbarReCategorize")),
                ui.Message("No"));

            // copy.txt falls into Sport, while bread.txt matches no category.
            Assert.Equal(new[] { "Sport", "Not categorized" }, grouped);
            Assert.Equal(string.Format(Resources.errtResultCopyDir_Permition, "Sport"), denied);
            // The move removed copy.txt from where it was made.
            Assert.False(File.Exists(copy));
            Assert.True(File.Exists(Path.Combine(target, "Sport", "copy.txt")));
            Assert.StartsWith("The trial period expired.", ui.Messages.Last());
        }

        private static DragEventArgs Drop(object data)
        {
            // A string array is wrapped as a file drop; any other object is stored under its own
            // type's format.
            DataObject dataObject = data is string[] ? new DataObject(DataFormats.FileDrop, data) : new DataObject(data);
            return new DragEventArgs(dataObject, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
        }

        private static void Invoke(MainForm form, string handler, DragEventArgs args)
        {
            // Drag handlers take (sender, args); the form itself is passed as sender.
            typeof(MainForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, args });
        }
    }
}
