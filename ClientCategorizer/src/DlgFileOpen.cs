using System;
using System.Windows.Forms;

namespace ClientCategorizer
{
    /// <summary>
    /// The choice of one or more files to open: a thin wrapper of OpenFileDialog with
    /// Multiselect. An empty initial directory, title or filter leaves OpenFileDialog's default.
    /// </summary>
    public class DlgFileOpen
    {
        private readonly OpenFileDialog dialog;

        public DlgFileOpen(string initialDirectory, string title, string filter)
        {
            dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            dialog.RestoreDirectory = true;
            if (!string.IsNullOrEmpty(initialDirectory))
            {
                dialog.InitialDirectory = initialDirectory;
            }
            if (!string.IsNullOrEmpty(title))
            {
                dialog.Title = title;
            }
            if (!string.IsNullOrEmpty(filter))
            {
                dialog.Filter = filter;
            }
        }

        /// <summary>
        /// The files chosen (full paths); empty before the dialog is shown or when it is cancelled.
        /// </summary>
        public string[] FileNames
        {
            get
            {
                return dialog.FileNames;
            }
        }

        public DialogResult ShowDialog()
        {
            return dialog.ShowDialog();
        }
    }
}
