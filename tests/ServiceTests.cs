/*
 * Drives the categorizer service end to end. ServiceFixture stops any service whose PID is in the
 * temp lock file, and it points XDG_DATA_HOME at a temporary folder for the projects. ServiceTests
 * connect through the client proxy and put every event into a BlockingCollection, which Next and
 * Added drain with a 30-second limit per event. ServerInProcessTests host the server in this
 * process and reach its private queue and worker by reflection. Both test classes are in the
 * "Service" collection, so they share one fixture and do not run in parallel. This matters because
 * they share the lock file, the TCP port, the process-wide remoting channels and the environment.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading.Tasks;
using ClientCategorizer;
using ServerCategorizer;
using ServerInterface;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The service as a user runs it: mono-service on ServerCategorizer.exe, started by the client
    /// when it is not running, with its projects kept in a folder of the tests.
    /// </summary>
    public sealed class ServiceFixture : IDisposable
    {
        /// <summary>
        /// Tests run from here: the in-process servers use it as their current directory, and the
        /// installer test copies it.
        /// </summary>
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// A Guid keeps fixtures of different runs from sharing a folder.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "renlatec-tests-" + Guid.NewGuid());

        public ServiceFixture()
        {
            // Stops any service left from an earlier run, so the first Connect does not reach a
            // service that holds other data.
            StopService();
            Directory.CreateDirectory(Folder);
            // The in-process tests change this variable and set it back to this value when they
            // finish.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Folder, "data"));
        }

        public void Dispose()
        {
            StopService();
        }

        public static void StopService()
        {
            // The lock file holds the service's PID as text. A missing file or text that is not a
            // number means there is nothing to stop.
            string lockFile = Path.Combine(Path.GetTempPath(), "ServerCategorizer.exe.lock");
            int pid;
            if (!File.Exists(lockFile) || !int.TryParse(File.ReadAllText(lockFile).Trim(), out pid))
                return;
            try
            {
                // GetProcessById throws ArgumentException when no process has that PID, as happens
                // with a stale lock file; the catch below skips to deleting the file.
                using (Process service = Process.GetProcessById(pid))
                {
                    service.Kill();
                    // Waits up to ten seconds for the process to exit, so its port is free before
                    // the test goes on.
                    service.WaitForExit(10000);
                }
            }
            catch (ArgumentException) { }
            // Deleted whether the process was killed or was already gone.
            File.Delete(lockFile);
        }

        public string Text(string name, string text)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// One channel to call the service and take its events, as the client registers it.
        /// </summary>
        public static void ChannelCreate()
        {
            // Connect calls this once per client. A second TcpChannel with the same default name
            // can't be registered, so every channel is removed first.
            foreach (IChannel channel in ChannelServices.RegisteredChannels)
                ChannelServices.UnregisterChannel(channel);
            IDictionary properties = new Hashtable();
            // Port 0 lets the operating system pick any free port, on which this process receives
            // the service's event calls.
            properties["port"] = 0;
            // Full lets incoming calls carry types, such as delegates, that the default Low filter
            // level rejects.
            BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            ChannelServices.RegisterChannel(new TcpChannel(properties, new BinaryClientFormatterSinkProvider(), provider), false);
        }
    }

    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture> { }

    [Collection("Service")]
    public class ServiceTests
    {
        private readonly ServiceFixture fixture;
        /// <summary>
        /// xUnit makes a new class instance per test, so each test starts with an empty queue.
        /// </summary>
        private readonly BlockingCollection<object> events = new BlockingCollection<object>();

        public ServiceTests(ServiceFixture fixture_)
        {
            fixture = fixture_;
        }

        private T Next<T>() where T : class
        {
            object item;
            // Fails with the expected type's name after 30 seconds without an event. IsType
            // demands that exact type, not a derived one.
            Assert.True(events.TryTake(out item, 30000), "no event " + typeof(T).Name);
            return Assert.IsType<T>(item);
        }

        /// <summary>
        /// The items a run of the database thread added and its end: the service raises them from
        /// its thread pool, so they may come in any order.
        /// </summary>
        private List<object> Added(int count, out EventArgs_Database_Completed completed)
        {
            List<object> added = new List<object>();
            completed = null;
            // Stops only when count items and the completion have both arrived. For Added(3), the
            // order Sport, completed, Art, document still waits for the last two items.
            while (added.Count < count || completed == null)
            {
                object item;
                Assert.True(events.TryTake(out item, 30000), "no database event");
                if (item is EventArgs_Database_Completed)
                    completed = (EventArgs_Database_Completed)item;
                else
                    added.Add(Assert.IsType<EventArgs_Database_ItemAdded>(item).itemAdded);
            }
            return added;
        }

        /// <summary>
        /// The client's proxy, connected to the service it starts, with the SDK loaded. Made on a
        /// thread of its own, never inline on the test's, it hands the events on through the pool.
        /// </summary>
        private CategorizerClient Connect()
        {
            ServiceFixture.ChannelCreate();
            // Result blocks the test until the client is built on that separate thread.
            CategorizerClient client = Task.Factory.StartNew(() => new CategorizerClient(), TaskCreationOptions.LongRunning).Result;
            gl.server = client;
            client.eventServerStart_Completed += args => events.Add(args);
            client.eventInitialize_Completed += args => events.Add(args);
            client.eventDatabase_ItemAdded += args => events.Add(args);
            client.eventDatabase_Completed += args => events.Add(args);
            // Each step waits for its own event before the next call, so the SDK is initialized
            // only once the server reports it has started.
            client.ServerConnectAsync();
            Assert.Null(Next<EventArgs_ServerStart>().Error);
            client.InitialyseSdkAsync();
            // Next takes exactly EventArgs_Base here, the type the initialize event arrives with.
            Assert.Equal(THREAD_RESULT_INITIALIZE.SUCCESS, Next<EventArgs_Base>().Result);
            return client;
        }

        private static ICategorizerInterface Categorizer()
        {
            // Activator.GetObject only builds a proxy; the service is first contacted when
            // GetCategorizerObj is called.
            CategorizerFactory factory = (CategorizerFactory)Activator.GetObject(typeof(CategorizerFactory),
                "tcp://127.0.0.1:" + gl.portTCP + "/ServiceCategorizer");
            return factory.GetCategorizerObj();
        }

        private IProject OpenNewProject(CategorizerClient client, string name)
        {
            IProject project;
            // A new project must come with an empty category list.
            Assert.NotNull(client.ReadColProject());
            Assert.True(client.WriteProject(name, out project));
            Assert.True(client.ProjectOpen(project));
            Assert.Empty(client.ReadColCategoryClient());
            return project;
        }

        [Fact]
        public void ProjectsCategoriesAndModelDocumentsAreKeptThroughRemoting()
        {
            // Connecting first makes the service listen on gl.portTCP before the other local
            // addresses are tried. With no non-loopback IPv4 address, the loop checks nothing.
            CategorizerClient client = Connect();
            // The service takes calls from this machine only.
            foreach (IPAddress address in NetworkInterface.GetAllNetworkInterfaces().SelectMany(card => card.GetIPProperties().UnicastAddresses)
                .Select(unicast => unicast.Address).Where(address => address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address)))
                Assert.Throws<SocketException>(() => new TcpClient().Connect(address, gl.portTCP));
            OpenNewProject(client, "Remote");
            CategoryInfo sport = new CategoryInfo("Sport", "Games", "");
            // The model document is attached to its CategoryInfo with category 0 and is written
            // together with it.
            sport.ModelDocAdd(new[] { new ModelDocInfo(fixture.Text("match.txt", "goal team match"), 0) });
            bool busy;
            client.CategoryWrite(new List<CategoryInfo> { sport, new CategoryInfo("Art", "", "") }, out busy);

            // Each item reaches this process by its own event, then the end of the queue.
            EventArgs_Database_Completed completed;
            // Three items: the two categories and Sport's model document.
            List<object> added = Added(3, out completed);
            Assert.Equal(THREAD_RESULT_DATABASE.THREAD_COMPLETED, completed.Result);
            // Sorted by name, since the events may come in either order.
            Assert.Equal(new[] { "Art", "Sport" }, added.OfType<CCategory>().Select(c => c.name).OrderBy(name => name));
            IModelDoc match = added.OfType<IModelDoc>().Single();

            // Reread from the client, so the edits below start from stored state and not from
            // event objects.
            CCategory sportRead = client.ReadColCategoryClient().Single(category => category.name == "Sport");
            CCategory artRead = client.ReadColCategoryClient().Single(category => category.name == "Art");
            sportRead.name = "Football";
            Assert.True(client.UpdateCategory(sportRead));
            // Moves the document from Sport to Art; it is then found under Art by file name alone.
            Assert.True(client.DocModelChangeCategory(match, artRead.ident));
            Assert.Equal("match.txt", client.ReadColModelDoc(artRead.ident).Single().name);
            Assert.True(client.DeleteModelDoc(match));
            Assert.Empty(client.ReadColModelDoc(artRead.ident));
            Assert.True(client.DeleteCategory(artRead));

            // A new connection reads what the service kept.
            CategorizerClient other = Connect();
            Assert.True(other.ProjectOpen(other.GetProject("Remote")));
            Assert.Equal("Football", other.ReadColCategoryClient().Single().name);

            // The active project is closed before it is deleted.
            other.ProjectActiveClose();
            Assert.True(other.ProjectDelete(other.GetProject("Remote")));
            // GetProject returns null for a name that is no longer stored.
            Assert.Null(Connect().GetProject("Remote"));
        }

        [Fact]
        public void ModelDocumentThatCantBeAddedStopsTheQueueUntilContinued()
        {
            CategorizerClient client = Connect();
            OpenNewProject(client, "Stopped");
            // Added(1) yields the written category, whose ident the model documents need.
            client.CategoryWrite(new CategoryInfo("Sport", "", ""));
            EventArgs_Database_Completed completed;
            int idCategory = ((CCategory)Added(1, out completed).Single()).ident;

            bool busy;
            // The .csv document sits in the middle, so one document is added before the failure
            // and one waits after it.
            client.ModelDocWrite(new List<ModelDocInfo>
            {
                new ModelDocInfo(fixture.Text("one.txt", "goal"), idCategory),
                new ModelDocInfo(fixture.Text("table.csv", "goal"), idCategory),
                new ModelDocInfo(fixture.Text("two.txt", "team"), idCategory),
            }, out busy);

            EventArgs_Database_Completed stopped;
            // The queue stops at the failure. The completion carries ERRITEM, the item that failed
            // and the name of the next one.
            Assert.Equal("one.txt", ((IModelDoc)Added(1, out stopped).Single()).name);
            Assert.Equal(THREAD_RESULT_DATABASE.ERRITEM, stopped.Result);
            Assert.EndsWith("table.csv", ((ModelDocInfo)stopped.itemError).path);
            Assert.True(stopped.isNextItem);
            Assert.Equal("two.txt", stopped.nameNextItem);

            // Continuing resumes at two.txt, which leaves two documents in the category.
            client.threadDatabase_Continue();
            Assert.Equal("two.txt", ((IModelDoc)Added(1, out completed).Single()).name);
            Assert.Equal(THREAD_RESULT_DATABASE.THREAD_COMPLETED, completed.Result);
            Assert.Equal(2, client.ReadColModelDoc(idCategory).Count);
        }

        [Fact]
        public void LicenceStaysInForce()
        {
            CategorizerClient client = Connect();
            ProtectionInfo info = client.GetProtectionInfo();
            // A fresh data folder with no key: the licence is expected to be unregistered and the
            // trial expired.
            Assert.False(info.isRegistered);
            Assert.True(info.isExpired);
            Assert.False(client.InstallKey("Alice", "ABCD-1234"));

            // Calls the service through its factory rather than the client and expects a refusal
            // with code 2 and the trial message.
            ExceptionServer refused = Assert.Throws<ExceptionServer>(() =>
                Categorizer().Categorize(new List<FilePathInfo> { new FilePathInfo(fixture.Text("doc.txt", "goal")) }));
            Assert.Equal(2, refused.codeError);
            Assert.Contains("The trial period expired", refused.Message);
        }

        [Fact]
        public void InstallerPicksOnePortForBothSidesAndStartsTheService()
        {
            // A copy of the program's folder, as the installer lays it out.
            string folder = Path.Combine(fixture.Folder, "installed");
            Directory.CreateDirectory(folder);
            // Copies the top-level files first, then the two subfolders the SDK loads from.
            foreach (string file in Directory.GetFiles(ServiceFixture.Bin))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            foreach (string name in new[] { "ldb", "plugins" })
            {
                Directory.CreateDirectory(Path.Combine(folder, name));
                foreach (string file in Directory.GetFiles(Path.Combine(ServiceFixture.Bin, name)))
                    File.Copy(file, Path.Combine(folder, name, Path.GetFileName(file)));
            }
            // The running service is stopped, so the one the installer starts is the only one.
            ServiceFixture.StopService();
            try
            {
                // Runs the installer on the copied folder and allows it up to a minute to finish.
                using (Process installer = Process.Start(new ProcessStartInfo("mono", "InstallerHost.exe ServerCategorizer.exe")
                    { WorkingDirectory = folder, UseShellExecute = false }))
                    Assert.True(installer.WaitForExit(60000));

                // Single fails if either config has no PortTCP entry or more than one.
                string[] ports = new[] { "ServerCategorizer.exe.config", "RenlatecCategorizer.exe.config" }
                    .Select(config => System.Xml.Linq.XDocument.Load(Path.Combine(folder, config)).Descendants("add")
                        .Single(add => (string)add.Attribute("key") == "PortTCP").Attribute("value").Value).ToArray();
                Assert.Equal(ports[0], ports[1]);
                // The installer is expected to write a new port, not the one this test process
                // already uses.
                Assert.NotEqual(gl.portTCP.ToString(), ports[0]);
                // mono-service hands over before the service listens.
                for (int attempt = 0; ; attempt++)
                {
                    // Up to 100 retries 100 ms apart, about ten seconds. Once attempt reaches 100
                    // the filter no longer matches and the SocketException fails the test.
                    try
                    {
                        new TcpClient("127.0.0.1", int.Parse(ports[0])).Close();
                        break;
                    }
                    catch (SocketException) when (attempt < 100)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }
            }
            finally
            {
                // Stops the installed service, so later tests start their own.
                ServiceFixture.StopService();
            }
        }
    }

    /// <summary>
    /// CategorizerServer in this process, for what a client can't reach: the SDK's loading and the
    /// categorizing thread behind the licence check.
    /// </summary>
    [Collection("Service")]
    public class ServerInProcessTests
    {
        private readonly ServiceFixture fixture;
        private readonly BlockingCollection<object> events = new BlockingCollection<object>();

        public ServerInProcessTests(ServiceFixture fixture_)
        {
            fixture = fixture_;
            // The server finds its linguistic folders from the current directory; the first
            // in-process test shows this by moving elsewhere.
            Directory.SetCurrentDirectory(ServiceFixture.Bin);
        }

        private ICategorizerInterface Initialized(out EventArgs_Base args)
        {
            return InProcess.Server(events, out args);
        }

        [Fact]
        public void InitializationTellsAMissingLanguageAndADatabaseFolderItMayNotWrite()
        {
            EventArgs_Base args;
            try
            {
                // The fixture folder holds no ldb, so initialization is expected to report a
                // missing language.
                Directory.SetCurrentDirectory(fixture.Folder);
                Initialized(out args);
                Assert.Equal(THREAD_RESULT_INITIALIZE.NOT_FOUND_LANGUAGE, args.Result);

                // The database folder is sysfs, where no file can be made.
                string data = Path.Combine(fixture.Folder, "sys");
                Directory.CreateDirectory(Path.Combine(data, "GalroTia"));
                // A symbolic link puts the service's database folder on sysfs, where creating the
                // database fails.
                Process.Start("ln", "-s /sys/kernel " + Path.Combine(data, "GalroTia", "CategorizerDb")).WaitForExit();
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
                // Moved back to Bin, so the language loads and the database step is the one that
                // fails.
                Directory.SetCurrentDirectory(ServiceFixture.Bin);
                Initialized(out args);
                // The same SDK code the data provider test expects when a file on sysfs is
                // refused.
                Assert.Equal(0x14000020, Assert.IsType<ExceptionServer>(args.Error).codeError);
            }
            finally
            {
                // Both settings are restored even on failure, so later tests see the fixture's
                // defaults.
                Directory.SetCurrentDirectory(ServiceFixture.Bin);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(fixture.Folder, "data"));
            }
        }

        [Fact]
        public void CategorizingThreadReportsComputedProximitiesAndFilesItCantRead()
        {
            EventArgs_Base args;
            ICategorizerInterface server = Initialized(out args);
            Assert.Equal(THREAD_RESULT_INITIALIZE.SUCCESS, args.Result);
            IProject project;
            Assert.True(server.WriteProject("Local", out project));
            Assert.True(server.ProjectOpen(project));
            string match = fixture.Text("final.txt", "The team scored a late goal and won the match.");
            CategoryInfo sport = new CategoryInfo("Sport", "", ""), art = new CategoryInfo("Art", "", "");
            sport.ModelDocAdd(new[] { new ModelDocInfo(match, 0) });
            art.ModelDocAdd(new[] { new ModelDocInfo(fixture.Text("gallery.txt", "The painter showed oil paintings."), 0) });
            bool busy;
            server.CategoryWrite(new List<CategoryInfo> { sport, art }, out busy);
            object item;
            // InProcess does not subscribe to ItemAdded, so the first event after the write is the
            // database completion.
            Assert.True(events.TryTake(out item, 30000));
            Assert.Equal(THREAD_RESULT_DATABASE.THREAD_COMPLETED, ((EventArgs_Database_Completed)item).Result);
            // Categories in read order; each file's proximities are expected in this same order.
            int[] ids = server.ReadColCategory().Select(category => category.ident).ToArray();

            string copy = fixture.Text("copy.txt", File.ReadAllText(match));
            List<FilePathInfo> failed;
            EventArgs_Categorize_Completed completed;
            List<FileCategorizedInfo> categorized = InProcess.Categorize(server, events, out failed, out completed,
                copy, fixture.Text("sheet.csv", "goal"), fixture.Text("bread.txt", "Bake bread with flour."));
            Assert.Equal(THREAD_RESULT_CATEGORIZING.THREAD_COMPLETED, completed.Result);
            // The .csv file comes back as an item error, not as a categorized file.
            Assert.EndsWith("sheet.csv", Assert.Single(failed).Path);
            ProximityInfo[] ofCopy = categorized.Single(file => file.infoFile.Path == copy).colProximity.ToArray();
            Assert.Equal(ids, ofCopy.Select(proximity => proximity.idCategory));
            Assert.True(ofCopy[0].proximity > ofCopy[1].proximity);
            // The remaining categorized file, bread.txt, shares no word with the model documents.
            Assert.All(categorized.Single(file => file.infoFile.Path != copy).colProximity, proximity => Assert.Equal(0, proximity.proximity));

            // A file queued while the thread ends its run is categorized before the run completes.
            BackgroundWorker worker = (BackgroundWorker)server.GetType().GetField("threadCategorizing", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(server);
            Queue<FilePathInfo> queue = (Queue<FilePathInfo>)server.GetType().GetField("queueCategorize", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(server);
            string late = fixture.Text("late.txt", "goal");
            DoWorkEventHandler submit = null;
            // Added last to DoWork, submit runs after the handlers subscribed before it, in the
            // same run. It unsubscribes itself, so it fires only once.
            submit = (sender, e) =>
            {
                worker.DoWork -= submit;
                queue.Enqueue(new FilePathInfo(late));
            };
            worker.DoWork += submit;
            categorized = InProcess.Categorize(server, events, out failed, out completed, copy);
            Assert.Equal(THREAD_RESULT_CATEGORIZING.THREAD_COMPLETED, completed.Result);
            // The late file is expected in the same run, right after the file that started it.
            Assert.Equal(new[] { copy, late }, categorized.Select(file => file.infoFile.Path));
        }
    }

    /// <summary>
    /// CategorizerServer in this process, with its events in one queue.
    /// </summary>
    static class InProcess
    {
        public static ICategorizerInterface Server(BlockingCollection<object> events, out EventArgs_Base args)
        {
            // The linguistic database is loaded once a process; each server here loads its own.
            typeof(CategorizerFactoryImpl).Assembly.GetType("ServerCategorizer.MutualLDB")
                .GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Built directly rather than through remoting, so events arrive as ordinary calls to
            // events.Add.
            ICategorizerInterface server = new CategorizerFactoryImpl().GetCategorizerObj();
            server.eventInitialize_Completed += events.Add;
            server.eventDatabase_Completed += events.Add;
            server.eventCategorize_ItemCategorized += events.Add;
            server.eventCategorize_ItemError += events.Add;
            server.eventCategorize_Completed += events.Add;
            // The first event is the initialize completion. It is returned even on failure, and
            // callers check its Result or Error.
            server.InitialyseSdkAsync();
            object item;
            Assert.True(events.TryTake(out item, 30000));
            args = (EventArgs_Base)item;
            return server;
        }

        /// <summary>
        /// Behind the licence check: the files go straight to the categorizing thread.
        /// </summary>
        public static List<FileCategorizedInfo> Categorize(ICategorizerInterface server, BlockingCollection<object> events,
            out List<FilePathInfo> failed, out EventArgs_Categorize_Completed completed, params string[] files)
        {
            Type type = server.GetType();
            // The queue is filled before RunWorkerAsync, which throws InvalidOperationException if
            // the worker is already busy.
            Queue<FilePathInfo> queue = (Queue<FilePathInfo>)type.GetField("queueCategorize", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(server);
            foreach (string file in files)
                queue.Enqueue(new FilePathInfo(file));
            ((BackgroundWorker)type.GetField("threadCategorizing", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(server)).RunWorkerAsync();

            List<FileCategorizedInfo> categorized = new List<FileCategorizedInfo>();
            failed = new List<FilePathInfo>();
            completed = null;
            // Runs until every file is reported, as categorized or failed, and the completion has
            // arrived. For three files, that is two categorized, one error and the completion. Any
            // other event type fails the cast below.
            while (categorized.Count + failed.Count < files.Length || completed == null)
            {
                object item;
                Assert.True(events.TryTake(out item, 30000), "no categorizing event");
                if (item is EventArgs_Categorize_ItemCategorized)
                    categorized.Add(((EventArgs_Categorize_ItemCategorized)item).fileCategorized);
                else if (item is EventArgs_Categorize_ItemError)
                    failed.Add(((EventArgs_Categorize_ItemError)item).infoFile);
                else
                    completed = (EventArgs_Categorize_Completed)item;
            }
            return categorized;
        }
    }
}
