using System;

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
