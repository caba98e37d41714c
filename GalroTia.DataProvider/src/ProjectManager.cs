using System;
using System.Collections;
using System.IO;
using GalroTia.Renlatec;

namespace GalroTia.DataProvider
{
    /// <summary>
    /// Manages projects.
    /// </summary>
    public unsafe partial class ProjectManager : IDisposable
    {
        private NsSemSDK.IProjectManager* m_projectManager;

        /// <summary>
        /// Opens the projects database of the given file, creating it when missing.
        /// </summary>
        public ProjectManager(string driverName, string path)
        {
            RenlatecDataProviderException.Call(() => { m_projectManager = NsSemSDK.IProjectManager.Create(driverName, path); });
        }

        /// <summary>
        /// Gets all projects as a queue of Project.
        /// </summary>
        public Queue GetAllProjects()
        {
            Queue projects = new Queue();
            foreach (NsSemSDK.Item item in m_projectManager->GetProjects())
                projects.Enqueue(new Project { ProjectID = item.ID, Name = item.Name, Path = item.Text });
            return projects;
        }

        /// <summary>
        /// Adds the project and sets its ProjectID.
        /// </summary>
        public void AddProject(Project project)
        {
            project.ProjectID = RenlatecDataProviderException.Call(() => m_projectManager->AddProject(project.Name, project.Path));
        }

        /// <summary>
        /// Removes the project with its categories and model documents.
        /// </summary>
        public void RemoveProject(Project project)
        {
            RenlatecDataProviderException.Call(() => m_projectManager->RemoveProject(project.ProjectID));
            File.Delete(GetCategoryDatabasePath(project));
        }

        /// <summary>
        /// Opens the categories database of the project.
        /// </summary>
        public CategoryManager CreateFBCategoryManager(LDB ldb, Project project)
        {
            return new CategoryManager(ldb, GetCategoryDatabasePath(project));
        }

        private static string GetCategoryDatabasePath(Project project)
        {
            return System.IO.Path.Combine(project.Path, "project" + project.ProjectID + ".fdb");
        }

        protected virtual void DoDispose()
        {
            if (m_projectManager == null)
                return;
            NsSemSDK.IProjectManager.Release(m_projectManager);
            m_projectManager = null;
        }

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
