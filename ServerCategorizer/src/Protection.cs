/*
 * Calls into the protection library Converter.dll by looking up exported functions by name and
 * turning each pointer into a typed delegate. GetLibrary loads the library and caches its handle
 * in hModuleGlobal. GetFunction resolves an export, returning IntPtr.Zero when the library cannot
 * be loaded and throwing ExceptionServer when the export is missing. The remaining methods call an
 * export and translate its native results, such as the byte flags of ProtectionInfo2, into managed
 * values.
 */
using System;
using System.Runtime.InteropServices;
using ServerInterface;
using System.Text;

namespace ServerCategorizer
{

    /// <summary>
    /// Native layout of the status record filled by GetProtectionInfo. Fields are laid out in
    /// declaration order, and each byte flag counts as true when non-zero.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, CharSet=CharSet.Auto )]
    public struct ProtectionInfo2
    {
        public byte isRegistered;
        public byte isProtected;
        public byte isExpired;
        public byte isAnotherCopy;
        public int copiesAllowed;
        public int copiesRunning;
        public byte isReminderDaysLeft;
        public int daysLeft;
    }

    /// <summary>
    /// Delegates without UnmanagedFunctionPointer get the default calling convention when created
    /// by GetDelegateForFunctionPointer.
    /// </summary>
    internal delegate void delegateGetProtectionInfo(ref ProtectionInfo2 info);
    /// <summary>
    /// Returns a raw pointer so that GetBuyNowUrl can read the text itself with PtrToStringUni.
    /// </summary>
    internal delegate IntPtr delegateGetBuyNowUrl2();
    internal delegate string delegateGetBuyNowUrl();

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    internal delegate bool delegateInstallKey([MarshalAs(UnmanagedType.LPWStr)]string name, [MarshalAs(UnmanagedType.LPWStr)]string key);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate bool delegateIsAnotherAppCopy(out int countAllowed, out int countRunning);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate bool delegateIsKeyExpired();

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate bool delegateIsProtected([MarshalAs(UnmanagedType.LPTStr)]out StringBuilder nameUser);

	static class Protection
	{
		/// <summary>
		/// Module handle cached by GetLibrary; this class never frees it, so every later
		/// GetFunction reuses the loaded library.
		/// </summary>
		private static IntPtr hModuleGlobal = IntPtr.Zero;

		#region Базовые свойства Защиты

		#region методы работы с файлом .dll

        private static IntPtr GetLibrary()
        {
            // The load is retried on each call while the handle is still zero, so a failed load is
            // not cached.
            if( hModuleGlobal == IntPtr.Zero )
            {
                hModuleGlobal = WinApi.LoadLibrary("Converter.dll");
            }

            return hModuleGlobal;
        }

        private static IntPtr GetFunction(string nameFunction)
        {
            IntPtr handleFunction;
            IntPtr handleDll;
            int lastError;

            try
            {
                handleDll = GetLibrary();
            }
            catch (Exception)
            {
                return IntPtr.Zero;
            }

            if (handleDll == IntPtr.Zero)
            {  // Ошибка создания подключения к .dll 
                lastError = WinApi.GetLastError();
                WinApi.GetErrorMessage(lastError);
                return IntPtr.Zero;
            }
            // NOTE: The module handles returned by LoadLibrary and GetModuleHandle are specific to the process, 
            // but the handles are not inheritable.

            handleFunction = WinApi.GetProcAddress(handleDll, nameFunction);
            if (handleFunction == IntPtr.Zero)
            {  // Ошибка создания подключения к функции 
                lastError = WinApi.GetLastError();
                WinApi.GetErrorMessage(lastError);
                // A missing export throws, whereas a library that fails to load yields
                // IntPtr.Zero.
                throw new ExceptionServer("Protection.GetFunction()", (int)CODE_ERROR.ErrorGeneral);
            }

            return handleFunction;
        }

		#endregion методы работы с файлом .dll

		/// <summary>
		/// Returns false when the native call throws, so a failed call and a rejected key look the
		/// same to the caller.
		/// </summary>
		internal static bool InstallKey(string name, string key)
		{
                IntPtr ptr = GetFunction("InstallKey");
                delegateInstallKey function = (delegateInstallKey)Marshal.GetDelegateForFunctionPointer(ptr, typeof(delegateInstallKey));
                bool ret = false;
                try
                {
                    ret = function(name, key);
                }
                catch (Exception) { int ii = 0; ++ii; }

                return ret;
        }

