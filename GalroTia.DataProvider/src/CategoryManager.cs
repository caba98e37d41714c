using System;
using System.Collections;

using GalroTia.Renlatec;
namespace GalroTia.DataProvider
{
    /// <summary>
    /// Manages categories in database and provides methods for attaching
    /// documents to categories. 
    /// </summary>
    public unsafe partial class CategoryManager : IIndex, ICategoryDB
    {
        private NsSemSDK.ICategoryManager* m_categoryDB;
        private NsSemSDK.IIndexManager*    m_modelIndexDB;
        private NsSemSDK.ICategorizer*     m_categorizer;
        private Indexer                    m_indexer;

        /// <summary>
        /// Opens the categories database of a project, with the index of its model documents.
        /// </summary>
        internal CategoryManager(LDB ldb, string path)
        {
            RenlatecDataProviderException.Call(() => { m_categoryDB = NsSemSDK.ICategoryManager.Create(path); });
            m_modelIndexDB = m_categoryDB->CreateIndex();
            m_categorizer = NsSemSDK.ICategorizer.Create(m_categoryDB);
            m_indexer = new Indexer(ldb);
        }

        /// <summary>
        /// Adds the category and sets its CategoryID.
        /// </summary>
        public void AddCategory(Category category)
        {
            category.CategoryID = RenlatecDataProviderException.Call(() =>
                m_categoryDB->AddCategory(category.Name, category.Description, category.SpecialInfo));
        }

        public void UpdateCategory(Category category)
        {
            RenlatecDataProviderException.Call(() =>
                m_categoryDB->UpdateCategory(category.CategoryID, category.Name, category.Description, category.SpecialInfo));
        }

        /// <summary>
        /// Removes the category with its model documents.
        /// </summary>
        public void RemoveCategory(int categoryId)
        {
            RenlatecDataProviderException.Call(() => m_categoryDB->RemoveCategory(categoryId));
        }

        /// <summary>
        /// Gets all categories as a queue of Category.
        /// </summary>
        public Queue GetAllCategories()
        {
            Queue categories = new Queue();
            foreach (NsSemSDK.Item item in m_categoryDB->GetCategories())
                categories.Enqueue(new Category { CategoryID = item.ID, Name = item.Name, Description = item.Text, SpecialInfo = item.Info });
            return categories;
        }

        /// <summary>
        /// Indexes the document's file into the category and sets its DocumentID.
        /// </summary>
        public void AddModelDocument(IndexDocumentInfo document, int categoryId)
        {
            document.DocumentID = RenlatecDataProviderException.Call(() =>
                m_modelIndexDB->AddDocument(categoryId, document.Path, document.SpecialInfo, m_indexer.IndexFile(document.Path)));
        }

        public void RemoveModelDocument(int documentId, int categoryId)
        {
            RenlatecDataProviderException.Call(() => m_modelIndexDB->RemoveDocument(documentId, categoryId));
        }

        public void ChangeModelDocumentCategory(int documentId, int categoryIdOld, int categoryIdNew)
        {
            RenlatecDataProviderException.Call(() => m_modelIndexDB->MoveDocument(documentId, categoryIdOld, categoryIdNew));
        }

        /// <summary>
        /// Gets the model documents of the category as a queue of IndexDocumentInfo.
        /// </summary>
        public Queue GetModelDocuments(int categoryId)
        {
            Queue documents = new Queue();
            foreach (NsSemSDK.Item item in m_modelIndexDB->GetDocuments(categoryId))
                documents.Enqueue(new IndexDocumentInfo { DocumentID = item.ID, Path = item.Name, SpecialInfo = item.Info });
            return documents;
        }

        /// <summary>
        /// Gets the document's proximity to each category that has model documents, as a queue of
        /// CategoryProximity.
        /// </summary>
        public Queue Categorize(string path)
        {
            return new Queue(RenlatecDataProviderException.Call(() => m_categorizer->Categorize(m_indexer.IndexFile(path))));
        }

        protected virtual void DoDispose()
        {
            if (m_categoryDB == null)
                return;
            NsSemSDK.ICategorizer.Release(m_categorizer);
            NsSemSDK.IIndexManager.Release(m_modelIndexDB);
            NsSemSDK.ICategoryManager.Release(m_categoryDB);
            m_categoryDB = null;
        }

        /// <summary>
        /// Gets pointer to SDK object associated with category manager.
        /// </summary>
        public virtual void* GetGategoryDB()
        {
            // Hands out the raw category store pointer held by this manager; callers must not use
            // it after Dispose.
            return m_categoryDB;
        }

        /// <summary>
        /// If category manager attached to index, because it accesses sential
        /// documents in same database, returns ponter to associated SDK object.
        /// </summary>
        public virtual void* GetIndex()
        {
            // Hands back the model index pointer, not the category store, so this manager can act
            // as an index over the same database.
            return m_modelIndexDB;
        }

        /// <summary>
        /// Call this member function to release all system resources associated
        /// with CategoryManager.
        /// </summary>
        public virtual void Dispose()
        {
            // Runs the shared release logic for the category, model index and categorizer
            // pointers, then suppresses finalization so they are not released a second time.
            DoDispose();
            GC.SuppressFinalize(this);
        }

    }
}
