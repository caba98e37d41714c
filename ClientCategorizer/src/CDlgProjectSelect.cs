using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ServerInterface;

namespace ClientCategorizer
{
    /// <summary>
    /// Lets the user choose the project to open at start, and whether the latest project is
    /// opened without asking next time.
    /// </summary>
    public partial class CDlgProjectSelect : Form
    {
        // The projects in the order of the list box, so an item's index finds its project.
        private readonly List<IProject> colProject;

        public CDlgProjectSelect(List<IProject> projects, IProject current)
        {
            InitializeComponent();

            colProject = new List<IProject>();
            if (projects != null)
            {
                foreach (IProject item in projects)
                {
                    if (item != null)
                    {
                        colProject.Add(item);
                    }
                }
            }
            colProject.Sort(ProjectSortFunction);

            listBoxProjects.BeginUpdate();
            foreach (IProject item in colProject)
            {
                listBoxProjects.Items.Add(item.name ?? "");
            }
            listBoxProjects.EndUpdate();

            int index = IndexOfProject(current);
            if (index < 0 && colProject.Count > 0)
            {
                index = 0;
            }
            listBoxProjects.SelectedIndex = index;
            UpdateButtons();
        }

        /// <summary>
        /// Whether the latest project is loaded at start without this dialog.
        /// </summary>
        public bool IsLoadProject
        {
            get
            {
                return checkBoxLoadProject.Checked;
            }
            set
            {
                checkBoxLoadProject.Checked = value;
            }
        }

        /// <summary>
        /// The project chosen, or null when none is selected.
        /// </summary>
        public IProject project
        {
            get
            {
                int index = listBoxProjects.SelectedIndex;
                if (index < 0 || index >= colProject.Count)
                {
                    return null;
                }
                return colProject[index];
            }
        }

        private static int ProjectSortFunction(IProject pr1, IProject pr2)
        {
            return string.Compare(pr1.name, pr2.name, StringComparison.CurrentCulture);
        }

        private int IndexOfProject(IProject current)
        {
            if (current == null)
            {
                return -1;
            }
            for (int i = 0; i < colProject.Count; i++)
            {
                if (ReferenceEquals(colProject[i], current) ||
                    string.Equals(colProject[i].name, current.name, StringComparison.Ordinal))
                {
                    return i;
                }
            }
            return -1;
        }

        private void UpdateButtons()
        {
            buttonOK.Enabled = project != null;
        }

        private void listBoxProjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void listBoxProjects_DoubleClick(object sender, EventArgs e)
        {
            if (project == null)
            {
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
