using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClientCategorizer
{
    /// <summary>
    /// A message box with a "don't ask again" check box. Buttons chooses the buttons as for
    /// MessageBox; each one returns its DialogResult (Yes, No, OK, ...).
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
        /// The buttons shown, right-aligned in the order MessageBox shows them.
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
                switch (value)
                {
                    case MessageBoxButtons.OKCancel:
                        SetButtons(SystemIcons.Question, DialogResult.OK, DialogResult.Cancel);
                        break;
                    case MessageBoxButtons.YesNo:
                        SetButtons(SystemIcons.Question, DialogResult.Yes, DialogResult.No);
                        break;
                    case MessageBoxButtons.YesNoCancel:
                        SetButtons(SystemIcons.Question, DialogResult.Yes, DialogResult.No, DialogResult.Cancel);
                        break;
                    case MessageBoxButtons.RetryCancel:
                        SetButtons(SystemIcons.Warning, DialogResult.Retry, DialogResult.Cancel);
                        break;
                    case MessageBoxButtons.AbortRetryIgnore:
                        SetButtons(SystemIcons.Warning, DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore);
                        break;
                    default:
                        buttons = MessageBoxButtons.OK;
                        SetButtons(SystemIcons.Information, DialogResult.OK);
                        break;
                }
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

        private void SetButtons(Icon icon, params DialogResult[] results)
        {
            pictureBoxIcon.Image = icon.ToBitmap();

            Button[] slots = { buttonFirst, buttonSecond, buttonThird };
            int offset = slots.Length - results.Length;
            Button buttonAccept = null;
            Button buttonCancel = null;
            Button buttonNo = null;

            for (int i = 0; i < slots.Length; i++)
            {
                Button slot = slots[i];
                int index = i - offset;
                if (index < 0)
                {
                    slot.Visible = false;
                    slot.DialogResult = DialogResult.None;
                    continue;
                }
                DialogResult result = results[index];
                slot.Visible = true;
                slot.DialogResult = result;
                slot.Name = "button" + result;
                slot.Text = ButtonText(result);
                if (buttonAccept == null)
                {
                    buttonAccept = slot;
                }
                if (result == DialogResult.Cancel)
                {
                    buttonCancel = slot;
                }
                if (result == DialogResult.No)
                {
                    buttonNo = slot;
                }
            }
            if (buttonCancel == null)
            {
                buttonCancel = buttonNo;
            }
            if (buttonCancel == null && results.Length == 1)
            {
                buttonCancel = buttonAccept;
            }
            AcceptButton = buttonAccept;
            CancelButton = buttonCancel;
            ActiveControl = buttonAccept;
        }

        private static string ButtonText(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.Yes:
                    return "&Yes";
                case DialogResult.No:
                    return "&No";
                case DialogResult.Cancel:
                    return "Cancel";
                case DialogResult.Retry:
                    return "&Retry";
                case DialogResult.Abort:
                    return "&Abort";
                case DialogResult.Ignore:
                    return "&Ignore";
                default:
                    return "OK";
            }
        }
    }
}
