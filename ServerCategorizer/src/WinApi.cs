/*
 * Declares the kernel32 functions used to load a library, find an export, free the library and
 * read the last error code. It also provides GetErrorMessage, which asks FormatMessage for the
 * system text of an error code. Protection and MutualLDB call GetErrorMessage after a failed load
 * or export lookup.
 */
using System;
using System.Runtime.InteropServices;


namespace ServerCategorizer
{
    static class WinApi
    {
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr LoadLibrary(string FileName);

        /// <summary>
        /// Export names are passed as ANSI strings because GetProcAddress has only an ANSI form.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr GetProcAddress(IntPtr InModule, string nameFunction);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        internal static extern int GetLastError();

        [DllImport("kernel32.dll")]
        static extern int FormatMessage(int dwFlags, int lpSource, int dwMessageId, int dwLanguageId, ref string lpBuffer, int nSize, int Arguments);
        /// <summary>
        /// Asks the system for the text of errorCode. It returns null when FormatMessage returns 0,
        /// meaning no text was produced; otherwise it returns what was written into lpMsgBuf.
        /// </summary>
        public static string GetErrorMessage(int errorCode)
        {
            int FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x00000100;
            int FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;
            int FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200;

            // With FORMAT_MESSAGE_ALLOCATE_BUFFER, nSize is the minimum number of characters the
            // system allocates, not the size of a caller buffer.
            int messageSize = 255;

            string lpMsgBuf = "";

            // The flags combine to 0x1300 (0x100 | 0x1000 | 0x200): let the system allocate the
            // buffer, look the code up in the system message table and leave insert markers
            // untouched.
            int dwFlags = FORMAT_MESSAGE_ALLOCATE_BUFFER | FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_IGNORE_INSERTS;

            int returnVal;
            returnVal = FormatMessage(dwFlags, 0, errorCode, 0, ref lpMsgBuf, messageSize, 0);
            // Если функция завершилась неудачей,возвращается нулевое значение. 
            // Чтобы получить более развернутые сведения об ошибке, вызовите функцию GetLastError. 
            if (returnVal == 0)
                return null;
            else
                return lpMsgBuf;
        }    // GetErrorMessage()

    }    // WinApi
}
