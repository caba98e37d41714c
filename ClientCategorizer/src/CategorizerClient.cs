using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Security.Principal;
using System.ServiceProcess;
using ServerInterface;

namespace ClientCategorizer
{
    /// <summary>
    /// Implements both server interfaces itself, so callers can use it in place of the server;
    /// ReadColCategory is the one member here that throws NotSupportedException instead of
    /// forwarding.
    /// </summary>
    public class CategorizerClient : ICategorizerInterface, IProtection
    {
        #region Fields

        /// <summary>
        /// Proxy to the server's categorizer object; null until threadServerStart_DoWork assigns it
        /// at the end of its work, and set back to null by SetStateInitial.
        /// </summary>
        ICategorizerInterface serverRemote;
        /// <summary>
        /// Becomes SC_ALIVE only in EventInitialize_Completed, after the server events are hooked;
        /// IsConnected reports it and EventsDisconnect uses it to avoid unhooking twice.
        /// </summary>
        STATUS_CONNECTION statusConnect;
        /// <summary>
        /// One sponsor shared by every lease registration in this class; the same instance is
        /// passed to each Unregister.
        /// </summary>
        readonly Sponsor m_sponsor;
        /// <summary>
        /// Cached project list; null means not read yet. ReadColProject fills it, and WriteProject
        /// and ProjectDelete keep it in step with the server.
        /// </summary>
        List<IProject> colProject;
        /// <summary>
        /// Cached client wrappers for the open project's categories; null means not loaded, in
        /// which case EventDatabase_ItemAdded ignores incoming items and CountCategory reports
        /// zero.
        /// </summary>
        List<CCategory> colCategory;
        /// <summary>
        /// Proxy of the open project; ProjectDelete and IsProjectActive compare it by reference.
        /// </summary>
        IProject projectActive;

        #endregion

        #region Events

        #region EventsProperties

        /// <summary>
        /// Created once in the constructor; Post sends every server event and the start result to
        /// the synchronization context captured at that moment, so a client built on a UI thread
        /// raises its events there.
        /// </summary>
        AsyncOperation opp;

        /// <summary>
        /// Name of the Windows service that hosts the server, read by ServiceStart and
        /// IsServiceInstalled.
        /// </summary>
        private readonly string nameService = Properties.Resources.nameService;

        #endregion 

        #region SetStates For CategorizerClient

        /// <summary>
        /// Leaves the client disconnected and makes no server contact; it only prepares the worker
        /// and the AsyncOperation used later by ServerConnectAsync.
        /// </summary>
        public CategorizerClient()
        {
            statusConnect = STATUS_CONNECTION.SC_DISCONNECTED;
            serverRemote = null;
            m_sponsor = new Sponsor();

            colCategory = null;
            colProject = null;
            projectActive = null;

            CategorizerClient_ServerStart();
            CategorizerClient_Events();
        }

        void CategorizerClient_Events()
        {
            // Captures the current synchronization context, so this must run on the thread that
            // should receive the events.
            opp = AsyncOperationManager.CreateOperation(1);
        }

        #endregion

        #region Database

        /// <summary>
        /// Raised by the handlers below after DelegatableObject callbacks pass the server events
        /// through opp.
        /// </summary>
        public event delegateDatabase_ItemAdded eventDatabase_ItemAdded;
        public event delegateDatabase_ItemError eventDatabase_ItemError;
        public event delegateDatabase_Completed eventDatabase_Completed;

        #endregion 

        #region Categorize

        public event delegateCategorize_ItemCategorized eventCategorize_ItemCategorized;
        public event delegateCategorize_ItemError eventCategorize_ItemError;
        public event delegateCategorize_Completed eventCategorize_Completed;

        #endregion 

        #region Events LifeCycle

        #region Connect/Disconnect

        /// <summary>
        /// Hooked only for the initialize round trip and unhooked by its own handler; the other six
        /// callbacks are created once and kept for reconnects.
        /// </summary>
        DelegatableObject callbackInitialize;
        DelegatableObject callbackDatabase_Complete;
        DelegatableObject callbackDatabase_ItemAdded;
        DelegatableObject callbackDatabase_ItemError;
        DelegatableObject callbackCategorize_Completed;
        DelegatableObject callbackCategorize_ItemCategorized;
        DelegatableObject callbackCategorize_ItemError;

