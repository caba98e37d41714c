using System;

namespace ClientCategorizer
{
    /// <summary>
    /// An error of the client itself, told to the user as it is.
    /// </summary>
    public class ExceptionClientCategorizer : Exception
    {
        public ExceptionClientCategorizer(string message) : base(message)
        {
        }
    }
}
