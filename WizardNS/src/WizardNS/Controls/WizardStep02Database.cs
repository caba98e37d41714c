/*
 * Variant of the project-name page whose first navigation button cancels the wizard instead of
 * stepping back, for runs where this page is shown first.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using WizardNS.Controls.Helpers;
using WizardNS.Logics;
using WizardNS.Properties;
using System.Runtime.Remoting.Channels.Tcp;
using Common;

namespace WizardNS.Controls
{
    public class WizardStep02Database : WizardStep02
    {
        public WizardStep02Database(WizardNS.Logics.WizardInfo info, WizardNS.Logics.delegateCheckProject funcCheckNameProject)
            : base(info, funcCheckNameProject) { }
        protected override void OnNavigationButton1(object sender, EventArgs e)
        {
            stepCancel();
        }
    }
}