        /// <summary>
        /// Registers the callback objects' leases so the server's remote references to them stay
        /// usable while the subscriptions last.
        /// </summary>
        void DelegatableObjects_Register()
        {
            SponsorRegister(callbackDatabase_ItemAdded, m_sponsor);
            SponsorRegister(callbackDatabase_Complete, m_sponsor);
            SponsorRegister(callbackDatabase_ItemError, m_sponsor);
            SponsorRegister(callbackCategorize_Completed, m_sponsor);
            SponsorRegister(callbackCategorize_ItemCategorized, m_sponsor);
            SponsorRegister(callbackCategorize_ItemError, m_sponsor);
        }

        void DelegatableObjects_Create()
        {
            // All six callbacks are created together, so one null check stands for the set; a
            // reconnect after EventsDisconnect reuses the existing objects.
            if (callbackDatabase_ItemAdded != null) return;
            // Each wrapper is given opp and its handler, so the handler runs on the captured
            // context rather than on a remoting thread.
            callbackDatabase_ItemAdded = new DelegatableObject(opp, EventDatabase_ItemAdded);
            callbackDatabase_Complete = new DelegatableObject(opp, EventDatabase_Completed);
            callbackDatabase_ItemError = new DelegatableObject(opp, EventDatabase_ItemError);
            callbackCategorize_Completed = new DelegatableObject(opp, EventCategorize_Completed);
            callbackCategorize_ItemCategorized = new DelegatableObject(opp, EventCategorize_ItemCategorized);
            callbackCategorize_ItemError = new DelegatableObject(opp, EventCategorize_ItemError);
        }

        /// <summary>
        /// Unhooks the server events and releases the leases held for the callbacks, the server,
        /// the cached categories with their loaded documents, and the cached projects. It returns
        /// early when already disconnected or when events were never hooked, and it relies on
        /// serverRemote still being set.
        /// </summary>
        internal void EventsDisconnect()
        {
            if (statusConnect == STATUS_CONNECTION.SC_DISCONNECTED)
                return;

            if (callbackDatabase_ItemAdded == null)
                return;

            // Marked disconnected before any remote call, so if a later step fails a second call
            // returns at the first check instead of repeating the work.
            statusConnect = STATUS_CONNECTION.SC_DISCONNECTED;
            Events_SponsorUnregister();

            // Removal uses the same callback instances that EventsConnect added, which is what
            // lets the remote event find and drop them.
            serverRemote.eventDatabase_Completed -= callbackDatabase_Complete.CallbackEvent_DatabaseCompleted;
            serverRemote.eventDatabase_ItemAdded -= callbackDatabase_ItemAdded.CallbackEvent_DatabaseItemAdded;
            serverRemote.eventDatabase_ItemError -= callbackDatabase_ItemError.CallbackEvent_DatabaseItemError;
            serverRemote.eventCategorize_ItemCategorized -= callbackCategorize_ItemCategorized.CallbackEvent_Categorize_ItemCategorized;
            serverRemote.eventCategorize_Completed -= callbackCategorize_Completed.CallbackEvent_Categorize_Completed;
            serverRemote.eventCategorize_ItemError -= callbackCategorize_ItemError.CallbackEvent_Categorize_ItemError;

            SponsorUnregister(serverRemote as MarshalByRefObject, m_sponsor);

            // The category cache is set to null, so the next ReadColCategoryClient reloads it from
            // the server.
            ResetColCategory();
            // Project leases registered through ReadColProject are released too, when projects
            // were read.
            if (colProject == null)
                return;

            UnregisterColProject();
        }

        /// <summary>
        /// Runs once the server has finished initializing: creates or reuses the callbacks,
        /// subscribes each to its server event, then registers their leases.
        /// </summary>
        void EventsConnect()
        {
            DelegatableObjects_Create();

            serverRemote.eventDatabase_Completed += callbackDatabase_Complete.CallbackEvent_DatabaseCompleted;
            serverRemote.eventDatabase_ItemAdded += callbackDatabase_ItemAdded.CallbackEvent_DatabaseItemAdded;
            serverRemote.eventDatabase_ItemError += callbackDatabase_ItemError.CallbackEvent_DatabaseItemError;
            serverRemote.eventCategorize_Completed += callbackCategorize_Completed.CallbackEvent_Categorize_Completed;
            serverRemote.eventCategorize_ItemCategorized += callbackCategorize_ItemCategorized.CallbackEvent_Categorize_ItemCategorized;
            serverRemote.eventCategorize_ItemError += callbackCategorize_ItemError.CallbackEvent_Categorize_ItemError;

            DelegatableObjects_Register();
        }

