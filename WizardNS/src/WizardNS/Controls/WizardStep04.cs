using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WizardNS.Controls.Helpers;
using WizardNS.Logics;

namespace WizardNS.Controls
{
    /// <summary>
    /// The model documents of the current category (the one step 3 created last), chosen as files.
    /// </summary>
    public partial class WizardStep04 : WizardBase
    {
        public WizardStep04(WizardNS.Logics.WizardInfo info) : base(info)
        {
            InitializeComponent();
        }
        private WizardCategory Category { get { return info.CurrentCategory; } }

        /// <summary>
        /// Adds the paths the current category does not hold yet. The Add button passes the files
        /// chosen in the dialog.
        /// </summary>
        internal void AddFiles(IEnumerable<string> paths)
        {
            if (Category == null) return;
            foreach (string path in paths)
            {
                if (!Category.ModelDocuments.Contains(path))
                    Category.ModelDocuments.Add(path);
            }
            RefreshPage();
        }
        private void RefreshPage()
        {
            m_documents.BeginUpdate();
            m_documents.Items.Clear();
            if (Category != null)
            {
                labelCategory.Text = string.Format("Model documents of the category \"{0}\":", Category.Name);
                foreach (string path in Category.ModelDocuments)
                    m_documents.Items.Add(path);
            }
            m_documents.EndUpdate();
            this.NextNavigationButton.Enabled = (m_documents.Items.Count > 0);
            m_remove.Enabled = (m_documents.Items.Count > 0);
        }
        private void OnPageVisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible) RefreshPage();
        }
        private void OnAddClick(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK) return;
            AddFiles(openFileDialog1.FileNames);
        }
        private void OnRemoveClick(object sender, EventArgs e)
        {
            if (Category == null) return;
            List<string> selected = new List<string>();
            foreach (object item in m_documents.SelectedItems)
                selected.Add((string)item);
            foreach (string path in selected)
                Category.ModelDocuments.Remove(path);
            RefreshPage();
        }
        // Back
        private void OnNavigationButton1(object sender, EventArgs e)
        {
            stepPrev();
        }
        // Next: a category needs at least one model document.
        private void OnNavigationButton2(object sender, EventArgs e)
        {
            if (Category == null || Category.ModelDocuments.Count == 0) return;
            stepNext();
        }
        // Cancel
        private void OnNavigationButton3(object sender, EventArgs e)
        {
            if (IsCancelAskUser()) stepCancel();
        }
    }
}
