namespace WizardNS.Controls
{
    partial class WizardStep01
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
            this.label3 = new System.Windows.Forms.Label();
            this.m_showWizard = new System.Windows.Forms.CheckBox();
            this.groupBoxMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonArray1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxMain
            // 
            this.groupBoxMain.Controls.Add(this.m_showWizard);
            this.groupBoxMain.Controls.Add(this.label3);
            this.groupBoxMain.Controls.Add(this.label2);
            this.groupBoxMain.Controls.Add(this.label1);
            this.groupBoxMain.Text = "";
            this.groupBoxMain.Controls.SetChildIndex(this.buttonNavigation1, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.buttonNavigation2, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.buttonNavigation3, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.label1, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.label2, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.label3, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.m_showWizard, 0);
            // 
            // buttonNavigation3
            // 
            this.buttonNavigation3.Click += new System.EventHandler(this.OnNavigationButton3);
            // 
            // buttonNavigation2
            // 
            this.buttonNavigation2.Click += new System.EventHandler(this.OnNavigationButton2);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(29, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(226, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Welcome to Renlatec Categorizer!";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(420, 39);
            this.label2.TabIndex = 5;
            this.label2.Text = "The program sorts documents into the categories of a project. This wizard helps you\r\ncreate your first project: give it a name, then add categories and the model\r\ndocuments that show what each category is about.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Click Next to start.";
            // 
            // m_showWizard
            // 
            this.m_showWizard.AutoSize = true;
            this.m_showWizard.Location = new System.Drawing.Point(32, 210);
            this.m_showWizard.Name = "m_showWizard";
            this.m_showWizard.Size = new System.Drawing.Size(160, 17);
            this.m_showWizard.TabIndex = 3;
            this.m_showWizard.Text = "Show this wizard at start";
            this.m_showWizard.UseVisualStyleBackColor = true;
            this.m_showWizard.CheckedChanged += new System.EventHandler(this.OnShowWizardCheckedChanged);
            // 
            // WizardStep01
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 366);
            this.GroupBoxMainText = "";
            this.Name = "WizardStep01";
            this.Text = "Project Wizard: Step 1";
            this.VisibleChanged += new System.EventHandler(this.OnPageVisibleChanged);
            this.groupBoxMain.ResumeLayout(false);
            this.groupBoxMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonArray1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox m_showWizard;
    }
}
