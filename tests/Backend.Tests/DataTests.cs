/*
 * Exercises the settings database through the static JalsanorDb entry points and the Feat*Setting
 * properties, against a file under the temporary HOME that TestHome sets for the whole test run.
 * xUnit builds a new DataTests for every Fact, so the constructor's ResetDb runs before each test
 * and every test starts from the seeded defaults rather than from what an earlier test wrote.
 * TestHome also turns off parallel runs, so no two tests use the one file at the same time. Row
 * counts go through Count, which opens its own context, so each check reads what was committed
 * rather than a tracked entity.
 */
using System;
using System.IO;
using System.Linq;
using Jalsanor.AddIn.Data;
using Jalsanor.AddIn.Data.Entity;
using Jalsanor.AddIn.Data.Entity.Migrations;
using Jalsanor.AddIn.Data.Lang;
using Jalsanor.AddIn.Data.Models;
using Jalsanor.AddIn.Data.Models.Settings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Xunit;

namespace Backend.Tests
{
    public class DataTests
    {
        /// <summary>
        /// One ProgramEnvironment supplies the expected paths, so the assertions follow whatever
        /// HOME the module initializer set instead of fixed folders.
        /// </summary>
        private static readonly ProgramEnvironment Env = new ProgramEnvironment();

        public DataTests()
        {
            // Puts back the seeded defaults before each Fact, because writes from one test would
            // otherwise change the counts and defaults that the next test checks.
            JalsanorDb.ResetDb();
        }

        /// <summary>
        /// Counts the rows of the table that the selector picks, in a short-lived context that is
        /// disposed on return; for example, Count(db =&gt; db.ExclusionFilters) gives 8 on a fresh
        /// database.
        /// </summary>
        private static int Count<T>(Func<JalsanorDb, DbSet<T>> table) where T : class
        {
            using var db = JalsanorDb.New();
            // AsQueryable binds Count to the Queryable operator, so EF runs it as a count query on
            // the table instead of loading the rows.
            return table(db).AsQueryable().Count();
        }

        [Fact]
        public void CreateNewDbMakesTheSchemaWithItsDefaults()
        {
            // Deleting the file first makes CreateNewDb build from nothing; on an existing file it
            // fails on the seeded keys, as the failures test shows.
            File.Delete(Env.DatabaseFile);
            JalsanorDb.CreateNewDb();

            // The database must sit in a subfolder of HOME's Documents folder, which here is the
            // temporary home.
            Assert.StartsWith(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "Documents", "SolmeRa"), Env.DatabaseFile);
            using (var db = JalsanorDb.New())
            {
                // Creation must record the initial migration in the history, so that a later
                // ApplyPendingMigrations finds it already applied.
                Assert.Equal(new[] { "20220312084918_InitialDbSqLite" }, db.Database.GetAppliedMigrations());
            }
            // Seed counts: the eight exclusion filters match the eight owners that
            // EachFeatureKeepsItsOwnFilter touches, with export ids 1 and 2 each keeping a filter
            // of their own.
            Assert.Equal(10, Count(db => db.ConvExtensions));
            Assert.Equal(6, Count(db => db.ServerParameters));
            Assert.Equal(13, Count(db => db.PaperPrinterAssociations));
            Assert.Equal(8, Count(db => db.ExclusionFilters));
            // Each single-row settings table must hold exactly one seeded row, the row its feature
            // reads and writes.
            foreach (var rows in new[]
            {
                Count(db => db.CloneSettings), Count(db => db.ConversionSettings), Count(db => db.PrintSettings),
                Count(db => db.CopySettings), Count(db => db.ReplaceFrameSettings), Count(db => db.VerifyDrawSettings),
                Count(db => db.GlobalSettings)
            })
            {
                Assert.Equal(1, rows);
            }
            // No excluded folders are seeded, so that list starts out empty.
            Assert.Equal(0, Count(db => db.ExcludedFolders));

