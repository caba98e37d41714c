using System;
using System.Windows.Forms;
using WizardNS.Controls.Helpers;
using WizardNS.Logics;

namespace WizardNS.Controls
{
    /// <summary>
    /// A category's name and description. Next adds the category to info.Categories, or updates
    /// the one this page created last when the user came back to it with Back.
    /// </summary>
    public partial class WizardStep03 : WizardBase
    {
        public WizardStep03(WizardNS.Logics.WizardInfo info) : base(info)
        {
            InitializeComponent();
        }
        /// <summary>
        /// Shown again after Back (the current category is edited) or after "Add another category"
        /// (no current category: the fields start empty).
        /// </summary>
        private void OnPageVisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible) return;
            WizardCategory category = info.CurrentCategory;
            m_nameCategory.Text = (category != null) ? category.Name : string.Empty;
            m_description.Text = (category != null) ? category.Description : string.Empty;
            m_nameCategory.Focus();
        }
        /// <summary>
        /// A name longer than FileLogger.SYMBOLS_CATEGORY_NAME, or one another category already
        /// has (case-insensitive), shows a message and keeps the page open.
        /// </summary>
        private bool IsNameCategoryValid(string name)
        {
            if (name.Length > Common.FileLogger.SYMBOLS_CATEGORY_NAME)
            {
                string msg = string.Format("Category name is too long (no more than {0} symbols)", Common.FileLogger.SYMBOLS_CATEGORY_NAME);
                MessageBox.Show(msg, WizardNS.Properties.Resources.msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            foreach (WizardCategory item in info.Categories)
            {
                if (item != info.CurrentCategory && string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show("A category with this name already exists", WizardNS.Properties.Resources.msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            return true;
        }
        // Back
        private void OnNavigationButton1(object sender, EventArgs e)
        {
            stepPrev();
        }
        // Next
        private void OnNavigationButton2(object sender, EventArgs e)
        {
            string name = m_nameCategory.Text.Trim();
            if (name == string.Empty) return;
            if (!IsNameCategoryValid(name))
            {
                m_nameCategory.Focus();
                return;
            }
            WizardCategory category = info.CurrentCategory;
            if (category == null)
            {
                category = new WizardCategory();
                info.Categories.Add(category);
                info.CurrentCategory = category;
            }
            category.Name = name;
            category.Description = m_description.Text;
            stepNext();
        }
        // Cancel
        private void OnNavigationButton3(object sender, EventArgs e)
        {
            if (IsCancelAskUser()) stepCancel();
        }
        private void OnNameCategoryTextChanged(object sender, EventArgs e)
        {
            this.NextNavigationButton.Enabled = (m_nameCategory.Text.Trim() != string.Empty);
        }
    }
}
