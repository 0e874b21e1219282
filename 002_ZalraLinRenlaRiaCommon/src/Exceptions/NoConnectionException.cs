using System;

namespace ZalraLin.RenlaRia.Common.Exceptions
{
    /// <summary>
    /// Thrown when the device has no internet connection.
    /// </summary>
    public class NoConnectionException : Exception
    {
        public NoConnectionException() : base("No internet connection")
        {
        }
    }
}
