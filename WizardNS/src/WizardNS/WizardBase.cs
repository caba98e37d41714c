/*
 * Base form for wizard pages. Subclasses close a page through stepNext, stepPrev, stepCancel or
 * stepFinish. Each one sets DialogResult, which closes a form shown with ShowDialog, and sets the
 * action that the caller reads after ShowDialog returns. Escape is routed to stepCancel through
 * form-level key preview. The navigation-button properties map three physical buttons to four
 * roles, with Cancel and Finish sharing one button.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using WizardNS;
using WizardNS.Logics;
namespace WizardNS
{
    public partial class WizardBase : Form
    {

        public delegate void delegateNextStep(object form);
        public event delegateNextStep eventStepNext;
        public event delegateNextStep eventStepPrev;
        public event delegateNextStep eventStepCancel;
        public event delegateNextStep eventStepFinish;
        //
        public WIZARD_ACTION action { get; set; }

        /// <summary>
        /// Set only by the public constructor; the protected constructor leaves it null.
        /// </summary>
        protected WizardNS.Logics.WizardInfo info;

        /// <summary>
        /// Does not hook FormClosed or KeyDown, so forms built this way get neither Escape handling
        /// nor re-enabling on close.
        /// </summary>
        protected WizardBase()
        {
            action = WIZARD_ACTION.WA_NONE;
            InitializeComponent();
        }
        public WizardBase(WizardNS.Logics.WizardInfo info_)
        {
            info = info_;
            action = WIZARD_ACTION.WA_NONE;
            InitializeComponent();
            this.FormClosed += new FormClosedEventHandler(this.OnFormClosed);
            this.KeyDown += new KeyEventHandler(OnKeyDown);
            // KeyPreview lets the form see Escape before the focused control does.
            this.KeyPreview = true;
        }

        protected void stepNext()
        {
            // Retry closes the page and tells the caller to navigate; action says which way.
            DialogResult = DialogResult.Retry;
            action = WIZARD_ACTION.WA_NEXT;
        }

        protected void stepPrev()
        {
            DialogResult = DialogResult.Retry;
            action = WIZARD_ACTION.WA_PREV;
        }

        protected void stepCancel()
        {
            // Cancel makes the caller's navigation loop end without another page.
            DialogResult = DialogResult.Cancel;
            action = WIZARD_ACTION.WA_CANCEL;
        }

        protected void stepFinish()
        {
            DialogResult = DialogResult.OK;
            action = WIZARD_ACTION.WA_FINISH;
        }

        // Ловим Ecape
        void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the page with Cancel, whichever control has focus.
            if (e.KeyCode == Keys.Escape) stepCancel();
        }

        /// <summary>
        /// Returns true only when the user answers Yes. The message is the tmplCancelWizard
        /// template filled with the current DatabaseName.
        /// </summary>
        protected bool IsCancelAskUser()
        {
            string msg = string.Format(WizardNS.Properties.Resources.tmplCancelWizard, info.DatabaseName);
            DialogResult dr = MessageBox.Show(msg, WizardNS.Properties.Resources.msgCaption,
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr != DialogResult.Yes)
                return false;
            else
                return true;
        }
        // * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * *//
        // * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * //
        #region " Свойства и функции care form for Wizard"

        public string GroupBoxMainText { get { return this.groupBoxMain.Text; } set { groupBoxMain.Text = value; } }

        /// <summary>
        /// Hides all three buttons, then shows and relabels each one whose flag is set. Cancel and
        /// Finish are the same button, so with both flags it ends up labelled "Finish". For
        /// example, Back|Next shows "Back" and "Next" and leaves button 3 hidden.
        /// </summary>
        public WizardNS.Controls.Helpers.UsedNavigationButtonsEnum UsedNavigationButtons
        {
            set
            {
                foreach (Button btn in this.NavigationButtons)
                    btn.Visible = false;

                if ((value & WizardNS.Controls.Helpers.UsedNavigationButtonsEnum.Back) == WizardNS.Controls.Helpers.UsedNavigationButtonsEnum.Back)
                {
                    this.BackNavigationButton.Visible = true;
                    this.BackNavigationButton.Text = "Back";
                }
                if ((value & WizardNS.Controls.Helpers.UsedNavigationButtonsEnum.Next) == WizardNS.Controls.Helpers.UsedNavigationButtonsEnum.Next)
                {
                    this.NextNavigationButton.Visible = true;
                    this.NextNavigationButton.Text = "Next";
                }
                if ((value & WizardNS.Controls.Helpers.UsedNavigationButtonsEnum.Cancel) == WizardNS.Controls.Helpers.UsedNavigationButtonsEnum.Cancel)
                {
                    this.CancelNavigationButton.Visible = true;
                    this.CancelNavigationButton.Text = "Cancel";
                }
                if ((value & WizardNS.Controls.Helpers.UsedNavigationButtonsEnum.Finish) == WizardNS.Controls.Helpers.UsedNavigationButtonsEnum.Finish)
                {
                    this.FinishNavigationButton.Visible = true;
                    this.FinishNavigationButton.Text = "Finish";
                }
            }
        }

        public Button BackNavigationButton { get { return buttonNavigation1; } }
        public Button NextNavigationButton { get { return this.buttonNavigation2; } }
        public Button CancelNavigationButton { get { return this.buttonNavigation3; } }
        /// <summary>
        /// Same control as CancelNavigationButton; its text and click handler decide which role it
        /// plays.
        /// </summary>
        public Button FinishNavigationButton { get { return this.buttonNavigation3; } }
        private IEnumerable<Button> NavigationButtons { get { return new Button[] { this.buttonNavigation1, this.buttonNavigation2, this.buttonNavigation3 }; } }
        
        // обработка закрытия формы
        void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Re-enables the form on close, so a later ShowDialog of the same instance starts
            // enabled.
            this.Enabled = true;
        }
        
        #endregion
        // * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * *//
        // * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * *//
    }
    
}
