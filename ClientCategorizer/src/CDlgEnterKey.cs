using System;
using System.Windows.Forms;

namespace ClientCategorizer
{
    /// <summary>
    /// The entry of the licence: the user's name and the key. OK (enabled when both are
    /// filled) returns DialogResult.OK.
    /// </summary>
    public partial class CDlgEnterKey : Form
    {
        public CDlgEnterKey()
        {
            InitializeComponent();
            UpdateButtons();
        }

        /// <summary>
        /// The user's name, without leading and trailing blanks.
        /// </summary>
        public string UserName
        {
            get
            {
                return textBoxUserName.Text.Trim();
            }
            set
            {
                textBoxUserName.Text = value ?? "";
            }
        }

        /// <summary>
        /// The licence key, without leading and trailing blanks.
        /// </summary>
        public string Key
        {
            get
            {
                return textBoxKey.Text.Trim();
            }
            set
            {
                textBoxKey.Text = value ?? "";
            }
        }

        private void UpdateButtons()
        {
            buttonOK.Enabled = UserName.Length > 0 && Key.Length > 0;
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }
    }
}
