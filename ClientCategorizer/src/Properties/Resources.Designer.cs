namespace ClientCategorizer.Properties {
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ClientCategorizer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap categAdd {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("categAdd", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap categAdd_x32 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("categAdd_x32", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap categDelete {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("categDelete", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap categDelete_x32 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("categDelete_x32", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap categEdit {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("categEdit", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap categEdit_x32 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("categEdit_x32", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap categorize_x32 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("categorize_x32", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap dbAdd {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dbAdd", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap dbAdd_x32 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dbAdd_x32", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap dbDelete {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dbDelete", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap dbSelect {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dbSelect", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap docAdd {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("docAdd", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap docDelete_x32 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("docDelete_x32", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap docModelAdd {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("docModelAdd", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap docModelAdd_x32 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("docModelAdd_x32", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap docModelDelete {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("docModelDelete", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap docModelDelete_x32 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("docModelDelete_x32", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unknown error occurred while categorizing documents..
        /// </summary>
        internal static string errCategorize_Unknown {
            get {
                return ResourceManager.GetString("errCategorize_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is not enough disk space for the projects database..
        /// </summary>
        internal static string errInitialize_DiskSpace {
            get {
                return ResourceManager.GetString("errInitialize_DiskSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The linguistic database was not found. Please reinstall Renlatec Categorizer..
        /// </summary>
        internal static string errInitialize_FileAbsent {
            get {
                return ResourceManager.GetString("errInitialize_FileAbsent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The linguistic database can't be loaded. Please reinstall Renlatec Categorizer..
        /// </summary>
        internal static string errInitialize_FileLoad {
            get {
                return ResourceManager.GetString("errInitialize_FileLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The linguistic modules can't be loaded..
        /// </summary>
        internal static string errInitialize_General {
            get {
                return ResourceManager.GetString("errInitialize_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The licence of the linguistic modules is not valid..
        /// </summary>
        internal static string errInitialize_License {
            get {
                return ResourceManager.GetString("errInitialize_License", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have no permission to write the projects database..
        /// </summary>
        internal static string errInitialize_Permition {
            get {
                return ResourceManager.GetString("errInitialize_Permition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The folder for the category '{0}' can't be created..
        /// </summary>
        internal static string errtResultCopyDir_General {
            get {
                return ResourceManager.GetString("errtResultCopyDir_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have no permission to create the folder for the category '{0}'..
        /// </summary>
        internal static string errtResultCopyDir_Permition {
            get {
                return ResourceManager.GetString("errtResultCopyDir_Permition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The path of the folder for the category '{0}' is too long..
        /// </summary>
        internal static string errtResultCopyDir_TooLong {
            get {
                return ResourceManager.GetString("errtResultCopyDir_TooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document '{0}' can't be copied..
        /// </summary>
        internal static string errtResultCopyFile_General {
            get {
                return ResourceManager.GetString("errtResultCopyFile_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An input/output error occurred while copying the document '{0}'..
        /// </summary>
        internal static string errtResultCopyFile_IO {
            get {
                return ResourceManager.GetString("errtResultCopyFile_IO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have no permission to copy the document '{0}'..
        /// </summary>
        internal static string errtResultCopyFile_Permition {
            get {
                return ResourceManager.GetString("errtResultCopyFile_Permition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The path of the document '{0}' is too long..
        /// </summary>
        internal static string errtResultCopyFile_TooLong {
            get {
                return ResourceManager.GetString("errtResultCopyFile_TooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The project can't be created..
        /// </summary>
        internal static string errWizard_General {
            get {
                return ResourceManager.GetString("errWizard_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Renlatec Categorizer.
        /// </summary>
        internal static string msgCaption {
            get {
                return ResourceManager.GetString("msgCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A category with this name already exists..
        /// </summary>
        internal static string msgCategoryNameDuplicate {
            get {
                return ResourceManager.GetString("msgCategoryNameDuplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Don't ask me again.
        /// </summary>
        internal static string msgCheckBox {
            get {
                return ResourceManager.GetString("msgCheckBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose the folder to copy the categorized documents into..
        /// </summary>
        internal static string msgChooseFolder_Copy {
            get {
                return ResourceManager.GetString("msgChooseFolder_Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose the folder to move the categorized documents into..
        /// </summary>
        internal static string msgChooseFolder_Move {
            get {
                return ResourceManager.GetString("msgChooseFolder_Move", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The connection to the service is restored..
        /// </summary>
        internal static string msgConnectionRestore {
            get {
                return ResourceManager.GetString("msgConnectionRestore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to enter a registration key?.
        /// </summary>
        internal static string msgEnterKey {
            get {
                return ResourceManager.GetString("msgEnterKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The category can't be removed..
        /// </summary>
        internal static string msgError_CategoryDelete {
            get {
                return ResourceManager.GetString("msgError_CategoryDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unknown error occurred while writing to the project..
        /// </summary>
        internal static string msgError_DatabaseUnknown {
            get {
                return ResourceManager.GetString("msgError_DatabaseUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The model document can't be removed..
        /// </summary>
        internal static string msgError_ModelDocDelete {
            get {
                return ResourceManager.GetString("msgError_ModelDocDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The project can't be opened..
        /// </summary>
        internal static string msgError_ProjectOpen {
            get {
                return ResourceManager.GetString("msgError_ProjectOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The licence information can't be read..
        /// </summary>
        internal static string msgError_Protection {
            get {
                return ResourceManager.GetString("msgError_Protection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unknown error occurred while copying the documents..
        /// </summary>
        internal static string msgError_ResultCopyUnknown {
            get {
                return ResourceManager.GetString("msgError_ResultCopyUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thank you for registering Renlatec Categorizer..
        /// </summary>
        internal static string msgKeyInstalled {
            get {
                return ResourceManager.GetString("msgKeyInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The registration key is not valid..
        /// </summary>
        internal static string msgKeyRefused {
            get {
                return ResourceManager.GetString("msgKeyRefused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Renlatec Categorizer service is not installed. Please reinstall Renlatec Categorizer..
        /// </summary>
        internal static string msgServiceNotInstalled {
            get {
                return ResourceManager.GetString("msgServiceNotInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Renlatec Categorizer service can't be started..
        /// </summary>
        internal static string msgServiceUnableToStart {
            get {
                return ResourceManager.GetString("msgServiceUnableToStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The trial period expired..
        /// </summary>
        internal static string msgTrialOver {
            get {
                return ResourceManager.GetString("msgTrialOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RenlatecCategorizer.
        /// </summary>
        internal static string nameService {
            get {
                return ResourceManager.GetString("nameService", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap recategorize_x32 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("recategorize_x32", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap resultCopy_x32 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("resultCopy_x32", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap resultMove_x32 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("resultMove_x32", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to remove the category '{0}' with its model documents?.
        /// </summary>
        internal static string tmplCategoryDelete {
            get {
                return ResourceManager.GetString("tmplCategoryDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Renlatec Categorizer runs {1} copies, but the licence allows {0}..
        /// </summary>
        internal static string tmplCopyLimit {
            get {
                return ResourceManager.GetString("tmplCopyLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to remove the model document '{0}'?.
        /// </summary>
        internal static string tmplDocModelDelete {
            get {
                return ResourceManager.GetString("tmplDocModelDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document {0} is already in the results..
        /// </summary>
        internal static string tmplFileDuplicate {
            get {
                return ResourceManager.GetString("tmplFileDuplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete the project '{0}'?.
        /// </summary>
        internal static string tmplProjectDelete {
            get {
                return ResourceManager.GetString("tmplProjectDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A project can hold no more than {0} categories..
        /// </summary>
        internal static string tmplRestriction_CountCategory {
            get {
                return ResourceManager.GetString("tmplRestriction_CountCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No more than {0} documents can be categorized at a time..
        /// </summary>
        internal static string tmplRestriction_CountFile {
            get {
                return ResourceManager.GetString("tmplRestriction_CountFile", resourceCulture);
            }
        }
    }
}
