/*
 * A stored command name with its UTC time, kept in the JalsanorClientLogCommands set and
 * implementing IKaLogCommand.
 */
using System;
using Belnotec.Website.Shared;

namespace Jalsanor.AddIn.Data.Entity
{
    public class JalsanorClientLogCommand : IKaLogCommand
    {
        public int Id { get; set; }

        public DateTime TimeUtc { get; set; }

        public string CommandName { get; set; }
    }
}