        /// <summary>
        /// Mirror of DelegatableObjects_Register, using the same sponsor instance.
        /// </summary>
        void Events_SponsorUnregister()
        {
            SponsorUnregister(callbackDatabase_Complete, m_sponsor);
            SponsorUnregister(callbackDatabase_ItemAdded, m_sponsor);
            SponsorUnregister(callbackDatabase_ItemError, m_sponsor);
            SponsorUnregister(callbackCategorize_ItemCategorized, m_sponsor);
            SponsorUnregister(callbackCategorize_Completed, m_sponsor);
            SponsorUnregister(callbackCategorize_ItemError, m_sponsor);
        }

        #endregion

        // Process events coming from Renlatec SDK

        #region EventDatabase

        void EventDatabase_ItemAdded(Object info)
        {
            // Arguments of any other type are ignored and no event is raised.
            EventArgs_Database_ItemAdded args = info as EventArgs_Database_ItemAdded;
            if (args == null) return;
            // Items arriving before categories are loaded are dropped without raising
            // eventDatabase_ItemAdded, because there is no cache to update.
            if (colCategory == null) return;

            ICategory category = args.itemAdded as ICategory;
            if (category != null)
            {   //--------------- ADD a new category -----------------%
                // The wrapper replaces itemAdded in args, so subscribers receive the same
                // CCategory object that sits in colCategory, while the lease registered below is
                // that of the server proxy.
                CCategory categoryClient = new CCategory(category);
                args.itemAdded = categoryClient;
                colCategory.Add(categoryClient);

                SponsorRegister(category as MarshalByRefObject,
                    m_sponsor);
            }
            else
            {   //------------- USE the new ModelDoc -----------------%
                // A model document is attached to its cached category with its lease registered;
                // UseModelDoc skips documents whose category is not in the cache.
                IModelDoc modelDoc = args.itemAdded as IModelDoc;
                if (modelDoc != null) UseModelDoc(modelDoc);
            }

            // Raised for every accepted item, whether it was a category, a model document or
            // something else.
            if (eventDatabase_ItemAdded != null)
                eventDatabase_ItemAdded(args);
        }

        void EventDatabase_ItemError(Object obj)
        {
            // Passed on unchanged, with no type check, unlike the other forwarders.
            if (eventDatabase_ItemError != null)
                eventDatabase_ItemError(obj);
        }

        void EventDatabase_Completed(Object info)
        {
            // This and the categorize forwarders only filter by argument type and raise the
            // matching public event.
            EventArgs_Database_Completed args = info as EventArgs_Database_Completed;
            if (args == null) return;

            if (eventDatabase_Completed != null)
                eventDatabase_Completed(args);
        }
        #endregion

        #region EventCategorize

        void EventCategorize_ItemCategorized(Object info)
        {
            EventArgs_Categorize_ItemCategorized args = info as EventArgs_Categorize_ItemCategorized;
            if (args == null) return;
  
            if (eventCategorize_ItemCategorized != null)
                eventCategorize_ItemCategorized(args);
        }

        void EventCategorize_ItemError(Object info)
        {
            EventArgs_Categorize_ItemError args = info as EventArgs_Categorize_ItemError;
            if (args == null) return;

            if (eventCategorize_ItemError != null)
                eventCategorize_ItemError(args);
        }

        void EventCategorize_Completed(Object info)
        {
            EventArgs_Categorize_Completed args = info as EventArgs_Categorize_Completed;
            if (args == null) return;

            if (eventCategorize_Completed != null) 
                eventCategorize_Completed(args);
        }
        #endregion 

        #region EventInitialize

        public event delegateInitialize_Completed eventInitialize_Completed;

