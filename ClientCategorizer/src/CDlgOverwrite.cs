using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClientCategorizer
{
    /// <summary>
    /// Asks whether to overwrite a file that exists in the destination folder: Yes (AR_YES),
    /// Yes to All (AR_ALL), No (AR_NO), No to All (AR_KEIN) or Cancel (AR_CANCEL).
    /// </summary>
    public partial class CDlgOverwrite : CDlgResizableLabel
    {
        public CDlgOverwrite(string fileName)
        {
            InitializeComponent();
            action = ACTION_RESULT_COPY.AR_CANCEL;
            pictureBoxIcon.Image = SystemIcons.Question.ToBitmap();
            SetMessageStyles();
            string text = string.Format(
                "The file \"{0}\" already exists in the destination folder.\nDo you want to overwrite it?",
                fileName
            );
            InitializeLabelText(labelMessage, text);
        }

        /// <summary>
        /// The button pressed; AR_CANCEL when the window is closed otherwise.
        /// </summary>
        public ACTION_RESULT_COPY action { get; private set; }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            action = ACTION_RESULT_COPY.AR_YES;
        }

        private void buttonYesAll_Click(object sender, EventArgs e)
        {
            action = ACTION_RESULT_COPY.AR_ALL;
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            action = ACTION_RESULT_COPY.AR_NO;
        }

        private void buttonNoAll_Click(object sender, EventArgs e)
        {
            action = ACTION_RESULT_COPY.AR_KEIN;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            action = ACTION_RESULT_COPY.AR_CANCEL;
        }
    }
}
