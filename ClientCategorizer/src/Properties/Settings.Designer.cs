namespace ClientCategorizer.Properties {
    
    /// <summary>
    ///   The user's choices that the client keeps between runs.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool isDlg_ProjectSelect {
            get { return ((bool)(this["isDlg_ProjectSelect"])); }
            set { this["isDlg_ProjectSelect"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool isDlg_DeleteProject {
            get { return ((bool)(this["isDlg_DeleteProject"])); }
            set { this["isDlg_DeleteProject"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool isDlg_ResultsClear {
            get { return ((bool)(this["isDlg_ResultsClear"])); }
            set { this["isDlg_ResultsClear"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool isDlg_Exit {
            get { return ((bool)(this["isDlg_Exit"])); }
            set { this["isDlg_Exit"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool isDlg_ProjectNew {
            get { return ((bool)(this["isDlg_ProjectNew"])); }
            set { this["isDlg_ProjectNew"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool isUseWizard {
            get { return ((bool)(this["isUseWizard"])); }
            set { this["isUseWizard"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool isLoadLatestProject {
            get { return ((bool)(this["isLoadLatestProject"])); }
            set { this["isLoadLatestProject"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string nameLatestProject {
            get { return ((string)(this["nameLatestProject"])); }
            set { this["nameLatestProject"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int Threshold {
            get { return ((int)(this["Threshold"])); }
            set { this["Threshold"] = value; }
        }
    }
}