        void EventInitialize_Completed(Object param)
        {
            // Unhooked first, so each InitialyseSdkAsync call handles exactly one completion
            // through this callback.
            serverRemote.eventInitialize_Completed -= callbackInitialize.CallbackEvent;

            EventArgs_Base args = param as EventArgs_Base;
            // Arguments of the wrong type return here, leaving the regular events unhooked and the
            // client not connected.
            if (args == null) return;

            EventsConnect();
            // Set only after EventsConnect, so IsConnected never reports true while events are
            // still missing.
            statusConnect = STATUS_CONNECTION.SC_ALIVE;
            if (eventInitialize_Completed != null)
                eventInitialize_Completed(args);
        }
        #endregion 

        #region eventServerStart_Completed

        public event delegateServerStart_Completed eventServerStart_Completed;

        /// <summary>
        /// Receives the start result posted by threadServerStart_Completed and passes it to
        /// subscribers.
        /// </summary>
        void EventServerStart_Completed(Object info)
        {
            EventArgs_ServerStart args = info as EventArgs_ServerStart;
            if (args == null) return;

            if (eventServerStart_Completed != null)
                eventServerStart_Completed(args);
        }
        #endregion 


        #endregion

        #endregion


        #region Methods

        #region ServerConnect(Async)

        public void ServerConnectAsync()
        {
            // Returns at once when a proxy is already held. Calling again while the worker still
            // runs makes BackgroundWorker throw InvalidOperationException, since serverRemote is
            // only set at the end of the work.
            if (serverRemote != null) return;
            threadServerStart.RunWorkerAsync();
        }

        internal bool IsServiceInstalled()
        {
            // Reading Status throws InvalidOperationException for a service name that is not
            // installed; that exception is the only signal used and the status value itself is
            // discarded.
            ServiceController controller = new ServiceController(nameService);
            try
            {
                ServiceControllerStatus status = controller.Status;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            finally
            {
                controller.Close();
            }
            return true;
        }


        #region For a thread

        BackgroundWorker threadServerStart = null;

        void CategorizerClient_ServerStart()
        {
            // The same BackgroundWorker serves every ServerConnectAsync call, with its handlers
            // wired once here.
            threadServerStart = new BackgroundWorker();
            threadServerStart.DoWork += new DoWorkEventHandler(threadServerStart_DoWork);
            threadServerStart.RunWorkerCompleted += threadServerStart_Completed;
        }

        /// <summary>
        /// Runs on a worker thread; any exception, including ExceptionClientCategorizer from
        /// ServiceStart, ends the work and reaches threadServerStart_Completed as e.Error.
        /// </summary>
        void threadServerStart_DoWork(object sender, DoWorkEventArgs e)
        {
            ServiceStart();

            CategorizerFactory factory;
            // Connects to the loopback address, so the service must run on this machine; the port
            // comes from gl.portTCP.
            String pickupPath = "tcp://127.0.0.1:" + gl.portTCP +
                "/ServiceCategorizer";

            // Activator.GetObject only builds a proxy without contacting the server; the first
            // real remote call is GetCategorizerObj, which fails with a remoting or socket error
            // if nothing is listening.
            factory = (CategorizerFactory)Activator.GetObject(
                      typeof(CategorizerFactory),
                      pickupPath);

            serverRemote = factory.GetCategorizerObj();
        }

        /// <summary>
        /// Ensures the service is running, starting it and waiting when it is not. A missing
        /// service and any failure to start both surface as ExceptionClientCategorizer carrying a
        /// resource message; otherwise it returns true.
        /// </summary>
        bool ServiceStart()
        {
            ServiceController controller = new ServiceController(nameService);

            ServiceControllerStatus status;
            try
            {
                status = controller.Status;
            }
            catch (InvalidOperationException)
            {
                throw new ExceptionClientCategorizer(Properties.Resources.msgServiceNotInstalled);
            }

            if (status != ServiceControllerStatus.Running)
            {
                try
                {
                    controller.Start();
                    // A wait longer than 10 seconds throws System.ServiceProcess.TimeoutException,
                    // which the catch below reports as unable to start.
                    controller.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
                }
                catch (Exception)
                {
                    throw new ExceptionClientCategorizer(Properties.Resources.msgServiceUnableToStart);
                }
                finally
                {
                    controller.Close();
                }
            }
            else
                controller.Close();
            return true;
        }

        /// <summary>
        /// Posts the outcome through opp in both cases, with e.Error as the exception argument of
        /// EventArgs_ServerStart; on error no lease is registered.
        /// </summary>
        void threadServerStart_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            // Case - Error
            if (e.Error != null)
            {
                if (eventServerStart_Completed != null)
                    opp.Post(EventServerStart_Completed, new EventArgs_ServerStart(null, e.Error));
                return;
            }

            // Case - OK
            SponsorRegister(serverRemote as MarshalByRefObject, m_sponsor);
            // On success the server proxy's lease is registered before subscribers learn of the
            // connection, so the proxy stays alive while they go on to InitialyseSdkAsync.
            if (eventServerStart_Completed != null)
                opp.Post(EventServerStart_Completed, new EventArgs_ServerStart(null, null));                
        }

