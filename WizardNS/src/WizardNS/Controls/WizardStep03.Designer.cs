namespace WizardNS.Controls
{
    partial class WizardStep03
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_nameCategory = new System.Windows.Forms.TextBox();
            this.m_description = new System.Windows.Forms.TextBox();
            this.groupBoxMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonArray1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxMain
            // 
            this.groupBoxMain.Controls.Add(this.m_description);
            this.groupBoxMain.Controls.Add(this.m_nameCategory);
            this.groupBoxMain.Controls.Add(this.label5);
            this.groupBoxMain.Controls.Add(this.label2);
            this.groupBoxMain.Controls.Add(this.label1);
            this.groupBoxMain.Text = "";
            this.groupBoxMain.Controls.SetChildIndex(this.buttonNavigation1, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.buttonNavigation2, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.buttonNavigation3, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.label1, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.label2, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.label5, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.m_nameCategory, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.m_description, 0);
            // 
            // buttonNavigation3
            // 
            this.buttonNavigation3.TabIndex = 5;
            this.buttonNavigation3.Click += new System.EventHandler(this.OnNavigationButton3);
            // 
            // buttonNavigation2
            // 
            this.buttonNavigation2.Enabled = false;
            this.buttonNavigation2.TabIndex = 2;
            this.buttonNavigation2.Click += new System.EventHandler(this.OnNavigationButton2);
            // 
            // buttonNavigation1
            // 
            this.buttonNavigation1.TabIndex = 4;
            this.buttonNavigation1.Click += new System.EventHandler(this.OnNavigationButton1);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(300, 26);
            this.label5.TabIndex = 6;
            this.label5.Text = "Specify a category name and a description, then click Next\r\nto add model documents to the category.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(35, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Category name:";
            // 
            // m_nameCategory
            // 
            this.m_nameCategory.Location = new System.Drawing.Point(38, 90);
            this.m_nameCategory.Name = "m_nameCategory";
            this.m_nameCategory.Size = new System.Drawing.Size(300, 20);
            this.m_nameCategory.TabIndex = 0;
            this.m_nameCategory.TextChanged += new System.EventHandler(this.OnNameCategoryTextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(35, 122);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Description:";
            // 
            // m_description
            // 
            this.m_description.Location = new System.Drawing.Point(38, 142);
            this.m_description.Multiline = true;
            this.m_description.Name = "m_description";
            this.m_description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_description.Size = new System.Drawing.Size(460, 88);
            this.m_description.TabIndex = 1;
            // 
            // WizardStep03
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 366);
            this.GroupBoxMainText = "";
            this.Name = "WizardStep03";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Project Wizard: Step 3";
            this.VisibleChanged += new System.EventHandler(this.OnPageVisibleChanged);
            this.groupBoxMain.ResumeLayout(false);
            this.groupBoxMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonArray1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox m_nameCategory;
        private System.Windows.Forms.TextBox m_description;
    }
}
