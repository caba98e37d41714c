using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClientCategorizer
{
    /// <summary>
    /// A message box with a "don't ask again" check box; each button returns its DialogResult.
    /// </summary>
    public partial class DlgMessageWithCheckbox : CDlgResizableLabel
    {
        private MessageBoxButtons buttons;

        public DlgMessageWithCheckbox(string text, string checkboxText)
        {
            InitializeComponent();
            SetMessageStyles();
            checkBoxNoAsk.Text = checkboxText ?? "";
            InitializeLabelText(labelMessage, text ?? "");
            Buttons = MessageBoxButtons.OK;
        }

        /// <summary>
        /// The caption of the window.
        /// </summary>
        public string Title
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }

        /// <summary>
        /// The buttons shown: Yes and No for YesNo, otherwise OK.
        /// </summary>
        public MessageBoxButtons Buttons
        {
            get
            {
                return buttons;
            }
            set
            {
                buttons = value;
                bool isYesNo = value == MessageBoxButtons.YesNo;
                pictureBoxIcon.Image = (isYesNo ? SystemIcons.Question : SystemIcons.Information).ToBitmap();
                buttonYes.Visible = isYesNo;
                SetButton(buttonYes, DialogResult.Yes, "&Yes");
                SetButton(buttonNoOrOK, isYesNo ? DialogResult.No : DialogResult.OK, isYesNo ? "&No" : "OK");
                AcceptButton = isYesNo ? buttonYes : buttonNoOrOK;
                CancelButton = buttonNoOrOK;
                ActiveControl = (Button)AcceptButton;
            }
        }

        /// <summary>
        /// Whether the user checked the "don't ask again" box.
        /// </summary>
        public bool isChecked
        {
            get
            {
                return checkBoxNoAsk.Checked;
            }
            set
            {
                checkBoxNoAsk.Checked = value;
            }
        }

        private static void SetButton(Button button, DialogResult result, string text)
        {
            button.DialogResult = result;
            button.Name = "button" + result;
            button.Text = text;
        }
    }
}
