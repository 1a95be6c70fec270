using System;
using Belnotec.Website.Shared;

namespace Jalsanor.AddIn.Data.Entity
{
    /// <summary>
    /// One logged exception with its UTC time; Data holds extra text alongside Message.
    /// </summary>
    public class JalsanorClientLogException : IKaLogException
    {
        public int Id { get; set; }

        public DateTime TimeUtc { get; set; }

        public string Source { get; set; } //The name of the application or the object that causes the error

        public string Message { get; set; } //The message of the exception

        public string Data { get; set; }
    }
}
