using System;


namespace GalroTia.DataProvider
{
    /// <summary>
    /// Manages projects.
    /// </summary>
    public unsafe partial class ProjectManager : IDisposable
    {
        private NsSemSDK.IProjectManager* m_projectManager;

        /// <summary>
        /// Call this member function to release all system resources associated
        /// with ProjectManager.
        /// </summary>
        public virtual void Dispose()
        {
            // Releases the project store before suppressing finalization, so the finalizer never
            // releases the same pointer again.
            DoDispose();
            GC.SuppressFinalize(this);
        }
    }
}