		/// <summary>
		/// Starts from a zeroed ProtectionInfo2. If the native call throws, the result reports
		/// every flag as false and every count as zero.
		/// </summary>
		internal static ProtectionInfo GetProtectionInfo()
		{
			ProtectionInfo2 info = new ProtectionInfo2();

            IntPtr ptr = GetFunction("GetProtectionInfo");
            delegateGetProtectionInfo function = (delegateGetProtectionInfo)Marshal.GetDelegateForFunctionPointer(ptr, typeof(delegateGetProtectionInfo));
            try
            {
                function(ref info);
            } 
            catch( ExecutionEngineException ) {     int ii = 0;    ++ii; }
            catch(Exception) {}

			ProtectionInfo res = new ProtectionInfo();
			// Each byte flag becomes true when it is greater than zero: 1 gives true and 0 gives
			// false.
			res.isRegistered = info.isRegistered > 0 ? true : false;
			res.isProtected = info.isProtected > 0 ? true : false;
			res.isExpired = info.isExpired > 0 ? true : false;
			res.isAnotherCopy = info.isAnotherCopy > 0 ? true : false;
			res.copiesAllowed = info.copiesAllowed;
			res.copiesRunning = info.copiesRunning;
			res.isReminderDaysLeft = info.isReminderDaysLeft > 0 ? true : false;
			res.daysLeft = info.daysLeft;

			return res;
		}

		/// <summary>
		/// nameUser stays null unless the native call hands back a buffer, and any exception yields
		/// false.
		/// </summary>
		internal static bool IsProtected(out string nameUser)
		{
            bool retVal = false;

            nameUser = null;
            StringBuilder userInfo = new StringBuilder(256);

            IntPtr ptr = GetFunction("IsProtected");
            delegateIsProtected function = (delegateIsProtected)Marshal.GetDelegateForFunctionPointer(ptr, typeof(delegateIsProtected));
            try
            {
                retVal = function(out userInfo);
            }
            catch (Exception)
            {
                return false;
            }
            if (userInfo != null)
                nameUser = userInfo.ToString(); 

			return retVal;
		}

		internal static bool IsReminderDaysLeft(out int daysLeft)
		{
			daysLeft = 0;

			return false;
		}

		/// <summary>
		/// Starts as true and returns true when the native call throws, so a failed check counts as
		/// an expired key.
		/// </summary>
		internal static bool IsKeyExpired()
		{
                IntPtr ptr = GetFunction("IsKeyExpired");
                delegateIsKeyExpired function = (delegateIsKeyExpired)Marshal.GetDelegateForFunctionPointer(ptr, typeof(delegateIsKeyExpired));
                bool ret = true;
                try
                {
                    ret = function();
                }
                catch (Exception) { return true; }

                return ret;
        }

		/// <summary>
		/// Unlike the other helpers, this one does not catch exceptions from the native call; they
		/// reach the caller.
		/// </summary>
		internal static bool IsAnotherAppCopy(out int countAllowed, out int countRunning)
		{
			IntPtr ptr = GetFunction("IsAnotherAppCopy");
			delegateIsAnotherAppCopy function = (delegateIsAnotherAppCopy)Marshal.GetDelegateForFunctionPointer(ptr, typeof(delegateIsAnotherAppCopy));
			
            return function(out countAllowed, out countRunning);
		}

		/// <summary>
		/// The export returns a pointer to a UTF-16 string, which is read with PtrToStringUni. If
		/// the call throws, retval stays IntPtr.Zero and the result is null.
		/// </summary>
		internal static string GetBuyNowUrl()
		{
			IntPtr ptr = GetFunction("GetBuyNowUrl");
			delegateGetBuyNowUrl2 function = (delegateGetBuyNowUrl2)Marshal.GetDelegateForFunctionPointer(ptr, typeof(delegateGetBuyNowUrl2));

			IntPtr retval = IntPtr.Zero;
			try
			{
                retval = function();
			}
			catch(Exception)
			{
				int ii = 0;
				++ii;
			}
			string str  = Marshal.PtrToStringUni(retval);
			return str;
		}
		#endregion
	}
}
