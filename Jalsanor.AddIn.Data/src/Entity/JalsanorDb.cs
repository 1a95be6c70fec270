/*
 * This is an Entity Framework Core context over a SQLite file whose path comes from
 * ProgramEnvironment. It exposes one DbSet per table, plus static helpers that act on the database
 * file as a whole. CreateNewDb migrates the schema, seeds it through DbDataSeeder, and then
 * overwrites the seeded destination and export paths with folders from the shared environment.
 * ResetDb deletes the file and calls CreateNewDb, ApplyPendingMigrations only migrates, and
 * BackupDb copies the file aside. Every helper wraps any failure in a DatabaseException that
 * carries a translated message and keeps the cause as its inner exception.
 */
using System;
using System.IO;
using System.Linq;
using Jalsanor.AddIn.Data.Entity.Migrations;
using Jalsanor.AddIn.Data.Lang;
using Jalsanor.AddIn.Data.Models;
using Microsoft.EntityFrameworkCore;

namespace Jalsanor.AddIn.Data.Entity
{
    public class JalsanorDb : DbContext
    {
        /// <summary>
        /// The static helpers share this instance for the default output folders and for the
        /// database and backup file paths.
        /// </summary>
        private static readonly ProgramEnvironment Env = new ProgramEnvironment();

        /// <summary>
        /// Returns a context that configures itself in OnConfiguring. The caller owns it and must
        /// dispose it, as the helpers below do with using.
        /// </summary>
        public static JalsanorDb New()
        {
            return new JalsanorDb();
        }
        
        
        //--------------------------------------------------------------------
        //------ TABLES -----------------------------------------------------
        
        // Queries
        public DbSet<RemoteCommand> RemoteCommands { get; set; }
        
        public DbSet<ExclusionFilter> ExclusionFilters { get; set; }
        
        public DbSet<ConvExtension> ConvExtensions { get; set; }

        public DbSet<ExcludedFolder> ExcludedFolders { get; set; }

        public DbSet<JalsanorQuery> JalsanorQueries { get; set; }

        public DbSet<JalsanorPaperSize> JalsanorPaperSizes { get; set; }

        public DbSet<JalsanorPrinterDevice> JalsanorPrinterDevices { get; set; }

        public DbSet<CustomerFrameAssociation> CustomerFrameAssociations { get; set; }

        public DbSet<CustomerFrameAssociationItem> CustomerFrameAssociationItems { get; set; }
        
        // Settings

        public DbSet<CloneSetting> CloneSettings { get; set; }

        public DbSet<ConversionSetting> ConversionSettings { get; set; }

        public DbSet<PrintSetting> PrintSettings { get; set; }

        public DbSet<CopySetting> CopySettings { get; set; }

        public DbSet<ExportSetting> ExportSettings { get; set; }

        public DbSet<ReplaceFrameSetting> ReplaceFrameSettings { get; set; }

        public DbSet<VerifyDrawSetting> VerifyDrawSettings { get; set; }

        public DbSet<PaperPrinterAssociation> PaperPrinterAssociations { get; set; }
        
        // Log
        public DbSet<JalsanorClientLogCommand> JalsanorClientLogCommands { get; set; }
        public DbSet<JalsanorClientLogException> JalsanorClientLogExceptions { get; set; }

        public DbSet<ServerParameter> ServerParameters { get; set; }

        public DbSet<GlobalSetting> GlobalSettings { get; set; }

        //------ TABLES - end -----------------------------------------------
        //--------------------------------------------------------------------

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Options supplied from outside take precedence. Only a context with no configuration
            // falls back to the SQLite file.
            if (optionsBuilder.IsConfigured) return;

            // A new ProgramEnvironment supplies the path, and the connection string is just Data
            // Source set to that path.
            optionsBuilder.UseSqlite("Data Source=" + new ProgramEnvironment().DatabaseFile + ";");

        }

        public static void CreateNewDb()
        {
            try
            {
                using (var db = New())
                {
                    // Migrate creates the file if it is missing and applies every pending
                    // migration, so all tables exist before seeding starts.
                    db.Database.Migrate();
                    // The seeder expects empty tables, because it writes fixed keys and explicit
                    // ids that a second run would duplicate.
                    DbDataSeeder.Seed(db);
                    // Set default paths
                    db.ConversionSettings.First().DestinationFolder = Env.ConversionTargetFolder;
                    db.CopySettings.First().DestinationFolder = Env.CopyAndGoFolder;
                    // Ids 1 and 2 are the two export settings the seeder creates. The folder and
                    // the file name are joined as they are, so no separator is added between them.
                    db.ExportSettings.Single(x => x.Id == 1).ExcelOutputPath = Env.DataExportFolder + "PROP.xlsx";
                    db.ExportSettings.Single(x => x.Id == 1).TextOutputPath = Env.DataExportFolder + "PROP.txt";
                    db.ExportSettings.Single(x => x.Id == 2).ExcelOutputPath = Env.DataExportFolder + "BOM.xlsx";
                    db.ExportSettings.Single(x => x.Id == 2).TextOutputPath = Env.DataExportFolder + "BOM.txt";

                    // All six rows were loaded through this context and are tracked, so this
                    // single save writes every path change.
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                // Any failure in migration, seeding or path setting surfaces as this one error,
                // with the cause inside.
                throw new DatabaseException(Translations.E1002_CreateDbError, e);
            }
        }

        public static void ApplyPendingMigrations()
        {
            try
            {
                using (var db = New())
                {
                    // Unlike CreateNewDb, this adds no seed data, so existing rows are kept and
                    // only the schema is brought up to date.
                    db.Database.Migrate();
                }
            }
            catch (Exception e)
            {
                throw new DatabaseException(Translations.E1068_DbApplyMigrationError, e);
            }
        }

        public static void BackupDb()
        {
            try
            {
                // Overwrite is true, so each backup replaces the previous backup file.
                File.Copy(Env.DatabaseFile , Env.DatabaseFileBackup, true);
            }
            catch (Exception e)
            {
                throw new DatabaseException(Translations.E1036_BackupDbFailed, e);
            }
        }

        public static void ResetDb()
        {
            try
            {
                // Deleting the file first gives CreateNewDb the empty database its seeding
                // requires.
                if (File.Exists(Env.DatabaseFile))
                {
                    File.Delete(Env.DatabaseFile);
                }
                // Errors from CreateNewDb arrive already wrapped, so they end up nested inside the
                // reset error.
                CreateNewDb();
            }
            catch (Exception e)
            {
                throw new DatabaseException(Translations.E1004_ResetDbError, e);
            }
        }
    }
}
