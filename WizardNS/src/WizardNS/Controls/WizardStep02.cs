/*
 * Project-name page of the wizard. The text box is bound to the shared info's DatabaseName, and
 * Next and Finish are enabled only while the name is usable. Both buttons validate the name before
 * closing the page.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using WizardNS.Controls.Helpers;
using WizardNS.Logics;
using WizardNS.Properties;
using System.Runtime.Remoting.Channels.Tcp;
using Common;

namespace WizardNS.Controls
{
    public partial class WizardStep02 : WizardBase
    {
        public bool CloseOnClick=false;        
        WizardNS.Logics.delegateCheckProject callIsProjectExist = null;
        public WizardStep02(WizardNS.Logics.WizardInfo info, WizardNS.Logics.delegateCheckProject funcCheckNameProject):base(info)
        {
            // May be null; IsNameDbValid then skips the duplicate-name check.
            callIsProjectExist = funcCheckNameProject;
            InitializeComponent();            
            // Must follow InitializeComponent, which creates m_nameDB; the binding writes the
            // typed name back to info.DatabaseName.
            m_nameDB.DataBindings.Add("Text", info, "DatabaseName");
        }
        /// <summary>
        /// Runs its checks in order: a disallowed character, then length, then whether the project
        /// already exists. The first failure shows a message and returns false.
        /// </summary>
        private bool IsNameDbValid()
        {
            string txt;
            int pos = 0;


            txt = this.m_nameDB.Text;

            // pos indexes the untrimmed text, so it matches the text box contents and can be used
            // to select the offending character.
            if (Common.FileLogger.IsEscapeCharPresent(txt, ref pos))
            {
                string msg = string.Format("Symbol {{{0}}} is unvalid", txt[pos]);
                // Найден недопустимый символ
                m_nameDB.Select(pos, 1);
                m_nameDB.Focus();
                MessageBox.Show(msg, WizardNS.Properties.Resources.msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }
            if (IsDbNameLengthValid(txt) == false)
            {
                MessageBox.Show("Project name is too long", WizardNS.Properties.Resources.msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false; // Длина имени проекта больше допустимой
            }
            if (this.callIsProjectExist != null)
            {
                // The trimmed name is checked, so " abc " is treated as "abc".
                if (this.callIsProjectExist(this.m_nameDB.Text.Trim()) == true)
                {
                    MessageBox.Show(WizardNS.Properties.Resources.msgDBExist, WizardNS.Properties.Resources.msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            return true;
        }
        protected virtual void OnNavigationButton1(object sender, EventArgs e)
        {
             stepPrev();
        }
        // Next
        private void OnNavigationButton2(object sender, EventArgs e)
        {
            if (!IsNameDbValid()) return;
            stepNext();
        }
        // Finish
        private void OnNavigationButton3(object sender, EventArgs e)
        {
            if(!IsNameDbValid()) return;
            stepFinish();
        }
        private void databasenameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Text made only of spaces is empty after Trim, so both buttons stay disabled.
            this.FinishNavigationButton.Enabled = (PathHelper.TrimBadPathChars(this.m_nameDB.Text.Trim())!=string.Empty);
            this.NextNavigationButton.Enabled = (PathHelper.TrimBadPathChars(this.m_nameDB.Text.Trim()) != string.Empty); 
        }
        /// <summary>
        /// The name must be strictly under 80 characters after trimming: 79 passes, 80 fails.
        /// </summary>
        private bool IsDbNameLengthValid(string name) { return (name.Trim().Length < 80);}
    }
}