            // Queries are seeded for each export id: six for properties and five for the BOM, with
            // the BOM list starting on the part number and the properties notes taken from the
            // translation table.
            Assert.Equal(6, new FeatExportSetting(1).Queries.Count());
            Assert.Equal(5, new FeatExportSetting(2).Queries.Count());
            Assert.Equal(QueryType.PartNumber, new FeatExportSetting(2).Queries.First().QType);
            Assert.Equal(Translations.T0345_QueryPartNumber, new FeatExportSetting(1).Queries.First().Notes);

            // Default paths come from ProgramEnvironment; the export outputs are the data export
            // folder plus PROP or BOM plus an extension, so id 2 gets DataExportFolder +
            // "BOM.xlsx".
            Assert.Equal(Env.ConversionTargetFolder, FeatConversionSetting.DestinationFolder);
            Assert.Equal(Env.CopyAndGoFolder, FeatCopySetting.DestinationFolder);
            Assert.Equal(Env.DataExportFolder + "PROP.xlsx", new FeatExportSetting(1).ExcelOutputPath);
            Assert.Equal(Env.DataExportFolder + "PROP.txt", new FeatExportSetting(1).TextOutputPath);
            Assert.Equal(Env.DataExportFolder + "BOM.xlsx", new FeatExportSetting(2).ExcelOutputPath);
            Assert.Equal(Env.DataExportFolder + "BOM.txt", new FeatExportSetting(2).TextOutputPath);
            // Creation also makes the conversion target folder on disk, and not only its setting.
            Assert.True(Directory.Exists(Env.ConversionTargetFolder));
            Assert.True(FeatGlobalSetting.SendAnonymousData);
        }

        [Fact]
        public void PopulateDbInsertsTheGlobalSettingsRow()
        {
            // A MigrationBuilder for the SQLite provider collects the seed operations without
            // running them, so the raw insert for GlobalSettings can be taken out and run on its
            // own.
            var builder = new MigrationBuilder("Microsoft.EntityFrameworkCore.Sqlite");
            PopulateDb.PopulateAll(builder);
            // Single fails the test if no operation, or more than one, inserts into
            // GlobalSettings.
            var insert = builder.Operations.OfType<SqlOperation>().Single(x => x.Sql.StartsWith("INSERT INTO GlobalSettings"));
            using (var db = JalsanorDb.New())
            {
                // The seeded row is deleted before the raw statement runs, so the flag read
                // afterwards can only come from that statement.
                db.Database.ExecuteSqlRaw("DELETE FROM GlobalSettings");
                db.Database.ExecuteSqlRaw(insert.Sql);
            }
            Assert.True(FeatGlobalSetting.SendAnonymousData);
        }

        [Fact]
        public void MigrateBackupAndResetKeepOrRestoreTheSettings()
        {
            FeatGlobalSetting.PcNotes = "kept";
            // Migrating a database that is already up to date must keep the values the user set.
            JalsanorDb.ApplyPendingMigrations();
            Assert.Equal("kept", FeatGlobalSetting.PcNotes);

            // The old backup is removed first, so a byte-for-byte match proves that BackupDb wrote
            // a fresh copy.
            File.Delete(Env.DatabaseFileBackup);
            JalsanorDb.BackupDb();
            Assert.Equal(File.ReadAllBytes(Env.DatabaseFile), File.ReadAllBytes(Env.DatabaseFileBackup));

            FeatCloneSetting.ReplaceFrameIfFound = false;
            // ResetDb restores the seed: the changed flag reads true again and PcNotes, which the
            // seed leaves unset, reads null.
            JalsanorDb.ResetDb();
            Assert.True(FeatCloneSetting.ReplaceFrameIfFound);
            Assert.Null(FeatGlobalSetting.PcNotes);
        }

        [Fact]
        public void FailuresComeBackAsDatabaseExceptionsWithTheTranslatedMessage()
        {
            // Seeding an existing file fails on its keys.
            var created = Assert.Throws<DatabaseException>(JalsanorDb.CreateNewDb);
            // The outer message is the translated text, while the provider's own error stays
            // available as the inner exception.
            Assert.Equal("E1010 - Problems while creating a database file.", created.Message);
            Assert.NotNull(created.InnerException);

            // Plain text takes the place of the database file, so migration fails and comes back
            // wrapped with the migration's translated message.
            File.WriteAllText(Env.DatabaseFile, "not a database, long enough to be read as a header by SQLite");
            var migrated = Assert.Throws<DatabaseException>(JalsanorDb.ApplyPendingMigrations);
            Assert.Equal(Translations.E1068_DbApplyMigrationError, migrated.Message);
        }

