namespace ClientCategorizer
{
    /// <summary>
    /// How copying or moving the results went, for a file or a category's folder.
    /// </summary>
    public enum THREAD_RESULT_COPY
    {
        FINISHED,
        CANCELED,
        ERR_GENERAL,
        ERR_PATH_TOOLONG,
        ERR_IO,
        ERR_UNAUTHORIZED_ACCESS,
        ERR_FILE_EXIST,
        ERRDIR_GENERAL,
        ERRDIR_PATH_TOOLONG,
        ERRDIR_UNAUTHORIZED_ACCESS
    }

    /// <summary>
    /// The user's answer to a question of copying: AR_ALL is yes to all, AR_KEIN no (skip) to all.
    /// </summary>
    public enum ACTION_RESULT_COPY
    {
        AR_NONE,
        AR_YES,
        AR_NO,
        AR_ALL,
        AR_KEIN,
        AR_RETRY,
        AR_CANCEL
    }

    public enum MODE_INDICATE
    {
        dialog,
        statusBar
    }
}
