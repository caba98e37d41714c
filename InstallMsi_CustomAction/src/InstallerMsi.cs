using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;

namespace InstallMsi_CustomAction
{
    /// <summary>
    /// RunInstaller(true) lets the installer tools find and run this class. OnCommitted runs only
    /// after the install is committed, so the installed files are already in place.
    /// </summary>
    [RunInstaller(true)]
    public class InstallerMsi : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Parameter that asks to start the installed file:
        /// RenlatecCategorizer.exe
        /// </summary>
        private readonly string nameLaunchClient = "IS_LAUNCH";
        /// <summary>
        /// Parameter that asks to open the installed file:
        /// readme.txt
        /// </summary>
        private readonly string nameReadme = "IS_README";
        /// <summary>
        /// Parameter that asks to open the installed file:
        /// What's New in Renlatec Categorizer v1.2.txt
        /// </summary>
        private readonly string nameWhatsNew = "IS_WHATSNEW";
        /// <summary>
        /// Required Designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public InstallerMsi()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call custom actions
        /// </summary>
        protected override void OnCommitted(IDictionary stateSaved)
        {
            //--- get installed file names ---
            string pathInstalled = Path.GetDirectoryName(Context.Parameters["assemblypath"]);

            //--- Check whether we start 'readme'?
            if (Context.Parameters.ContainsKey(nameReadme))
            {
                // Only the exact string "1" opens the file. A missing key, an empty value or any
                // other text skips it.
                if (Context.Parameters[nameReadme] == "1")
                {
                    //--- Build full file path and start 'readme.txt' ---
                    string fileReadme = Path.Combine(pathInstalled, "readme.txt");
                    // Process.Start opens the text file with the program the shell associates with
                    // it. All paths are built from the folder of this custom action assembly, so
                    // the files must be installed beside it.
                    Process.Start(fileReadme);
                }
            }
            //--- Check whether we start 'What's New'?
            if (Context.Parameters.ContainsKey(nameWhatsNew))
            {
                if (Context.Parameters[nameWhatsNew] == "1")
                {
                    //--- Build full file path and start 'What's New in Renlatec Categorizer v1.2.txt' ---
                    string whatsNew = Path.Combine(pathInstalled, "What's New in Renlatec Categorizer v1.2.txt");
                    // If an earlier Process.Start throws, for example because a file is missing,
                    // this step and the later ones never run.
                    Process.Start(whatsNew);
                }
            }
            //--- Check whether we start 'Renlatec Categorizer'?
            if (Context.Parameters.ContainsKey(nameLaunchClient))
            {
                if (Context.Parameters[nameLaunchClient] == "1")
                {
                    //--- Build full file path and start 'RenlatecCategorizer.exe' ---
                    string categorizerApp = Path.Combine(pathInstalled, "RenlatecCategorizer.exe");
                    // The application is started but not waited on, so setup can finish while it
                    // keeps running.
                    Process.Start(categorizerApp);
                }
            }
        }
    }
}
