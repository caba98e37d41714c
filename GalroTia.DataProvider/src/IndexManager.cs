using System;

using GalroTia.Renlatec;
namespace GalroTia.DataProvider
{
    /// <summary>
    /// Manages document search index.
    /// </summary>
    public unsafe partial class IndexManager : IIndex
    {
        private NsSemSDK.IIndexManager* m_index;
        private Indexer m_indexer;

        protected virtual void DoDispose()
        {
            if (m_index == null)
                return;
            NsSemSDK.IIndexManager.Release(m_index);
            m_index = null;
        }

        /// <summary>
        /// Gets pointer to SDK object associated with index manager.
        /// </summary>
        public virtual void* GetIndex()
        {
            // Hands out the raw SDK pointer the manager holds; it stays valid only until Dispose
            // releases it.
            return m_index;
        }

        /// <summary>
        /// Call this member function to release all system resources associated
        /// with IndexManager.
        /// </summary>
        public virtual void Dispose()
        {
            // Resources are released first, then finalization is suppressed, so a later finalizer
            // pass does not release them twice.
            DoDispose();
            GC.SuppressFinalize(this);
        }
    }
}
