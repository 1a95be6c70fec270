using System.IO;
using Jalsanor.AddIn.Data.Entity;
using Jalsanor.AddIn.Data.Models;

namespace Jalsanor.AddIn.Link
{
    /// <summary>
    /// The add-in side's entry for the dashboard.
    /// </summary>
    public static class KaWorksAddIn
    {
        /// <summary>
        /// Makes the settings file ready, creating it when it does not exist, and returns a new
        /// dashboard window over it.
        /// </summary>
        public static Dashboard GetDashBoard()
        {
            if (File.Exists(new ProgramEnvironment().DatabaseFile))
            {
                JalsanorDb.ApplyPendingMigrations();
            }
            else
            {
                JalsanorDb.CreateNewDb();
            }

            return new Dashboard();
        }
    }
}
