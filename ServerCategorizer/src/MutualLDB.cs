/*
 * Shares one linguistic database (LDB) object across clients in the process. GetInstance returns a
 * lazily created singleton. GetLDB checks the protection library, opens the database on first
 * demand with paths taken from gl, and counts each caller. Release decrements that count and
 * disposes the database when the count reaches zero. Each GetLDB call must be matched by exactly
 * one Release, because an extra Release disposes the database while another client still holds it.
 */
using System;
using System.Runtime.InteropServices;
using GalroTia.Renlatec;

namespace ServerCategorizer
{
    class MutualLDB
    {
        /// <summary>
        /// Signature of the exported UseObject function, which receives a FunctionDotNet callback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        private delegate void FunctionDll(FunctionDotNet val);
        /// <summary>
        /// Callback signature handed to UseObject; its string argument is marshalled as a wide
        /// (UTF-16) string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        private delegate void FunctionDotNet([MarshalAs(UnmanagedType.LPWStr)]string val);

        static MutualLDB instance;
        static readonly Object synchronizationInstance = new Object();
        GalroTia.Renlatec.LDB linguisticDatabase = null;
        /// <summary>
        /// Number of GetLDB calls not yet matched by Release; it is read and changed only under
        /// synchronization.
        /// </summary>
        int countClients = 0;
        public string pathLdb { get; private set; }
        public string pathPlugins { get; private set; }
        private readonly Object synchronization = new Object();

        MutualLDB()
        {
        }

        internal static MutualLDB GetInstance()
        {
            lock (synchronizationInstance)
            {
                if (instance == null)
                    instance = new MutualLDB();
            }

            return instance;
        }

        internal LDB GetLDB()
        {
            // The protection check runs before the lock and on every call, so a failing check
            // throws even when the database is already open.
            if (IsProtectionValid() == false)
                throw new Exception();

            lock (synchronization)
            {
                if (linguisticDatabase == null)
                {
                    this.pathLdb = gl.pathLdb;
                    this.pathPlugins = gl.pathPlugins;
                    linguisticDatabase = new LDB(this.pathLdb, this.pathPlugins, ELDBLoadFlags.FLAG8_LOAD_ALL);
                }
                // Counted on every call, including the one that created the database, so one
                // GetLDB followed by one Release brings the count back to 0.
                countClients++;

                return linguisticDatabase;
            }    // lock
        }

        internal void Release()
        {
            lock (synchronization)
            {
                // Pre-decrement: with two clients, the first Release leaves 1 and keeps the
                // database, and the second reaches 0 and disposes it.
                if (--countClients <= 0)
                {
                    try
                    {
                        linguisticDatabase.Dispose();
                    }
                    catch (Exception) {  }
                    linguisticDatabase = null;
                }
            }    // lock
        }

        static bool IsProtectionValid()
        {
            IntPtr handleDll;
            try
            {
                handleDll = WinApi.LoadLibrary("Converter.dll");
            }
            catch (Exception)
            {
                return false;
            }

            if (handleDll == IntPtr.Zero)
            {  // Ошибка создания подключения к .dll 
                int lastError = WinApi.GetLastError();
                WinApi.GetErrorMessage(lastError);
                return false;
            }

            IntPtr handleFunction = WinApi.GetProcAddress(handleDll, "UseObject");
            if (handleFunction == IntPtr.Zero)
            {  // Ошибка создания подключения к функции 
                int lastError = WinApi.GetLastError();
                WinApi.GetErrorMessage(lastError);
                return false;
            }

            FunctionDll function = (FunctionDll)Marshal.GetDelegateForFunctionPointer(handleFunction, typeof(FunctionDll));
            function(License.SetBuffer);

            WinApi.FreeLibrary(handleDll);
            return true;
        }


    }
}
