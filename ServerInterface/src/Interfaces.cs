using System;
using System.Collections.Generic;

namespace ServerInterface
{
    /// <summary>
    /// What the service (CategorizerServer) and its client-side proxy (CategorizerClient) both
    /// offer: projects, categories, model documents, categorizing and the events of their threads.
    /// </summary>
    public interface ICategorizerInterface
    {
        bool DeleteCategory(ICategory category);
        bool DeleteModelDoc(IModelDoc docModel);
        bool DocModelChangeCategory(IModelDoc docModel, int idCategoryNew);
        void ProjectActiveClose();
        bool ProjectDelete(IProject project);
        bool ProjectOpen(IProject project);
        List<ICategory> ReadColCategory();
        List<IProject> ReadColProject();
        List<IModelDoc> ReadColModelDoc(Int32 idCategory);
        bool UpdateCategory(ICategory category);
        bool WriteProject(String name, out IProject project);
        void ModelDocWrite(List<ModelDocInfo> colModelDoc, out bool stateThread);
        void CategoryWrite(CategoryInfo infoCategory);
        void CategoryWrite(List<CategoryInfo> colCategory, out bool stateThread);
        bool threadDatabase_CancelOperation();
        void threadDatabase_Continue();
        void InitialyseSdkAsync();
        bool Categorize(List<FilePathInfo> colFiles);
        bool threadCategorizing_IsBusy();

        event delegateDatabase_ItemAdded eventDatabase_ItemAdded;
        event delegateDatabase_ItemError eventDatabase_ItemError;
        event delegateDatabase_Completed eventDatabase_Completed;
        event delegateInitialize_Completed eventInitialize_Completed;
        event delegateCategorize_ItemCategorized eventCategorize_ItemCategorized;
        event delegateCategorize_ItemError eventCategorize_ItemError;
        event delegateCategorize_Completed eventCategorize_Completed;
    }

    public interface IProtection
    {
        string GetBuyNowUrl();
        ProtectionInfo GetProtectionInfo();
        bool InstallKey(string name, string key);
        bool IsProtected(out string nameUser);
        bool IsReminderDaysLeft(out int daysLeft);
    }

    public interface ICategory
    {
        int ident { get; }
        string name { get; set; }
        string description { get; set; }
    }

    public interface IModelDoc
    {
        int ident { get; }
        int idCategory { get; set; }
        string path { get; }
        string name { get; }
        string info { get; }
    }

    public interface IProject
    {
        string name { get; }
    }

    /// <summary>
    /// The well-known object the service publishes; each call hands out a categorizer of its own.
    /// </summary>
    public abstract class CategorizerFactory : MarshalByRefObject
    {
        public abstract ICategorizerInterface GetCategorizerObj();
    }

    /// <summary>
    /// The state of the licence as the service reads it from the protection library.
    /// </summary>
    [Serializable]
    public class ProtectionInfo
    {
        public bool isRegistered;
        public bool isProtected;
        public bool isExpired;
        public bool isAnotherCopy;
        public int copiesAllowed;
        public int copiesRunning;
        public bool isReminderDaysLeft;
        public int daysLeft;
    }

    public enum THREAD_RESULT_INITIALIZE
    {
        SUCCESS,
        ERROR,
        LICENSE_ERROR,
        NOT_FOUND_LANGUAGE,
        INCORRECT_LANGUAGE,
        ERRKEY = LICENSE_ERROR,
        ERRFILENOTEXIST = NOT_FOUND_LANGUAGE,
        ERRFILELOAD = INCORRECT_LANGUAGE
    }

    public enum THREAD_RESULT_DATABASE
    {
        THREAD_COMPLETED,
        THREAD_STOPED,
        THREAD_STOPED_ERROR,
        ERRITEM = THREAD_STOPED_ERROR
    }

    public enum THREAD_RESULT_CATEGORIZING
    {
        THREAD_COMPLETED,
        THREAD_STOPED,
        THREAD_STOPED_ERROR
    }
}
