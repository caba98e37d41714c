using GalroTia.Renlatec;
namespace GalroTia.DataProvider
{
    /// <summary>
    /// Info exchange base exception type.
    /// </summary>
    public class RenlatecDataProviderException: RenlatecException
    {
        /// <summary>
        /// Passes the raw source file, line, message and error code pointers straight to the base
        /// exception, so callers need an unsafe context.
        /// </summary>
        public unsafe RenlatecDataProviderException(sbyte* file, int line, sbyte* cMessage, int nErrorCode)
            : base(file, line, cMessage, nErrorCode)
        { }
    }
}
