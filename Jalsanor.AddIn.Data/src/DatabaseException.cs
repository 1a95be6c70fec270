using System;

namespace Jalsanor.AddIn.Data
{
    /// <summary>
    /// A failure of the settings database, carrying a translated message and the original cause.
    /// </summary>
    public class DatabaseException : Exception
    {
        public DatabaseException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
