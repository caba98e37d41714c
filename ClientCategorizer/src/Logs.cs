/*
 * Passes each error message to FileLogger.Error, prefixed with the current local date and time.
 */
using System;
using Common;

namespace ClientCategorizer.LoggerNs
{
    static class Logs
    {
        internal static void AddErrorLog(string message)
        {
            FileLogger.Error(DateTime.Now + " " + message);
        }
    }
}