        [Fact]
        public void SimpleFeatureSettingsAreStored()
        {
            // Each setting is set once and read back below through the same static property, with
            // text and boolean values of both kinds.
            FeatCloneSetting.LastDirectory = "/drawings/clone";
            FeatCloneSetting.ReplaceOnlySimilarDoc = false;
            FeatConversionSetting.SaveSameDirectory = true;
            FeatConversionSetting.ShowPreSelectionToUser = false;
            FeatPrintSetting.DefaultPrinterName = "Plotter";
            FeatPrintSetting.SaveAtEnd = true;
            FeatReplaceFrameSetting.LandscapeDefaultFramePath = "/frames/A3.slddrt";
            FeatReplaceFrameSetting.ForceRebuiltAfterReplace = true;
            FeatVerifyDrawSetting.Recursive = false;
            FeatCopySetting.DivideDocsByDrives = true;

            Assert.Equal("/drawings/clone", FeatCloneSetting.LastDirectory);
            Assert.False(FeatCloneSetting.ReplaceOnlySimilarDoc);
            Assert.True(FeatConversionSetting.SaveSameDirectory);
            Assert.False(FeatConversionSetting.ShowPreSelectionToUser);
            Assert.Equal("Plotter", FeatPrintSetting.DefaultPrinterName);
            Assert.True(FeatPrintSetting.SaveAtEnd);
            Assert.Equal("/frames/A3.slddrt", FeatReplaceFrameSetting.LandscapeDefaultFramePath);
            Assert.True(FeatReplaceFrameSetting.ForceRebuiltAfterReplace);
            Assert.False(FeatVerifyDrawSetting.Recursive);
            Assert.True(FeatCopySetting.DivideDocsByDrives);
            // A property that this test never sets reads its seeded value: export id 1 starts with
            // Preview as its destination.
            Assert.Equal(ExportDataDestination.Preview, new FeatExportSetting(1).Destination);
        }

        [Fact]
        public void EachFeatureKeepsItsOwnFilter()
        {
            // Each filter is read, changed in one flag and assigned back whole; at the end every
            // feature must show only its own change.
            var clone = FeatCloneSetting.Filter;
            Assert.True(clone.ExcludeVirtualAssemblies);
            clone.ExcludeHidden = true;
            FeatCloneSetting.Filter = clone;

            var conversion = FeatConversionSetting.Filter;
            conversion.ExcludeFromBom = false;
            FeatConversionSetting.Filter = conversion;

            var print = FeatPrintSetting.Filter;
            print.ExcludeVirtualParts = false;
            FeatPrintSetting.Filter = print;

            // Export id 2 is written through one instance and read through another, so the filter
            // is found by id and not held in the instance; id 1 still has ExcludeSuppressed true.
            var export = new FeatExportSetting(2).Filter;
            export.ExcludeSuppressed = false;
            new FeatExportSetting(2).Filter = export;

            var frame = FeatReplaceFrameSetting.Filter;
            frame.ExcludeHidden = true;
            FeatReplaceFrameSetting.Filter = frame;

            var verify = FeatVerifyDrawSetting.Filter;
            verify.ExcludeVirtualAssemblies = false;
            FeatVerifyDrawSetting.Filter = verify;

            var copy = FeatCopySetting.Filter;
            copy.ExcludeHidden = true;
            FeatCopySetting.Filter = copy;

            Assert.True(FeatCloneSetting.Filter.ExcludeHidden);
            Assert.False(FeatConversionSetting.Filter.ExcludeFromBom);
            Assert.False(FeatPrintSetting.Filter.ExcludeVirtualParts);
            Assert.False(new FeatExportSetting(2).Filter.ExcludeSuppressed);
            Assert.True(new FeatExportSetting(1).Filter.ExcludeSuppressed);
            Assert.True(FeatReplaceFrameSetting.Filter.ExcludeHidden);
            Assert.False(FeatVerifyDrawSetting.Filter.ExcludeVirtualAssemblies);
            Assert.True(FeatCopySetting.Filter.ExcludeHidden);
            // Writing filters back updates the eight seeded rows in place rather than adding new
            // ones.
            Assert.Equal(8, Count(db => db.ExclusionFilters));
        }