        #endregion


        #endregion

        /// <summary>
        /// Returns false at once when no categories are loaded. The server delete comes first and
        /// the cache changes only after it succeeds; RemotingException and SocketException are
        /// rethrown unchanged, while any other failure returns false with colCategory untouched.
        /// </summary>
        public bool DeleteCategory(ICategory category)
        {
            if (colCategory == null) return false;

            CCategory categoryClient = category as CCategory;

            try
            { 
                // The server receives its own object from GetServerPart, not the client wrapper.
                serverRemote.DeleteCategory(categoryClient.GetServerPart());
            }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch (Exception)
            {
                return false;
            }

            // Removal is by reference, so category must be the wrapper held in colCategory; the
            // leases of its server part and of any loaded documents are then released.
            colCategory.Remove(categoryClient);
            UnregisterCategory(categoryClient);
            return true;
        }

        /// <summary>
        /// After a successful server delete the document leaves its cached category, if that
        /// category is loaded, and its lease is released; other failures return false with the
        /// cache untouched.
        /// </summary>
        public bool DeleteModelDoc(IModelDoc docModel)
        {
            try { serverRemote.DeleteModelDoc(docModel); }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch (Exception)
            {
                return false;
            }
            NotUseModelDoc(docModel);
            return true;
        }

        public bool DocModelChangeCategory(IModelDoc docModel, int idCategoryNew)
        {
            // Only forwards the server's answer; no cached category or document list is updated
            // here.
            try { return serverRemote.DocModelChangeCategory(docModel, idCategoryNew); }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void InitialyseSdkAsync()
        {
            // Does nothing before a proxy exists. A fresh callback is made on each call and hooked
            // before the server starts, so a completion raised right away still reaches
            // EventInitialize_Completed.
            if (serverRemote == null) return;

            callbackInitialize = new DelegatableObject(opp, EventInitialize_Completed);
            serverRemote.eventInitialize_Completed += callbackInitialize.CallbackEvent;
            serverRemote.InitialyseSdkAsync();
        }

        public void ProjectActiveClose()
        {
            // When the server close fails with an ordinary exception, the active project and its
            // categories stay as they were; only a successful close drops them.
            try { serverRemote.ProjectActiveClose(); }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            } 
            catch (Exception) 
            {
                return;
            }
            ResetColCategory();
            projectActive = null;
        }

        /// <summary>
        /// Releases the lease of each cached category and its loaded documents, then sets the cache
        /// to null so it is loaded again on demand.
        /// </summary>
        void ResetColCategory()
        {
            if (colCategory == null) return;

            foreach (CCategory category in colCategory)
                UnregisterCategory(category);
            colCategory.Clear();
            colCategory = null;
        }

        void UnregisterCategory(CCategory category)
        {
            UnregisterColModelDoc(category);
            SponsorUnregister(category.GetServerPart() as MarshalByRefObject, m_sponsor);
        }

        void UnregisterColModelDoc(CCategory category)
        {
            // Documents are only registered once the category holds them, so categories without
            // loaded documents have nothing to release.
            if (!category.isLoadedDocuments) return;

            List<IModelDoc> colDocModel = category.GetColModelDoc();
            foreach (IModelDoc docModel in colDocModel)
                SponsorUnregister(docModel as MarshalByRefObject, m_sponsor);
        }

        void UnregisterColProject()
        {
            // Expects colProject to be non-null; EventsDisconnect checks this before calling.
            foreach (IProject project in colProject)
                SponsorUnregister(project as MarshalByRefObject,
                    m_sponsor);
        }

