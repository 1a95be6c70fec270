using Microsoft.EntityFrameworkCore;
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Jalsanor.Utility.DbUpdater.Entity
{
    /// <summary>
    /// Per-user SQLite context, also used to convert an old-layout database by reading all its
    /// rows, recreating it through migrations and writing the rows back.
    /// </summary>
    class JalsanorDb : DbContext
    {
        /// <summary>
        /// Taken from the USERNAME environment variable, so it is null if that is not set, which
        /// leaves an empty segment in the file name.
        /// </summary>
        private static string UserName => Environment.GetEnvironmentVariable("USERNAME");
        public static string ComputerName => Environment.MachineName;

        public string InstallFolder
        {
            get
            {
                // Ends with a separator so file names can be appended directly.
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;
            }
        }

        public string UserDocumentsFolder
        {
            get
            {
                // Ends with a separator so subfolders can be appended directly.
                return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + Path.DirectorySeparatorChar;
            }
        }

        // INFO: Questa cartella Il suo uso è previsto SOLO per Kasworks_trayapp per usarla in modo univoco per tutti gli utenti di un pc
        // Mantenuto per retrocompatibilità. Tutti gli utilizzi devono eventualmente passare da funzioni del servizio di richieste
        // con lock strutturale su variabili static
        public string JalsanorWorkingFolder
        {
            get
            {
                // Gives Documents\SolmeRa\, the root of every path below.
                return UserDocumentsFolder + $"SolmeRa{Path.DirectorySeparatorChar}";
            }
        }

        public string DatabaseFolder
        {
            get
            {
                return JalsanorWorkingFolder + $"Database{Path.DirectorySeparatorChar}";
            }
        }

        public string DatabaseFile
        {
            get
            {
                // One file per machine and user, for example SolmeRaDb_PC1_anna.db for machine
                // PC1 and user anna.
                return DatabaseFolder + "SolmeRaDb_" + ComputerName + "_" + UserName + ".db";
            }
        }

        /// <summary>
        /// Chiamata solo in fase di installazione o di aggiornamento per portare il database ad una esatta copia
        /// non modificabile a quella uguale per tutte le installazioni
        /// </summary>
        public string DatabaseFileBackup
        {
            get
            {
                // Same name as DatabaseFile with _Backup added before the extension.
                return DatabaseFolder + "SolmeRaDb_" + ComputerName + "_" + UserName + "_Backup.db";
            }
        }

        /// <summary>
        /// Each call returns a new context; the upgrade uses separate instances for detection and
        /// for conversion.
        /// </summary>
        public static JalsanorDb New()
        {
            return new JalsanorDb();
        }

        public DbSet<ExclusionFilter> ExclusionFilters { get; set; }
        public DbSet<ConvExtension> ConvExtensions { get; set; }
        public DbSet<ExcludedFolder> ExcludedFolders { get; set; }

        public DbSet<JalsanorQuery> JalsanorQueries { get; set; }
        public DbSet<JalsanorPaperSize> JalsanorPaperSizes { get; set; }
        public DbSet<JalsanorPrinterDevice> JalsanorPrinterDevices { get; set; }

        public DbSet<CustomerFrameAssociation> CustomerFrameAssociations { get; set; }
        public DbSet<CustomerFrameAssociationItem> CustomerFrameAssociationItems { get; set; }

        public DbSet<CloneSetting> CloneSettings { get; set; }
        public DbSet<ConversionSetting> ConversionSettings { get; set; }
        public DbSet<PrintSetting> PrintSettings { get; set; }
        public DbSet<CopySetting> CopySettings { get; set; }
        public DbSet<ExportSetting> ExportSettings { get; set; }
        public DbSet<ReplaceFrameSetting> ReplaceFrameSettings { get; set; }
        public DbSet<VerifyDrawSetting> VerifyDrawSettings { get; set; }

        public DbSet<PaperPrinterAssociation> PaperPrinterAssociations { get; set; }

        public DbSet<JalsanorClientLogCommand> JalsanorClientLogCommands { get; set; }
        public DbSet<JalsanorClientLogException> JalsanorClientLogExceptions { get; set; }

        public DbSet<ServerParameter> ServerParameters { get; set; }

        public DbSet<GlobalSetting> GlobalSettings { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Options already passed in take precedence over the default per-user file.
            if (optionsBuilder.IsConfigured)
            {
                return;
            }

            // The path comes from the current machine and user, so each user opens a different
            // file.
            optionsBuilder.UseSqlite("Data Source=" + DatabaseFile + ";");
        }

        /// <summary>
        /// Indica se il database è di una versione vecchia che utilizzava le tabelle semplici
        /// senza chiavi e con struttura identica per ogni installazione 
        /// </summary>
        /// <returns></returns>
        private bool IsOldVersionDb()
        {
            // An exception from Migrate counts as the old layout only while no migration is
            // recorded; any other failure, such as a locked file, is passed on.
            try
            {
                // Prova ad accedere alla vecchia versione di db
                using (var newContext = JalsanorDb.New())
                {
                    // Prova a migrarlo alla nuova versione
                    newContext.Database.Migrate();
                    // Migrate has already brought a current-layout database up to date, so no
                    // conversion is needed.
                    return false;
                }
            }
            catch 
            {
                using (var historyContext = JalsanorDb.New())
                {
                    if (historyContext.Database.GetAppliedMigrations().Any())
                    {
                        throw;
                    }
                }
                Console.WriteLine("Database version is <= 1.0.6 and update in progress .......");
                return true;
            }
        }


        /// <summary>
        /// Permette di migrare alla versione con le query parametric keyd, nuova versione vb
        /// </summary>
        public void ApplyPendingMigrations()
        {
            // Returns without doing anything unless the detection migration threw.
            if (!IsOldVersionDb())
            {
                return;
            }

            // Set once the old file is copied to the backup, so a failure after that puts it back.
            var oldFileBackedUp = false;
            try
            {
                // All tables are read before the file is deleted; after EnsureDeleted the old rows
                // exist only in these lists and in the backup.
                using (var oldContext = JalsanorDb.New())
                {
                    var exclusionFilter = oldContext.ExclusionFilters.ToList();
                    var convExtension = oldContext.ConvExtensions.ToList();
                    var excludedFolder = oldContext.ExcludedFolders.ToList();
                    var jalsanorQuery = oldContext.JalsanorQueries.ToList();
                    var jalsanorPaperSize = oldContext.JalsanorPaperSizes.ToList();
                    var jalsanorPrinterDevice = oldContext.JalsanorPrinterDevices.ToList();
                    var customerFrameAssociation = oldContext.CustomerFrameAssociations.ToList();
                    var customerFrameAssociationItem = oldContext.CustomerFrameAssociationItems.ToList();
                    var cloneSetting = oldContext.CloneSettings.ToList();
                    var conversionSetting = oldContext.ConversionSettings.ToList();
                    var printSetting = oldContext.PrintSettings.ToList();
                    var copySetting = oldContext.CopySettings.ToList();
                    var exportSetting = oldContext.ExportSettings.ToList();
                    var replaceFrameSetting = oldContext.ReplaceFrameSettings.ToList();
                    var verifyDrawSetting = oldContext.VerifyDrawSettings.ToList();
                    var paperPrinterAssociation = oldContext.PaperPrinterAssociations.ToList();
                    var jalsanorClientLogCommand = oldContext.JalsanorClientLogCommands.ToList();
                    var jalsanorClientLogException = oldContext.JalsanorClientLogExceptions.ToList();
                    var serverParameter = oldContext.ServerParameters.ToList();

                    File.Copy(DatabaseFile, DatabaseFileBackup, true);
                    oldFileBackedUp = true;

                    // Cancella il vecchio database
                    oldContext.Database.EnsureDeleted();

                    // Esegue migrazioni ApplyPendingMigrations
                    oldContext.Database.Migrate();

                    // Sostituisce gli oggetti con quelli salvati, se ci sono
                    oldContext.ExclusionFilters.AddRange(exclusionFilter);
                    // Rows are added again with their original keys, which keeps foreign keys such
                    // as FilterId and ExportSettingId pointing at the same rows.
                    oldContext.ConvExtensions.AddRange(convExtension);
                    oldContext.ExcludedFolders.AddRange(excludedFolder);
                    oldContext.JalsanorQueries.AddRange(jalsanorQuery);
                    oldContext.JalsanorPaperSizes.AddRange(jalsanorPaperSize);
                    oldContext.JalsanorPrinterDevices.AddRange(jalsanorPrinterDevice);
                    oldContext.CustomerFrameAssociations.AddRange(customerFrameAssociation);
                    oldContext.CustomerFrameAssociationItems.AddRange(customerFrameAssociationItem);
                    oldContext.CloneSettings.AddRange(cloneSetting);
                    oldContext.ConversionSettings.AddRange(conversionSetting);
                    oldContext.PrintSettings.AddRange(printSetting);
                    oldContext.CopySettings.AddRange(copySetting);
                    oldContext.ExportSettings.AddRange(exportSetting);
                    oldContext.ReplaceFrameSettings.AddRange(replaceFrameSetting);
                    oldContext.VerifyDrawSettings.AddRange(verifyDrawSetting);
                    oldContext.PaperPrinterAssociations.AddRange(paperPrinterAssociation);
                    oldContext.JalsanorClientLogCommands.AddRange(jalsanorClientLogCommand);
                    oldContext.JalsanorClientLogExceptions.AddRange(jalsanorClientLogException);
                    oldContext.ServerParameters.AddRange(serverParameter);
                    // Old databases have no GlobalSetting table, so one default row is created
                    // here rather than copied.
                    oldContext.GlobalSettings.Add(new GlobalSetting
                    {
                        PcDescription = Environment.MachineName,
                        SendAnonymousData = true
                    });

                    // Salva i dati aggiornati
                    oldContext.SaveChanges();

                    // Cerca file vero di backup, cancella e ricrea come copia esatta, calcolando checksum corrette
                    File.Delete(DatabaseFileBackup);
                    // The backup is taken only after the save, so it matches the converted file.
                    File.Copy(DatabaseFile, DatabaseFileBackup, true);

                    // Conversione effettuata
                    Console.WriteLine("DATABASE CONVERTITO A NUOVA VERSIONE");
                }
            }
            catch (Exception exc)
            {
                if (oldFileBackedUp)
                {
                    File.Copy(DatabaseFileBackup, DatabaseFile, true);
                }
                // Wrapped so Main prints both this message and the original cause.
                throw new Exception("ERRORE AGGIORNAMENTO DB", exc);
            }
        }

    }
}