        [Fact]
        public void CopyIncludeSuppressedComponentsIsTheInverseOfItsFilter()
        {
            // Copy's IncludeSuppressedComponents starts true, and setting it false makes its
            // filter's ExcludeSuppressed true, so the two are one stored flag read in opposite
            // senses; the clone filter stays unchanged.
            Assert.True(FeatCopySetting.IncludeSuppressedComponents);
            FeatCopySetting.IncludeSuppressedComponents = false;
            Assert.True(FeatCopySetting.Filter.ExcludeSuppressed);
            Assert.False(FeatCopySetting.IncludeSuppressedComponents);
            Assert.False(FeatCloneSetting.Filter.ExcludeSuppressed);
        }

        [Fact]
        public void ExportSettingsAndQueriesAreStoredByTheirId()
        {
            var bom = new FeatExportSetting(2);
            bom.FieldSeparator = ";";
            bom.Destination = ExportDataDestination.Excel;
            bom.AllUppercase = true;

            // The query list is replaced whole: the part number query is removed, the new first
            // query gets an argument and a level query is appended, which leaves five queries
            // again.
            var queries = bom.Queries.ToList();
            queries.RemoveAt(0);
            queries[0].Argument = "Weight";
            queries.Add(new JalsanorQuery { QType = QueryType.Level, Notes = "level" });
            bom.Queries = queries;

            Assert.Equal(";", bom.FieldSeparator);
            Assert.Equal(ExportDataDestination.Excel, bom.Destination);
            Assert.True(bom.AllUppercase);
            // Ordering by Id gives a stable order, and the appended query is expected last because
            // it receives the highest Id.
            var stored = bom.Queries.OrderBy(x => x.Id).ToList();
            Assert.Equal(5, stored.Count);
            Assert.DoesNotContain(stored, x => x.QType == QueryType.PartNumber);
            Assert.Equal("Weight", stored[0].Argument);
            Assert.Equal(QueryType.Level, stored.Last().QType);

            // The other export id keeps its separator, its flag and its six queries, so the writes
            // above reached only id 2.
            var properties = new FeatExportSetting(1);
            Assert.Equal("|", properties.FieldSeparator);
            Assert.False(properties.AllUppercase);
            Assert.Equal(6, properties.Queries.Count());
        }

        [Fact]
        public void GlobalSettingsWithExcludedFoldersAndTransferCode()
        {
            FeatGlobalSetting.PcDescription = "Drawing office";
            FeatGlobalSetting.SendAnonymousData = false;
            // Of the two patterns only the real one is stored, because the whitespace-only pattern
            // is dropped; appending to the list read back and writing it again leaves two rows
            // rather than three.
            FeatGlobalSetting.ExcludedFolders = new[]
            {
                new ExcludedFolder { FolderPattern = "*/Old/*" },
                new ExcludedFolder { FolderPattern = "  " }
            };
            FeatGlobalSetting.ExcludedFolders = FeatGlobalSetting.ExcludedFolders
                .Append(new ExcludedFolder { FolderPattern = "*/Tmp/*" }).ToList();

            Assert.Equal("Drawing office", FeatGlobalSetting.PcDescription);
            Assert.False(FeatGlobalSetting.SendAnonymousData);
            Assert.Equal(new[] { "*/Old/*", "*/Tmp/*" }, FeatGlobalSetting.ExcludedFolders.Select(x => x.FolderPattern));
            Assert.Equal(2, Count(db => db.ExcludedFolders));

            // Setting TransferCode also writes a backup: with the old backup deleted, a
            // byte-for-byte match shows the backup was written after the change.
            File.Delete(Env.DatabaseFileBackup);
            FeatGlobalSetting.TransferCode = "ABC123";
            Assert.Equal("ABC123", FeatGlobalSetting.TransferCode);
            Assert.Equal(File.ReadAllBytes(Env.DatabaseFile), File.ReadAllBytes(Env.DatabaseFileBackup));
        }