        public bool ProjectDelete(IProject project)
        {
            // The active project cannot be deleted; this reference check returns false without a
            // server call.
            if (project == projectActive) return false;

            try { serverRemote.ProjectDelete(project); }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch (Exception) { return false; }

            // The cache changes only after the server delete succeeded, so a false result leaves
            // the project listed and its lease registered.
            colProject.Remove(project);
            SponsorUnregister(project as MarshalByRefObject, m_sponsor);
            return true;
        }

        public bool ProjectOpen(IProject project)
        {
            // The current project is closed first. If the open then fails with an ordinary
            // exception, false is returned and, when that close had succeeded, no project is
            // active.
            ProjectActiveClose();
            try { serverRemote.ProjectOpen(project); }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch (Exception) { return false; }

            // The categories of a project whose close failed are not this project's.
            ResetColCategory();
            projectActive = project;
            return true; 
        }

        /// <summary>
        /// Returns null when no project is open. Otherwise it loads the list once and serves the
        /// cache afterwards. A non-remoting failure during the load returns an empty list and
        /// leaves nothing cached, so the next call reloads it.
        /// </summary>
        public List<CCategory> ReadColCategoryClient()
        {
            if (!isProject) return null;

            if (colCategory == null)
            {   // Read colCategory from the server
                colCategory = new List<CCategory>();
                try
                {
                    // Each category proxy's lease is registered as its wrapper is added; if
                    // loading stops part way, ResetColCategory in the last catch releases those
                    // already registered.
                    List<ICategory> colCategoryOrg = serverRemote.ReadColCategory();
                    foreach (ICategory category in colCategoryOrg)
                    {
                        colCategory.Add(new CCategory(category));
                        SponsorRegister(category as MarshalByRefObject,
                            m_sponsor);
                    }
                }
                catch (RemotingException)
                {
                    throw;
                }
                catch (System.Net.Sockets.SocketException)
                {
                    throw;
                }
                catch (Exception)
                {
                    ResetColCategory();
                    return new List<CCategory>();
                }
            }
            return colCategory;
        }

        public List<ICategory> ReadColCategory()
        {
            // Callers use ReadColCategoryClient, which returns the CCategory wrappers instead of
            // server objects.
            throw new NotSupportedException();
        }

        public List<IProject> ReadColProject()
        {
            // Loads the project list once and caches it, registering each project's lease. When
            // the server call itself throws an ordinary exception nothing is cached and null is
            // returned, so a later call tries again.
            if (colProject == null)
            {
                try
                {
                    colProject = serverRemote.ReadColProject();
                    foreach (IProject project in colProject)
                        SponsorRegister(project as MarshalByRefObject,
                            m_sponsor);
                }
                catch (RemotingException)
                {
                    throw;
                }
                catch (System.Net.Sockets.SocketException)
                {
                    throw;
                }
                catch (Exception) { return null; }
            }
            return colProject;
        }

        public List<IModelDoc> ReadColModelDoc(int idCategory)
        {
            // Not cached: each call asks the server again and registers a lease for every returned
            // document. Returns null when no project is open or after an ordinary failure.
            if (!isProject) return null;

            List<IModelDoc> colModelDoc = null;

            try
            {
                colModelDoc = serverRemote.ReadColModelDoc(idCategory);
                foreach (IModelDoc modelDoc in colModelDoc)
                    SponsorRegister(modelDoc as MarshalByRefObject,
                        m_sponsor);
            }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch (Exception) { colModelDoc = null; }

            return colModelDoc;
        }

        public bool UpdateCategory(ICategory category)
        {
            // The server receives the server part of the wrapper; an argument that is not a
            // CCategory throws InvalidCastException, which the last catch turns into false.
            try { return serverRemote.UpdateCategory(((CCategory)category).GetServerPart()); }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch (Exception) { return false; }
        }

        public bool WriteProject(String name, out IProject project)
        {
            // Set to null before the call, so callers see null when the server call fails.
            project = null;

            try { serverRemote.WriteProject(name, out project); }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch (Exception) { return false; }

            // Appends to colProject, which must already hold the list read by ReadColProject.
            colProject.Add(project);
            SponsorRegister(project as MarshalByRefObject, m_sponsor);
            return true;
        }

        public void ModelDocWrite(List<ModelDocInfo> colModelDoc, out bool stateThread)
        {
            // stateThread keeps false when the call fails with an ordinary exception, which is
            // swallowed; on success the server supplies its value.
            stateThread = false;
            try
            {
                serverRemote.ModelDocWrite(colModelDoc, out stateThread);
            }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch (Exception) { }
        }

