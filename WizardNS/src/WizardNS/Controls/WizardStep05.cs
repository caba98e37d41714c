using System;
using System.Windows.Forms;
using WizardNS.Controls.Helpers;
using WizardNS.Logics;

namespace WizardNS.Controls
{
    /// <summary>
    /// The category is ready. Next starts another category (WizardClass goes back to step 3),
    /// Finish ends the wizard.
    /// </summary>
    public partial class WizardStep05 : WizardBase
    {
        public WizardStep05(WizardNS.Logics.WizardInfo info) : base(info)
        {
            InitializeComponent();
            // "Add another category" needs a wider Next button; Back moves left with it and both
            // keep the designer's gap.
            int gap = FinishNavigationButton.Left - NextNavigationButton.Right;
            NextNavigationButton.Width = NextNavigationButton.Width * 2;
            NextNavigationButton.Left = FinishNavigationButton.Left - gap - NextNavigationButton.Width;
            BackNavigationButton.Left = NextNavigationButton.Left - gap - BackNavigationButton.Width;
        }
        private void OnPageVisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible) return;
            WizardCategory category = info.CurrentCategory;
            if (category == null) return;
            labelSummary.Text = string.Format(
                "The category \"{0}\" with {1} model document(s) is ready.\r\nIt will be created in the project \"{2}\".",
                category.Name, category.ModelDocuments.Count, info.DatabaseName);
        }
        // Back
        private void OnNavigationButton1(object sender, EventArgs e)
        {
            stepPrev();
        }
        // Add another category: step 3 starts with empty fields.
        private void OnNavigationButton2(object sender, EventArgs e)
        {
            info.CurrentCategory = null;
            stepNext();
        }
        // Finish
        private void OnNavigationButton3(object sender, EventArgs e)
        {
            stepFinish();
        }
    }
}