        [Fact]
        public void PaperPrinterAssociationsAreReplacedWhole()
        {
            // Only draw sizes below 3 are kept from the 13 seeded rows, all set to one printer;
            // the setter replaces the whole table, so exactly three rows remain.
            FeatPrintSetting.PaperPrinterAssociations = FeatPrintSetting.PaperPrinterAssociations
                .Where(x => x.DrawSize < 3)
                .Select(x => new PaperPrinterAssociation { DrawSize = x.DrawSize, PrinterName = "Plotter", OutputPaperIndex = 2 })
                .ToList();

            var stored = FeatPrintSetting.PaperPrinterAssociations;
            Assert.Equal(new[] { 0, 1, 2 }, stored.Select(x => x.DrawSize).OrderBy(x => x));
            Assert.All(stored, x => Assert.Equal("Plotter", x.PrinterName));
            Assert.Equal(3, Count(db => db.PaperPrinterAssociations));
        }

        [Fact]
        public void FrameAssociationsAreStoredWithTheirItems()
        {
            // Two associations are stored, then read back; the second is removed, an item is added
            // to the first, and the list is written again, so removal and nested items must both
            // reach the tables.
            FeatReplaceFrameSetting.FrameAssociations = new[]
            {
                new CustomerFrameAssociation
                {
                    Name = "Customer A", TargetFolder = "/customers/a", IsEnabled = true,
                    AssociationItems = new() { new() { PaperSizesE = 3, FramePath = "/frames/a3.slddrt" } }
                },
                new CustomerFrameAssociation { Name = "Customer B", AssociationItems = new() }
            };
            var associations = FeatReplaceFrameSetting.FrameAssociations.OrderBy(x => x.Id).ToList();
            associations.RemoveAt(1);
            associations[0].AssociationItems.Add(new() { PaperSizesE = 4, FramePath = "/frames/a4.slddrt" });
            FeatReplaceFrameSetting.FrameAssociations = associations;

            // Assert.Single both checks that there is one association and returns it for the
            // checks that follow.
            var stored = Assert.Single(FeatReplaceFrameSetting.FrameAssociations);
            Assert.Equal("Customer A", stored.Name);
            Assert.Equal("/customers/a", stored.TargetFolder);
            Assert.Equal(new[] { "/frames/a3.slddrt", "/frames/a4.slddrt" }, stored.AssociationItems.OrderBy(x => x.Id).Select(x => x.FramePath));
            Assert.Equal(1, Count(db => db.CustomerFrameAssociations));
        }

        [Fact]
        public void ServerAddressesAreComposedFromTheBaseUrl()
        {
            // Every page address is BaseUrl with a path appended, so all of them move together if
            // the base changes.
            Assert.Equal("https://www.vendor.example/", SrvAddresses.BaseUrl);
            Assert.Equal("support@vendor.example", SrvAddresses.SupportEmail);
            Assert.Equal(15000, SrvAddresses.ServerTimeoutMilliseconds);
            Assert.Equal("https://www.vendor.example/help/", SrvAddresses.HelpPage);
            Assert.Equal("https://www.vendor.example/register-license-offline/", SrvAddresses.OfflineActivationPage);
            Assert.Equal("https://www.vendor.example/subscription-management", SrvAddresses.SubscriptionsManagement);
        }

        [Fact]
        public void FileFiltersCarryTheTranslatedLabels()
        {
            // Each file filter is a label, the pattern in parentheses, a bar and the pattern
            // again; the part and title block labels are fixed text, while the assembly and
            // drawing labels come from Translations.
            Assert.Equal("Part: (*.SLDPRT)|*.SLDPRT", JalsanorConstant.FilterForSldPrt);
            Assert.Equal(Translations.T0102_AssemblyLabel + " (*.SLDASM)|*.SLDASM", JalsanorConstant.FilterForSldAsm);
            Assert.Equal(Translations.T0103_DrawingLabel + " (*.SLDDRW)|*.SLDDRW", JalsanorConstant.FilterForSldDrw);
            Assert.Equal("_ Title block (*.SLDDRT)|*.SLDDRT", JalsanorConstant.FilterForSldDrt);
        }
    }
}
