using Jalsanor.Utility.DbUpdater.Entity;
using System;
using System.Linq;

namespace Jalsanor.Utility.DbUpdater
{
    class Program
    {
        /// <summary>
        /// Any failure, including a failed upgrade, is printed to the console and the process exits
        /// with code 1, so the installer that calls it can tell.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                JalsanorDb.New().ApplyPendingMigrations();

                // Per non uscire subito
                if (args.Contains("NOEXIT"))
                {
                    // Waits for Enter only when an argument equals "NOEXIT" exactly, so the
                    // console output stays readable.
                    Console.ReadLine();
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.ToString());
                Environment.ExitCode = 1;
            }
        }
    }
}
