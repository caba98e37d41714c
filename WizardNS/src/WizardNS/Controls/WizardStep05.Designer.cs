namespace WizardNS.Controls
{
    partial class WizardStep05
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
            this.label5 = new System.Windows.Forms.Label();
            this.labelSummary = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonArray1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxMain
            // 
            this.groupBoxMain.Controls.Add(this.label2);
            this.groupBoxMain.Controls.Add(this.labelSummary);
            this.groupBoxMain.Controls.Add(this.label5);
            this.groupBoxMain.Text = "";
            this.groupBoxMain.Controls.SetChildIndex(this.buttonNavigation1, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.buttonNavigation2, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.buttonNavigation3, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.label5, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.labelSummary, 0);
            this.groupBoxMain.Controls.SetChildIndex(this.label2, 0);
            // 
            // buttonNavigation3
            // 
            this.buttonNavigation3.Text = "Finish";
            this.buttonNavigation3.TabIndex = 0;
            this.buttonNavigation3.Click += new System.EventHandler(this.OnNavigationButton3);
            // 
            // buttonNavigation2
            // 
            this.buttonNavigation2.Text = "Add another category";
            this.buttonNavigation2.Click += new System.EventHandler(this.OnNavigationButton2);
            // 
            // buttonNavigation1
            // 
            this.buttonNavigation1.TabIndex = 2;
            this.buttonNavigation1.Click += new System.EventHandler(this.OnNavigationButton1);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(29, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(140, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "The category is ready.";
            // 
            // labelSummary
            // 
            this.labelSummary.AutoSize = true;
            this.labelSummary.Location = new System.Drawing.Point(29, 60);
            this.labelSummary.Name = "labelSummary";
            this.labelSummary.Size = new System.Drawing.Size(300, 26);
            this.labelSummary.TabIndex = 4;
            this.labelSummary.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(420, 26);
            this.label2.TabIndex = 5;
            this.label2.Text = "Click \"Add another category\" to add one more category to the project,\r\nor click Finish to create the project.";
            // 
            // WizardStep05
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 366);
            this.GroupBoxMainText = "";
            this.Name = "WizardStep05";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Project Wizard: Step 5";
            this.VisibleChanged += new System.EventHandler(this.OnPageVisibleChanged);
            this.groupBoxMain.ResumeLayout(false);
            this.groupBoxMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonArray1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelSummary;
        private System.Windows.Forms.Label label2;
    }
}
