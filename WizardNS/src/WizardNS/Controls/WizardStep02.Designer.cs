namespace WizardNS.Controls
{
    partial class WizardStep02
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
            this.m_nameDB = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBoxMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonArray1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxMain
            // 
            this.groupBoxMain.Controls.Add(this.label5);
            this.groupBoxMain.Controls.Add(this.label4);
            this.groupBoxMain.Controls.Add(this.m_nameDB);
            this.groupBoxMain.Controls.Add(this.label2);
            this.groupBoxMain.Controls.Add(this.label1);
            this.groupBoxMain.Text = "";
            this.groupBoxMain.Controls.SetChildIndex(this.buttonNavigation1, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.buttonNavigation2, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.buttonNavigation3, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.label1, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.label2, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.m_nameDB, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.label4, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.label5, 0);
            // 
            // buttonNavigation3
            // 
            this.buttonNavigation3.Enabled = false;
            this.buttonNavigation3.Text = "Finish";
            this.buttonNavigation3.Click += new System.EventHandler(this.OnNavigationButton3);
            // 
            // buttonNavigation2
            // 
            this.buttonNavigation2.Enabled = false;
            this.buttonNavigation2.Click += new System.EventHandler(this.OnNavigationButton2);
            // 
            // buttonNavigation1
            // 
            this.buttonNavigation1.TabIndex = 3;
            this.buttonNavigation1.Click += new System.EventHandler(this.OnNavigationButton1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(35, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Project name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(35, 156);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Notes:";
            // 
            // m_nameDB
            // 
            this.m_nameDB.Location = new System.Drawing.Point(38, 123);
            this.m_nameDB.Name = "m_nameDB";
            this.m_nameDB.Size = new System.Drawing.Size(190, 20);
            this.m_nameDB.TabIndex = 0;
            this.m_nameDB.TextChanged += new System.EventHandler(this.databasenameTextBox_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(35, 176);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(362, 26);
            this.label4.TabIndex = 7;
            this.label4.Text = "A created project will be added to the list of projects (on the Projects menu).\r\nYou can select it among other available projects, work within it, or delete it.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(186, 26);
            this.label5.TabIndex = 9;
            this.label5.Text = "Specify a project name and click Next\r\nto add categories.";
            // 
            // WizardStep02
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 366);
            this.GroupBoxMainText = "";
            this.Name = "WizardStep02";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Project Wizard: Step 2";
            this.groupBoxMain.ResumeLayout(false);
            this.groupBoxMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonArray1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_nameDB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
    }
}
