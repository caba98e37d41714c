using System;
using System.Runtime.InteropServices;
using GalroTia.Renlatec;
namespace GalroTia.DataProvider
{
    /// <summary>
    /// Info exchange base exception type.
    /// </summary>
    public unsafe class RenlatecDataProviderException: RenlatecException
    {
        /// <summary>
        /// Passes the raw source file, line, message and error code pointers straight to the base
        /// exception, so callers need an unsafe context.
        /// </summary>
        public unsafe RenlatecDataProviderException(sbyte* file, int line, sbyte* cMessage, int nErrorCode)
            : base(file, line, cMessage, nErrorCode)
        { }

        /// <summary>
        /// Runs a call into the SDK, so that its errors reach the caller as this type with the
        /// SDK's code.
        /// </summary>
        internal static T Call<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (RenlatecException ex)
            {
                IntPtr message = Marshal.StringToHGlobalAnsi(ex.Message);
                try
                {
                    throw new RenlatecDataProviderException(null, 0, (sbyte*)message, ex.ErrorCode);
                }
                finally
                {
                    Marshal.FreeHGlobal(message);
                }
            }
        }

        internal static void Call(Action call)
        {
            Call(() => { call(); return 0; });
        }
    }
}
