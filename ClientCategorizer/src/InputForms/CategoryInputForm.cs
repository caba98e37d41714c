using System;
using System.Windows.Forms;
using Common;

namespace ClientCategorizer.InputForms
{
    /// <summary>
    /// Asks whether name may be the name of the category idCategory (0 for a new one); when
    /// it may not, the method tells the user why and returns false.
    /// </summary>
    public delegate bool delegateCheckNameCategory(string name, int idCategory);

    /// <summary>
    /// The name and description of a category, for a new one or one to edit.
    /// </summary>
    public partial class CategoryInputForm : Form
    {
        private readonly delegateCheckNameCategory checkName;

        public CategoryInputForm(delegateCheckNameCategory checkName)
        {
            InitializeComponent();
            this.checkName = checkName;
            IdCategory = 0;
        }

        /// <summary>
        /// The name of the category, without leading and trailing blanks.
        /// </summary>
        public string NameCateg
        {
            get
            {
                return textBoxName.Text.Trim();
            }
            set
            {
                textBoxName.Text = value ?? "";
            }
        }

        /// <summary>
        /// The description of the category.
        /// </summary>
        public string Description
        {
            get
            {
                return textBoxDescription.Text;
            }
            set
            {
                textBoxDescription.Text = value ?? "";
            }
        }

        /// <summary>
        /// The identifier of the category edited, 0 for a new category.
        /// </summary>
        public int IdCategory { get; set; }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string name = NameCateg;
            if (name.Length == 0)
            {
                gl.MessageShow(
                    "Please enter the name of the category.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning
                );
                FocusName();
                return;
            }
            if (name.Length > FileLogger.SYMBOLS_CATEGORY_NAME)
            {
                gl.MessageShow(
                    string.Format(
                        "The name of a category may not be longer than {0} characters.",
                        FileLogger.SYMBOLS_CATEGORY_NAME
                    ),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning
                );
                FocusName();
                return;
            }
            if (checkName != null && !checkName(name, IdCategory))
            {
                // The check has told the user why.
                FocusName();
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void FocusName()
        {
            textBoxName.Focus();
            textBoxName.SelectAll();
        }
    }
}
