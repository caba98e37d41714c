using System;
using System.Windows.Forms;
using WizardNS.Controls.Helpers;
using WizardNS.Logics;

namespace WizardNS.Controls
{
    /// <summary>
    /// The first-run welcome page. Its check box is the "show this wizard at start" choice.
    /// </summary>
    public partial class WizardStep01 : WizardBase
    {
        public WizardStep01(WizardNS.Logics.WizardInfo info) : base(info)
        {
            InitializeComponent();
            this.UsedNavigationButtons = UsedNavigationButtonsEnum.Next | UsedNavigationButtonsEnum.Cancel;
            m_showWizard.Checked = info.IsShowWizard;
        }
        // The page is shown again after Back from step 2, so it reads the choice anew.
        private void OnPageVisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible) m_showWizard.Checked = info.IsShowWizard;
        }
        // Every change goes straight to info, so it holds on Next, Cancel and Escape alike.
        private void OnShowWizardCheckedChanged(object sender, EventArgs e)
        {
            info.IsShowWizard = m_showWizard.Checked;
        }
        // Next
        private void OnNavigationButton2(object sender, EventArgs e)
        {
            stepNext();
        }
        // Cancel
        private void OnNavigationButton3(object sender, EventArgs e)
        {
            if (IsCancelAskUser()) stepCancel();
        }
    }
}
