using System;
using System.ComponentModel;
using System.Threading;

namespace ServerInterface
{
    public delegate void delegateInitialize_Completed(EventArgs_Base args);
    public delegate void delegateServerStart_Completed(EventArgs_ServerStart args);
    public delegate void delegateDatabase_ItemAdded(EventArgs_Database_ItemAdded args);
    public delegate void delegateDatabase_ItemError(object item);
    public delegate void delegateDatabase_Completed(EventArgs_Database_Completed args);
    public delegate void delegateCategorize_ItemCategorized(EventArgs_Categorize_ItemCategorized args);
    public delegate void delegateCategorize_ItemError(EventArgs_Categorize_ItemError args);
    public delegate void delegateCategorize_Completed(EventArgs_Categorize_Completed args);

    [Serializable]
    public class EventArgs_Base : EventArgs
    {
        public object Result;
        public Exception Error;

        public EventArgs_Base(object result, Exception error)
        {
            Result = result;
            Error = error;
        }
    }

    [Serializable]
    public class EventArgs_ServerStart : EventArgs_Base
    {
        public EventArgs_ServerStart(object result, Exception error) : base(result, error) { }
    }

    [Serializable]
    public class EventArgs_Database_ItemAdded : EventArgs
    {
        public object itemAdded;
        public bool isNextItem;
        public string nameNextItem;

        public EventArgs_Database_ItemAdded(object item, bool isNext, string nameNext)
        {
            itemAdded = item;
            isNextItem = isNext;
            nameNextItem = nameNext;
        }
    }

    [Serializable]
    public class EventArgs_Database_Completed : EventArgs_Base
    {
        public object itemError;
        public bool isNextItem;
        public string nameNextItem;

        public EventArgs_Database_Completed(THREAD_RESULT_DATABASE result, Exception error) : base(result, error) { }
    }

    [Serializable]
    public class EventArgs_Categorize_ItemCategorized : EventArgs
    {
        public FileCategorizedInfo fileCategorized;

        public EventArgs_Categorize_ItemCategorized(FileCategorizedInfo info)
        {
            fileCategorized = info;
        }
    }

    [Serializable]
    public class EventArgs_Categorize_ItemError : EventArgs
    {
        public FilePathInfo infoFile;

        public EventArgs_Categorize_ItemError(FilePathInfo info)
        {
            infoFile = info;
        }
    }

    [Serializable]
    public class EventArgs_Categorize_Completed : EventArgs_Base
    {
        public EventArgs_Categorize_Completed(THREAD_RESULT_CATEGORIZING result, Exception error) : base(result, error) { }
    }

    /// <summary>
    /// Lives in the client and is handed to the service's events by reference: the service calls
    /// it over remoting and it posts the call, through the AsyncOperation it holds, to the method
    /// it was given, on the thread that made the operation.
    /// </summary>
    public class DelegatableObject : MarshalByRefObject
    {
        private readonly AsyncOperation operation;
        private readonly SendOrPostCallback method;

        public DelegatableObject(AsyncOperation operation_, SendOrPostCallback method_)
        {
            operation = operation_;
            method = method_;
        }

        public void CallbackEvent(EventArgs_Base args) { operation.Post(method, args); }
        public void CallbackEvent_DatabaseItemAdded(EventArgs_Database_ItemAdded args) { operation.Post(method, args); }
        public void CallbackEvent_DatabaseItemError(object item) { operation.Post(method, item); }
        public void CallbackEvent_DatabaseCompleted(EventArgs_Database_Completed args) { operation.Post(method, args); }
        public void CallbackEvent_Categorize_ItemCategorized(EventArgs_Categorize_ItemCategorized args) { operation.Post(method, args); }
        public void CallbackEvent_Categorize_ItemError(EventArgs_Categorize_ItemError args) { operation.Post(method, args); }
        public void CallbackEvent_Categorize_Completed(EventArgs_Categorize_Completed args) { operation.Post(method, args); }
    }
}