        public void CategoryWrite(CategoryInfo infoCategory)
        {
            try { serverRemote.CategoryWrite(infoCategory); }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            // With no result to return, any other failure goes to the caller as it is.
            catch (Exception) { throw; }
        }

        public void CategoryWrite(List<CategoryInfo> colCategory, out bool stateThread)
        {
            // Same pattern as ModelDocWrite, applied to a batch of categories.
            stateThread = false;
            try { serverRemote.CategoryWrite(colCategory, out stateThread); }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch (Exception) { }
        }

        public bool Categorize(List<FilePathInfo> colFiles)
        {
            try
            {
                // An ExceptionServer with codeError 2 shows Protection.MessageGuald with the
                // server's message: when it returns true the whole call is repeated, and the
                // prompt appears again if the server answers with code 2 again. When it returns
                // false the main form closes without saving and the exception is still rethrown;
                // other codes are rethrown as they are.
                serverRemote.Categorize(colFiles);
            }
            catch (ExceptionServer e)
            {
                if (e.codeError == 2)
                {
                    if (Protection.MessageGuald(e.Message, "Warning") == false) 
                        Program.pMainFrm.CloseAppWithoutSaving();
                    else return Categorize(colFiles);
                }
                throw;
            }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch (Exception) { return false; }           

            return true;
        }

        public bool threadCategorizing_IsBusy()
        {
            // An ordinary failure reads as not busy.
            try { return serverRemote.threadCategorizing_IsBusy(); }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch (Exception) { return false; }
        }

        public bool threadDatabase_CancelOperation()
        {
            // An ordinary failure reads as nothing cancelled.
            try { return serverRemote.threadDatabase_CancelOperation(); }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch (Exception) { return false; }
        }

