/*
 * Serves remote clients that keep projects, categories and model documents and that categorize
 * files against the categories of the open project. The constructor only builds the three
 * background workers and their queues. InitialyseSdkAsync must finish first, because it sets Ldb
 * and the project manager. ProjectOpen then creates the category manager that category,
 * model-document and categorization calls go through. Queued category and model-document writes
 * are drained by one worker, and queued files by another. Each worker hands results back through a
 * ready queue, read by its progress handler, and an error queue, read by its completion handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;

using ServerInterface;

using GalroTia.Renlatec;
using GalroTia.DataProvider;

namespace ServerCategorizer
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets remoting clients call this instance by reference
    /// instead of receiving a serialized copy.
    /// </summary>
    public class CategorizerServer: MarshalByRefObject,
                                   ICategorizerInterface, IProtection
    {
        #region private fields

        /// <summary>
        /// Set by the initialization worker and passed to CreateFBCategoryManager on every
        /// ProjectOpen; it stays null until InitialyseSdkAsync has run.
        /// </summary>
        private LDB Ldb;

        /// <summary>
        /// Manager of the currently open project, null while none is open. Most callers reach it
        /// inside try blocks, so with no project open they return false or null instead of
        /// throwing.
        /// </summary>
        private CategoryManager managerCategory;
        /// <summary>
        /// Created on the initialization worker thread; project calls made before that completes
        /// fail through their catch blocks.
        /// </summary>
        private ProjectManager managerProject;

        /// <summary>
        /// Joined to gl.pathDatabase to form the path of the projects database.
        /// </summary>
        private readonly String NAME_DB_PROJECTS = "projects.fdb";

        #endregion //private fields

        #region constructors and destructor

        /// <summary>
        /// Only creates workers, queues and event wiring; no database is touched until
        /// InitialyseSdkAsync runs.
        /// </summary>
        internal CategorizerServer()
        {
            InitPart_Initialize();
            InitPart_Database();
            InitPart_Categorize();
        }

        /// <summary>
        /// Disposes both managers and releases the MutualLDB instance. Every exception is swallowed
        /// because an exception escaping a finalizer ends the process.
        /// </summary>
        ~CategorizerServer()
        {
            try
            {
                if (managerCategory != null)
                {
                    managerCategory.Dispose();
                    managerCategory = null;
                }

                if (managerProject != null)
                {
                    managerProject.Dispose();
                    managerProject = null;
                }
                
                MutualLDB mLdb = MutualLDB.GetInstance();
                if (mLdb != null)
                    mLdb.Release();
            }
            catch (Exception){}
        }

        #endregion //constructors and destructor

        #region ICategorizerInterface Members

        //category
        public bool DeleteCategory(ICategory category)
        {
            // Any failure, including a null managerCategory when no project is open, is reported
            // as false.
            try
            {
                managerCategory.RemoveCategory(category.ident);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        //model doc
        public bool DeleteModelDoc(IModelDoc docModel)
        {
            try
            {
                // The manager needs both the document id and the id of the category that currently
                // holds it.
                managerCategory.RemoveModelDocument(docModel.ident, docModel.idCategory);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        //model doc
        public bool DocModelChangeCategory(IModelDoc docModel, int idCategoryNew)
        {
            try
            {
                managerCategory.ChangeModelDocumentCategory(docModel.ident,
                                  docModel.idCategory, idCategoryNew);
                // The client-side object is updated only after the manager call succeeded, so on
                // failure it still names its old category.
                docModel.idCategory = idCategoryNew;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        //close project
        public void ProjectActiveClose()
        {
            // Only the category manager is released; the project manager stays alive for further
            // ProjectOpen calls.
            if (managerCategory != null)
            {
                managerCategory.Dispose();
                managerCategory = null;
            }
        }

        //delete project
        public bool ProjectDelete(IProject project)
        {
            // Only CProjectImpl instances produced by this server carry what RemoveProject needs;
            // any other IProject returns false without a database call.
            CProjectImpl projectImpl = project as CProjectImpl;
            if (projectImpl == null)
                return false;

            try
            {
                managerProject.RemoveProject(projectImpl);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        //open project
        public bool ProjectOpen(IProject project)
        {
            // Closing first means a failed open leaves no project open, with managerCategory null.
            ProjectActiveClose();

            try
            {
                // A project that is not a CProjectImpl is passed on as null.
                managerCategory = managerProject.CreateFBCategoryManager(Ldb,
                     project as CProjectImpl);
            }
            catch (RenlatecDataProviderException ex)
            {
                // Data-provider errors reach the client as ExceptionServer with the provider's
                // error code; every other failure becomes false.
                throw new ExceptionServer(ex.Message, ex.ErrorCode);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        //read cat
        public List<ICategory> ReadColCategory()
        {
            // Entries of the returned queue that are not Category objects are skipped.
            List<ICategory> colCategory = new List<ICategory>();
            try
            {
                Queue queCategory = managerCategory.GetAllCategories();
                foreach (Object objItem in queCategory)
                {
                    Category category = objItem as Category;
                    if (category != null)
                        colCategory.Add(new CCategoryImpl(category));
                }
            }
            catch (Exception)
            {
                // Null rather than an empty list, so callers can tell a failure from a project
                // without categories.
                colCategory = null;
            }

            return colCategory;
        }

        //read proj
        public List<IProject> ReadColProject()
        {
            List<IProject> colProject = new List<IProject>();
            try
            {
                Queue queProject = managerProject.GetAllProjects();
                foreach (Object objItem in queProject)
                {
                    Project project = objItem as Project;
                    if (project != null)
                        colProject.Add(new CProjectImpl(project));
                }
            }
            catch (Exception)
            {
                // As with categories, null signals failure and an empty list means no projects.
                colProject = null;
            }

            return colProject;
        }

        //read model doc
        public List<IModelDoc> ReadColModelDoc(Int32 idCategory)
        {
            List<IModelDoc> colModelDoc = new List<IModelDoc>();
            try
            {
                Queue queModelDoc = managerCategory.GetModelDocuments(idCategory);
                foreach (Object objItem in queModelDoc)
                {
                    GalroTia.DataProvider.IndexDocumentInfo docModel = objItem as GalroTia.DataProvider.IndexDocumentInfo;
                    if (docModel != null)
                    {
                        // Each wrapper records the requested category id, since the provider's
                        // document info is wrapped together with it.
                        colModelDoc.Add(new CModelDocImpl(docModel, idCategory));
                    }
                }
            }
            catch (Exception)
            {
                // Returns null on failure; an empty list means the category has no model
                // documents.
                return null;
            }

            return colModelDoc;
        }

        //category
        public bool UpdateCategory(ICategory category)
        {
            // Only server-made CCategoryImpl objects can be updated; others return false
            // untouched.
            CCategoryImpl categoryImpl = category as CCategoryImpl;
            if (categoryImpl == null)
                return false;

            try
            {
                managerCategory.UpdateCategory(categoryImpl);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        //write proj
        public bool  WriteProject(String name, out IProject project)
        {
            // New projects are placed in gl.pathDatabase, the same directory that holds the
            // projects database.
            String path = gl.pathDatabase;
            CProjectImpl projectImpl = new CProjectImpl(name, path);
            // The out value is set before AddProject, so the ident check below returns false with
            // the object still assigned; only an exception resets it to null.
            project = projectImpl;
            try
            {
                managerProject.AddProject(projectImpl);
                // AddProject is expected to assign a positive ident; zero or less is treated as
                // not stored.
                if (projectImpl.ident <= 0)
                    return false;
            }
            catch (Exception)
            {
                project = null;
                return false;
            }

            return true;
        }

        #endregion //ICategorizerInterface Members

        #region protected methods

        //write category
        private bool WriteCategory(String name, String description, String specialInfo,
                                   out ICategory categoryOut)
        {
            // Null on every failure path, so callers may rely on it only when true is returned.
            categoryOut = null;

            //creating impl object
            CCategoryImpl category = new CCategoryImpl(name, description, specialInfo);

            //adding to database
            try
            {
                managerCategory.AddCategory(category);
                // A non-positive ident after AddCategory counts as a failed insert.
                if (category.ident <= 0)
                    return false;
            }
            catch (Exception)
            {
                return false;
            }

            categoryOut = category;

            return true;
        }

        //write model doc
        private bool WriteModelDoc(String path, Int32 idCategory, out IModelDoc docModelOut)
        {
            docModelOut = null;

            //creating impl object
            CModelDocImpl docModel = new CModelDocImpl(path, idCategory);

            //adding to database
            try
            {
                // The category id is passed both inside the wrapper and separately to the manager.
                managerCategory.AddModelDocument(docModel, idCategory);
                // Same rule as for categories: an ident of zero or less means the document was not
                // stored.
                if (docModel.ident <= 0)
                    return false;
            }
            catch (Exception)
            {
                return false;
            }

            docModelOut = docModel;

            return true;
        }

        #endregion //protected methods

        #region delegates

        public event delegateDatabase_ItemAdded eventDatabase_ItemAdded;

        public event delegateDatabase_ItemError eventDatabase_ItemError;

        public event delegateDatabase_Completed eventDatabase_Completed;
        #endregion //delegates

        #region ICategorizerInterface Members

        /// <summary>
        /// Enqueues every item before starting the worker, so a run already in progress also picks
        /// them up. stateThread is true when a run was already going. The lock keeps two callers
        /// from both seeing IsBusy false, since RunWorkerAsync throws when the worker is busy.
        /// </summary>
        public void ModelDocWrite(List<ModelDocInfo> colModelDoc, out bool stateThread)
        {
            foreach (ModelDocInfo item in colModelDoc)
            {
                queueModelDoc.Enqueue(item);
            }

            lock (threadDatabase)
            {
                stateThread = threadDatabase.IsBusy;
                if (!stateThread)
                    threadDatabase.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Single-item variant of the list overload below, without reporting the worker state.
        /// </summary>
        public void CategoryWrite(CategoryInfo infoCategory)
        {
            queueCategory.Enqueue(infoCategory);
            lock (threadDatabase)
                if (!threadDatabase.IsBusy)
                    threadDatabase.RunWorkerAsync();
        }

        /// <summary>
        /// Categories may carry model documents; those are queued only after their category is
        /// written and has an id.
        /// </summary>
        public void CategoryWrite(List<ServerInterface.CategoryInfo> colCategory, out bool stateThread)
        {
            foreach (ServerInterface.CategoryInfo item in colCategory)
            {
                queueCategory.Enqueue(item);
            }

            lock (threadDatabase)
            {
                stateThread = threadDatabase.IsBusy;
                if (!threadDatabase.IsBusy)
                    threadDatabase.RunWorkerAsync();
            }
        }

        #endregion //ICategorizerInterface Members

        #region InitPart_Database

        /// <summary>
        /// Chooses what the completion handler does after a failed item. WAIT_DECISION stops and
        /// raises the Completed event with the failed item. INFORM raises ItemError and restarts at
        /// once.
        /// </summary>
        private ACTION_FOR_ERROR             actionForError;
        private enum ACTION_FOR_ERROR { INFORM, WAIT_DECISION }

        /// <summary>
        /// Also serves as the lock object for every IsBusy check followed by RunWorkerAsync on this
        /// worker.
        /// </summary>
        private BackgroundWorker             threadDatabase;

        /// <summary>
        /// queueError holds failed CategoryInfo or ModelDocInfo items; queueReady holds the
        /// ICategory or IModelDoc objects written, one per progress report.
        /// </summary>
        private CQueueSafe<object>           queueError;
        private CQueueSafe<object>           queueReady;

        /// <summary>
        /// Pending work. Categories always drain before model documents.
        /// </summary>
        private CQueueSafe<CategoryInfo>     queueCategory;
        private CQueueSafe<ModelDocInfo>     queueModelDoc;

        private void InitPart_Database()
        {
            //queues
            queueError = new CQueueSafe<object>();
            queueReady = new CQueueSafe<object>();
            queueCategory = new CQueueSafe<CategoryInfo>();
            queueModelDoc = new CQueueSafe<ModelDocInfo>();
            //creating thread
            threadDatabase = new BackgroundWorker();
            // DoWork writes items, ProgressChanged turns each written item into
            // eventDatabase_ItemAdded, and RunWorkerCompleted decides between restart, stop and
            // the Completed event.
            threadDatabase.DoWork += new DoWorkEventHandler(threadModelDocs_DoWork);
            threadDatabase.RunWorkerCompleted += new RunWorkerCompletedEventHandler(threadDatabase_Completed);
            threadDatabase.ProgressChanged += new ProgressChangedEventHandler(threadModelDocs_ProgressChanged);
            threadDatabase.WorkerReportsProgress = true;
            threadDatabase.WorkerSupportsCancellation = true;

            //action for error
            actionForError = ACTION_FOR_ERROR.WAIT_DECISION;
        }

        /// <summary>
        /// When idle, it clears all four queues and returns false. When busy, it only requests
        /// cancellation; the worker stops after its current item and the completion handler drops
        /// the pending queues.
        /// </summary>
        public bool threadDatabase_CancelOperation()
        {
            if (!threadDatabase.IsBusy)
            {
                queueModelDoc.Clear();
                queueCategory.Clear();
                queueReady.Clear();
                queueError.Clear();
                return false;
            }

            threadDatabase.CancelAsync();
            return true;
        }

        /// <summary>
        /// Resumes with whatever is still queued, such as after an error stop under WAIT_DECISION;
        /// RunWorkerAsync throws if the worker is already running.
        /// </summary>
        public void  threadDatabase_Continue()
        {
            threadDatabase.RunWorkerAsync();
        }

        //write model doc
        private bool thread_WriteModelDoc()
        {
            // Called only from DoWork after checking Count, so the queue is non-empty here.
            ModelDocInfo docModelInfo = queueModelDoc.Dequeue();

            IModelDoc docModel;
            if (!WriteModelDoc(docModelInfo.path, docModelInfo.idCategory, out docModel))
            {
                // The failed item is kept so the completion handler can report it; returning false
                // ends the run.
                queueError.Enqueue(docModelInfo);
                return false;
            }

            queueReady.Enqueue(docModel);
            return true;
        }

        private bool thread_WriteCategory()
        {
            //reads
            CategoryInfo categoryInfo = queueCategory.Dequeue();

            ICategory category;
            if (!WriteCategory(categoryInfo.name, categoryInfo.description,
                               categoryInfo.specialInfo, out category))
            {
                queueError.Enqueue(categoryInfo);
                return false;
            }

            // The category is reported as ready before its documents are queued, so clients see it
            // before any of its documents.
            queueReady.Enqueue(category);

            //transfer model docs
            List<ModelDocInfo> colModelDoc = categoryInfo.GetColModelDoc();

            if (colModelDoc != null)
                foreach (ModelDocInfo item in colModelDoc)
                {
                    // Documents get the new category's id and join the end of the document queue.
                    // Categories are drained first, so with categories A (docs a1, a2) and B
                    // queued, the writes run A, B, a1, a2.
                    item.idCategory = category.ident;
                    queueModelDoc.Enqueue(item);
                }

            return true;
        }

        private void threadModelDocs_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;

            // Items queued by other callers during the run are drained in the same run.
            while (queueCategory.Count > 0 || queueModelDoc.Count > 0)
            {
                if (queueCategory.Count > 0)
                {
                    if (!thread_WriteCategory())
                    {
                        // Stopping on the first failure leaves later items queued for the
                        // completion handler to resume or drop.
                        e.Result = THREAD_RESULT_DATABASE.THREAD_STOPED_ERROR;
                        return;
                    }
                }
                else if (!thread_WriteModelDoc())
                {
                    e.Result = THREAD_RESULT_DATABASE.THREAD_STOPED_ERROR;
                    return;
                }

                //progress
                bw.ReportProgress(33);

                //cancel
                if (bw.CancellationPending)
                {
                    // Cancellation is checked only after an item, so the item in progress is
                    // always completed first.
                    e.Result = THREAD_RESULT_DATABASE.THREAD_STOPED;
                    return;
                }
            }

            e.Result = THREAD_RESULT_DATABASE.THREAD_COMPLETED;
        }

        private void threadDatabase_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            //convert event info
            EventArgs_Database_Completed eventArgs;
            // e.Result is read only when e.Error is null, because RunWorkerCompleted's Result
            // throws when DoWork ended with an exception.
            THREAD_RESULT_DATABASE rezult = (e.Error == null) ? (THREAD_RESULT_DATABASE)e.Result
                                                               : THREAD_RESULT_DATABASE.THREAD_STOPED_ERROR;
            
            eventArgs = new EventArgs_Database_Completed(rezult, e.Error);

            //exception in worker thread
            if (e.Error != null)
            {
                // After an unexpected exception, every queue is dropped, including ready items not
                // yet reported.
                queueModelDoc.Clear();
                queueCategory.Clear();
                queueReady.Clear();
                queueError.Clear();
            }
            //worker thread has finished his job. Error since something wrong
            else if (rezult == THREAD_RESULT_DATABASE.THREAD_STOPED_ERROR)
            {
                // Without a recorded failed item, the handler returns and no event is raised.
                if (queueError.Count <= 0)
                    return;

                // The completion event carries the failed item so the client can decide what to do
                // with it.
                eventArgs.itemError = queueError.Dequeue();

                //fill data for next item
                if (queueCategory.Count > 0)
                {
                    // The next item is shown by category name, or by file name only for a model
                    // document.
                    eventArgs.isNextItem     = true;
                    eventArgs.nameNextItem = queueCategory.Peek().name;
                }
                else if (queueModelDoc.Count > 0)
                {
                    eventArgs.isNextItem     = true;
                    eventArgs.nameNextItem   = Path.GetFileName(queueModelDoc.Peek().path);
                }

                //user decided to continue work after this event
                if (actionForError != ACTION_FOR_ERROR.WAIT_DECISION)
                {
                    // When not waiting for a decision, the client is told of the failure and the
                    // remaining items are written at once; this path raises no Completed event.
                    if (eventDatabase_ItemError != null)
                        eventDatabase_ItemError(eventArgs.itemError);
                    threadDatabase.RunWorkerAsync(); 
                    return;
                }
            }
            //items queued while the worker was finishing are written before the run completes
            else if (rezult == THREAD_RESULT_DATABASE.THREAD_COMPLETED && (queueCategory.Count > 0 || queueModelDoc.Count > 0))
            {
                // Another caller may have started the worker since this run ended, so IsBusy is
                // checked again under the lock.
                lock (threadDatabase)
                    if (!threadDatabase.IsBusy)
                        threadDatabase.RunWorkerAsync();
                return;
            }
            //worker was interupted from outside. Error since there are queu objects
            else if (rezult != THREAD_RESULT_DATABASE.THREAD_COMPLETED)
            {
                // A cancelled run drops pending work but keeps the ready and error queues.
                queueModelDoc.Clear();
                queueCategory.Clear();
            }

            //raise event
            if (eventDatabase_Completed != null)
                eventDatabase_Completed(eventArgs);
        }

        private void threadModelDocs_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Each progress report follows exactly one ready item, so one item is taken per call.
            if (queueReady.Count <= 0)
                return;

            // Dequeued before the subscriber check so ready items do not pile up while nobody
            // listens.
            Object obj = queueReady.Dequeue();

            //null checking
            if (eventDatabase_ItemAdded == null)
                return;

            //fill data for next item
            Boolean  isNextItem     = false;
            String   nameNextItem   = "";
            try
            {
                if (queueCategory.Count > 0)
                {
                    isNextItem     = true;
                    nameNextItem = queueCategory.Peek().name;
                }
                else if (queueModelDoc.Count > 0)
                {
                    isNextItem     = true;
                    nameNextItem = Path.GetFileName(queueModelDoc.Peek().path);
                }
            }
            //the worker, still running, took the last item meanwhile
            catch (InvalidOperationException)
            {
                isNextItem     = false;
                nameNextItem   = "";
            }

            EventArgs_Database_ItemAdded eventArgs;
            eventArgs  = new EventArgs_Database_ItemAdded(obj, isNextItem, nameNextItem);
       
            eventDatabase_ItemAdded(eventArgs);
        }
        #endregion //InitPart_Database

        #region InitPart_Initialize

        /// <summary>
        /// Runs the SDK and project-manager setup off the caller's thread.
        /// </summary>
        private BackgroundWorker  threadInitialize;

        private String pathLdb;
        private String pathPlugins;

        public event delegateInitialize_Completed eventInitialize_Completed; 

        private void InitPart_Initialize()
        {
            threadInitialize = new BackgroundWorker();
            threadInitialize.DoWork += new DoWorkEventHandler(threadInitialize_DoWork);
            threadInitialize.RunWorkerCompleted += new RunWorkerCompletedEventHandler(threadInitialize_Completed);
        }

        public void  SetPathSDK(String pathLdb_, String pathPlugins_)
        {
            pathLdb = pathLdb_;
            pathPlugins = pathPlugins_;
        }

        /// <summary>
        /// Must complete before project calls work; the outcome arrives through
        /// eventInitialize_Completed.
        /// </summary>
        public void  InitialyseSdkAsync()
        {
            threadInitialize.RunWorkerAsync();
        }

        private void threadInitialize_Completed(object sender, RunWorkerCompletedEventArgs e)
         {
             //handling it in our method
            try
            {
                if (eventInitialize_Completed != null)
                {
                    // Result is passed only when the worker did not throw, since reading it after
                    // an exception throws.
                    object objResult = (e.Error == null) ? e.Result : null;
                    eventInitialize_Completed(new EventArgs_Base(objResult, e.Error));
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// A relative dir is resolved against the process's current directory.
        /// </summary>
        private static String AddCurrentDir(String dir)
        {
            return Path.Combine(Directory.GetCurrentDirectory(), dir);
        }

        private void threadInitialize_DoWork(object sender, DoWorkEventArgs e)
        {
            // Set to success up front; each catch below overwrites it with its own code.
            e.Result = THREAD_RESULT_INITIALIZE.SUCCESS;

            try
            {
                //create MutualLDB object
                MutualLDB mLdb = MutualLDB.GetInstance();
                //obtain LDB object
                Ldb = mLdb.GetLDB();

                //create project manager
                String path = Path.Combine(gl.pathDatabase, NAME_DB_PROJECTS);
                // For example, with gl.pathDatabase equal to D:\db, the projects database is
                // D:\db\projects.fdb.
                managerProject = new ProjectManager("FBCategoryDriver", path);
            }
            catch (RenlatecLicenseException)
            {
                e.Result = THREAD_RESULT_INITIALIZE.LICENSE_ERROR;
            }
            catch (RenlatecDataProviderException ex)
            {
                e.Result = THREAD_RESULT_INITIALIZE.ERROR;
                // This rethrow ends DoWork with an exception, so the completion handler passes a
                // null result and the error.
                throw new ExceptionServer(ex.Message, ex.ErrorCode);
            }
            catch (FileLoadException)
            {
                // FileLoadException and FileNotFoundException are separate IOException types, so
                // these two catches do not shadow each other.
                e.Result = THREAD_RESULT_INITIALIZE.INCORRECT_LANGUAGE;
            }
            catch (FileNotFoundException)
            {
                e.Result = THREAD_RESULT_INITIALIZE.NOT_FOUND_LANGUAGE;
            }
            catch (Exception)
            {
                e.Result = THREAD_RESULT_INITIALIZE.ERROR;
            }
        }

        #endregion //InitPart_Initialize

        #region InitPart_Categorize

        public event delegateCategorize_ItemCategorized eventCategorize_ItemCategorized;

        public event delegateCategorize_ItemError eventCategorize_ItemError;

        public event delegateCategorize_Completed eventCategorize_Completed;

        private BackgroundWorker                      threadCategorizing;

        /// <summary>
        /// queueCategorize holds files waiting, queueCategorizeError the failed ones, and
        /// queueCategorizeReady the results waiting for their progress event.
        /// </summary>
        private CQueueSafe<FilePathInfo>              queueCategorize;
        private CQueueSafe<FilePathInfo>              queueCategorizeError;
        private CQueueSafe<FileCategorizedInfo>       queueCategorizeReady;

        private void InitPart_Categorize()
        {
            //queue
            queueCategorize = new CQueueSafe<FilePathInfo>();
            queueCategorizeError = new CQueueSafe<FilePathInfo>();
            queueCategorizeReady = new CQueueSafe<FileCategorizedInfo>();

            //creating thread
            threadCategorizing = new BackgroundWorker();
            threadCategorizing.DoWork += new DoWorkEventHandler(threadCategorizing_DoWork);
            threadCategorizing.RunWorkerCompleted += new RunWorkerCompletedEventHandler(threadCategorizing_Completed);
            threadCategorizing.ProgressChanged += new ProgressChangedEventHandler(threadCategorizing_ProgressChanged);
            threadCategorizing.WorkerReportsProgress = true;
            threadCategorizing.WorkerSupportsCancellation = true;
        }

        public bool threadCategorizing_IsBusy()
        {
            return threadCategorizing.IsBusy;
        }

        private void threadCategorizing_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;

            // Files added by Categorize during the run are processed in the same run.
            while (queueCategorize.Count > 0)
            {
                //categorize
                FilePathInfo infoFilePath = queueCategorize.Dequeue();
                List<CategoryProximity> colCategoryProximity;
                // False covers both no open project and an exception from the manager; either
                // stops the run with the file in the error queue.
                if (!Categorize(infoFilePath.Path, out colCategoryProximity))
                {
                    queueCategorizeError.Enqueue(infoFilePath);
                    e.Result = THREAD_RESULT_CATEGORIZING.THREAD_STOPED_ERROR;
                    return;
                }
                //catgorize failed?
                if (colCategoryProximity.Count <= 0)
                {
                    queueCategorizeError.Enqueue(infoFilePath);
                    e.Result = THREAD_RESULT_CATEGORIZING.THREAD_STOPED_ERROR;
                    return;
                }

                //converting formats
                List<ProximityInfo> colProximity = ColProximityConvert(colCategoryProximity);
                FileCategorizedInfo  infoFileCategorized;
                infoFileCategorized = new FileCategorizedInfo(infoFilePath, colProximity);
                queueCategorizeReady.Enqueue(infoFileCategorized);
                
                //progress
                bw.ReportProgress(33);

                //cancel
                if (bw.CancellationPending)
                {
                    // Cancellation takes effect only after the current file's result has been
                    // queued and reported.
                    e.Result = THREAD_RESULT_CATEGORIZING.THREAD_STOPED;
                    return;
                }
            }

            e.Result = THREAD_RESULT_CATEGORIZING.THREAD_COMPLETED;
        }

        private void threadCategorizing_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            //halt while event before thread is closed is raised
            Thread.Sleep(10);

            //convert event info
            EventArgs_Categorize_Completed eventArgs;
            // Same guard as in the database handler: Result is read only when Error is null.
            THREAD_RESULT_CATEGORIZING rezult = (e.Error == null) ? (THREAD_RESULT_CATEGORIZING)e.Result
                                                                   : THREAD_RESULT_CATEGORIZING.THREAD_STOPED_ERROR;
            eventArgs = new EventArgs_Categorize_Completed(rezult, e.Error);

            //exception in worker thread
            if (e.Error != null)
            {
                // Unlike the database worker, an exception here also drops the results not yet
                // reported.
                queueCategorize.Clear();
                queueCategorizeReady.Clear();
                queueCategorizeError.Clear();
            }
            //worker thread has finished his job. Error since something wrong
            else if (rezult == THREAD_RESULT_CATEGORIZING.THREAD_STOPED_ERROR)
            {
                // Without a recorded failed file, no event is raised.
                if (queueCategorizeError.Count <= 0)
                    return;

                FilePathInfo infoFilePath = queueCategorizeError.Dequeue();

                //raise event
                if (eventCategorize_ItemError != null)
                    eventCategorize_ItemError(new EventArgs_Categorize_ItemError(infoFilePath));
                // Categorization always continues after reporting a failed file. If nothing is
                // left, the restarted run ends at once with THREAD_COMPLETED, and only then is the
                // Completed event raised.
                lock (threadCategorizing)
                    if (!threadCategorizing.IsBusy)
                        threadCategorizing.RunWorkerAsync();
                return;
            }
            //files queued while the worker was finishing are categorized before the run completes
            else if (rezult == THREAD_RESULT_CATEGORIZING.THREAD_COMPLETED && (queueCategorize.Count > 0 || threadCategorizing.IsBusy))
            {
                // Rechecked under the lock because Categorize may already have started the worker.
                lock (threadCategorizing)
                    if (!threadCategorizing.IsBusy)
                        threadCategorizing.RunWorkerAsync();
                return;
            }
            else
            {
                // Reached on cancellation or on a completed run with an empty queue; in the
                // completed case, the clear changes nothing.
                queueCategorize.Clear();
            }

            //raise event
            if (eventCategorize_Completed != null)
                eventCategorize_Completed(eventArgs);
        }

        private void threadCategorizing_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // One result is queued before each progress report, so one is taken per call.
            if (queueCategorizeReady.Count <= 0)
                return;

            FileCategorizedInfo  fileCategorizedInfo;
            // Dequeued before the subscriber check so results are not kept when nobody listens.
            fileCategorizedInfo = queueCategorizeReady.Dequeue();

            //null checking
            if (eventCategorize_ItemCategorized == null)
                return;

            EventArgs_Categorize_ItemCategorized eventArgs;
            eventArgs = new EventArgs_Categorize_ItemCategorized(fileCategorizedInfo);
            eventCategorize_ItemCategorized(eventArgs);
        }

        /// <summary>
        /// Wraps each proximity in a ProximityImpl, keeping the manager's order.
        /// </summary>
        private List<ProximityInfo> ColProximityConvert(List<CategoryProximity> colProximity)
        {
            List<ProximityInfo> colProximityOut = new List<ProximityInfo>();

            foreach (CategoryProximity item in colProximity)
            {
                colProximityOut.Add(new ProximityImpl(item));
            }

            return colProximityOut;
        }

        private bool Categorize(String     pathFile,
                        out List<CategoryProximity> colProximity)
        {
            colProximity = null;

            // With no project open, the out list stays null; the caller returns before touching
            // it.
            if (managerCategory == null)
                return false;

            colProximity = new List<CategoryProximity>();

            //get categories
            Queue colCategoryProximity;
            try
            {
                colCategoryProximity = managerCategory.
                                    Categorize(pathFile);

                //convert
                foreach (Object item in colCategoryProximity)
                {
                    // Entries that are not CategoryProximity are skipped.
                    CategoryProximity categoryProximity = item as CategoryProximity;
                    if (categoryProximity != null)
                        colProximity.Add(categoryProximity);
                }
            }
            catch (Exception)
            {
                // Partial results are discarded, so a false return always comes with an empty
                // list.
                colProximity.Clear();
                return false;
            }

            return true;
        }

        #endregion //Categorize

        #region IProtection Members

        /// <summary>
        /// The IProtection members forward unchanged to the static Protection class.
        /// </summary>
        public string GetBuyNowUrl()
        {
            return Protection.GetBuyNowUrl();
        }

        public ProtectionInfo GetProtectionInfo()
        {
            return Protection.GetProtectionInfo();
        }

        public bool InstallKey(string name, string key)
        {
            return Protection.InstallKey(name, key);
        }

        public bool IsProtected(out string nameUser)
        {
            return Protection.IsProtected(out nameUser);
        }

        public bool IsReminderDaysLeft(out int daysLeft)
        {
            return Protection.IsReminderDaysLeft(out daysLeft);
        }

        #endregion

        #region ICategorizerInterface Members

        /// <summary>
        /// The key and copy checks run before anything is queued and throw ExceptionServer with
        /// code 2. For example, allowed 1 and impacted 2 throws, while equal counts pass. While the
        /// database worker is running, it returns false and queues nothing; otherwise it queues the
        /// files and starts the worker if idle.
        /// </summary>
        public bool Categorize(List<FilePathInfo> colFiles)
        {
            if (Protection.IsKeyExpired())
            {
                string message = Properties.Resources.msgError_TrialOver;
                throw new ServerInterface.ExceptionServer(message, 2);
            }

            int allowed;
            int impacted;
            if (Protection.IsAnotherAppCopy(out allowed, out impacted))
            {
                if (impacted > allowed)
                {
                    string message = string.Format(
                        Properties.Resources.msgError_CopyLimit,
                        allowed, impacted);
                    throw new ServerInterface.ExceptionServer(message, 2);
                }
            }

            if (threadDatabase.IsBusy)
                return false;

            //add file to queue
            foreach (FilePathInfo item in colFiles)
            {
                queueCategorize.Enqueue(item);
            }

            lock (threadCategorizing)
                if (!threadCategorizing.IsBusy)
                    threadCategorizing.RunWorkerAsync();

            return true;
        }

        #endregion //Categorize
    }
}
