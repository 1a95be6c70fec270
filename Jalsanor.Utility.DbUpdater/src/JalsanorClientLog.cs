using System;

namespace Jalsanor.Utility.DbUpdater.Entity
{
    /// <summary>
    /// Log entry for an executed command, with its time in UTC.
    /// </summary>
    class JalsanorClientLogCommand
    {
        public int Id { get; set; }

        public DateTime TimeUtc { get; set; }

        // Nome comando, parte prima di MachineName|UserName
        public string CommandName { get; set; }
    }

    /// <summary>
    /// Log entry for an error, with its time in UTC.
    /// </summary>
    class JalsanorClientLogException
    {
        public int Id { get; set; }

        public DateTime TimeUtc { get; set; }

        // Utente comando
        public string Source { get; set; }

        // Errore
        public string Message { get; set; }

        // Utile non per l'utente ma per debug
        public string Data { get; set; }
    }
}