        public void threadDatabase_Continue()
        {
            // An ordinary failure is swallowed, so the caller gets no signal of it.
            try { serverRemote.threadDatabase_Continue(); }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch (Exception) { }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Linear search of the cache by ident, returning the first match; null when categories are
        /// not loaded, and it never loads them.
        /// </summary>
        CCategory GetCategory(int idCategory)
        {
            if (colCategory == null) return null;

            foreach (CCategory category in colCategory)
                if (category.ident == idCategory) 
                    return category;
            return null;
        }

        public IProject GetProjectActive()
        {
            return projectActive;
        }

        public bool IsProjectActive(IProject project)
        {
            // Reference comparison; with no project open, passing null returns true.
            return project == projectActive;
        }

        public bool IsProjectExist(String nameProject)
        {
            return GetProject(nameProject) != null;
        }

        public IProject GetProject(String nameProject)
        {
            // May trigger loading the project list through ReadColProject; null there means the
            // list could not be read.
            List<IProject> projects = ReadColProject();
            if (projects == null) return null;

            foreach (IProject project in projects)
                if (project.name == nameProject) return project;
            return null;
        }

        public bool isProject
        {
            get
            {
                return projectActive != null;
            }
        }

        public int CountCategory
        {
            get 
            {
                // Reports only what is cached and never loads categories.
                if (colCategory != null) return colCategory.Count;
                return 0;
            }
        }

        public int CountProjects
        {
            get 
            {
                // Unlike CountCategory, this loads the project list when needed and reports 0 when
                // loading fails.
                List<IProject> projects = ReadColProject(); 
                return projects != null ? projects.Count : 0;
            }
        }

        public String nameProject
        {
            get
            {
                if (projectActive != null)
                    return projectActive.name;
                // Empty string when no project is open.
                return "";
            }
        }

        public bool IsConnected
        {
            get
            {
                // True only from EventInitialize_Completed until EventsDisconnect or
                // SetStateInitial.
                return statusConnect == STATUS_CONNECTION.SC_ALIVE;
            }
        }
        #endregion

        #region Internal Helpers

        enum STATUS_CONNECTION { SC_DISCONNECTED, SC_ALIVE }

        internal void OnConnectionLost()
        {
            // Returns the client to its start state; because serverRemote becomes null,
            // ServerConnectAsync can connect again.
            SetStateInitial();
        }

        void SetStateInitial()
        {
            // Clears every piece of connection state locally, making no remote calls.
            statusConnect = STATUS_CONNECTION.SC_DISCONNECTED;
            serverRemote = null;
            colCategory = null;
            colProject = null;
            projectActive = null;
        }

        void UseModelDoc(IModelDoc docModel)
        {
            // The document is stored only in a cached category; when its category is not loaded
            // the document is neither stored nor registered.
            CCategory category = GetCategory(docModel.idCategory);
            if (category == null) return;
            category.ModelDocAdd(docModel);
            SponsorRegister(docModel as MarshalByRefObject, m_sponsor);
        }

        void NotUseModelDoc(IModelDoc docModel)
        {
            CCategory category = GetCategory(docModel.idCategory);
            if (category == null) return;
            category.ModelDocRemove(docModel);
            SponsorUnregister(docModel as MarshalByRefObject, m_sponsor);
        }

        private void SponsorRegister(MarshalByRefObject serverObj,
            ISponsor sponsor)
        {
            // Gets the object's lease and adds the sponsor, so the lease manager calls
            // Sponsor.Renewal before the lease runs out; objects with no lease are skipped.
            ILease lease = (ILease)serverObj.GetLifetimeService();
            if (lease == null) return;
            lease.Register(sponsor);
        }

        private void SponsorUnregister(MarshalByRefObject serverObj,
            ISponsor sponsor)
        {
            // Removes the sponsor from the object's lease, after which the lease can run out by
            // its own timing.
            ILease lease = (ILease)serverObj.GetLifetimeService();
            if (lease == null) return;
            lease.Unregister(sponsor);
        }

      
        #endregion 

        #region IProtection methods

        public bool InstallKey(String name, String key)
        {
            // The protection calls return false or null when the server object does not implement
            // IProtection.
            IProtection protection = serverRemote as IProtection;
            if (protection == null) return false;

            try { return protection.InstallKey(name, key); }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch (Exception) { return false; }
        }

        public bool IsProtected(out string nameUser)
        {
            nameUser = null;
            IProtection protection = serverRemote as IProtection;
            if (protection == null) return false;

            // Has no catch for other exceptions, so those reach the caller, unlike InstallKey.
            try { return protection.IsProtected(out nameUser); }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
        }

        public bool IsReminderDaysLeft (out int daysLeft)
        {
            daysLeft = 0;
            return true;
        }
        
        public string GetBuyNowUrl ()
        {
            IProtection protection = serverRemote as IProtection;
            if (protection == null) return null;

            // As in IsProtected, exceptions other than remoting and socket ones reach the caller.
            try { return protection.GetBuyNowUrl(); }
            catch (RemotingException)
            {
                throw;
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw;
            }
        }

        public ProtectionInfo GetProtectionInfo() {
            IProtection protection = serverRemote as IProtection;
            if (protection == null) return null;

            try {
                ProtectionInfo info = protection.GetProtectionInfo();
                // Copies isRegistered into the static Protection.isRegistered, so it can be read
                // there without another remote call.
                Protection.isRegistered = info.isRegistered;
                return info;
            }
            catch (RemotingException) {
                throw;
            }
            catch (System.Net.Sockets.SocketException) {
                throw;
            }
        }
        #endregion 

       
        #region Nested class Sponsor 

        /// <summary>
        /// Renewal length in minutes: each time a sponsored lease nears expiry it is extended by 5
        /// minutes.
        /// </summary>
        static readonly int TIME_SPONSOR = 5;
        /// <summary>
        /// Derives from MarshalByRefObject so that leases held on the server side can call Renewal
        /// back across remoting.
        /// </summary>
        private class Sponsor : MarshalByRefObject, ISponsor
        {
            public TimeSpan Renewal(ILease lease)
            {
                return TimeSpan.FromMinutes(TIME_SPONSOR);
            }
            public override Object InitializeLifetimeService()
            {
                // Returning null gives the sponsor itself an infinite lease, so it stays reachable
                // while other leases refer to it.
                return null;
            }
        }
        #endregion 
    }

    /// <summary>
    /// Pairs a THREAD_RESULT_COPY state with the exception, if any, in public fields.
    /// </summary>
    class Result_ResultCopy
    {
        public THREAD_RESULT_COPY stateThread;
        public Exception error;
    }
}
