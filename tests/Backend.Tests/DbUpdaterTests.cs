/*
 * Runs the built DbUpdater as a child process against a settings file in a fresh home folder and
 * compares every table's rows before and after. Each test builds its starting file with the
 * add-in's JalsanorDb, which writes under the test process's own HOME, then copies it to the path
 * the updater is expected to derive from HOME, the machine name and the user name. RunUpdater
 * checks the exit code and the output together. Rows turns a file into text per table, so a whole
 * database compares in one assertion.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Jalsanor.AddIn.Data.Entity;
using Jalsanor.AddIn.Data.Models;
using Jalsanor.AddIn.Data.Models.Settings;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Starts the built DbUpdater as its user does, with HOME at a new folder and USERNAME set.
    /// </summary>
    public class DbUpdaterTests
    {
        /// <summary>
        /// Each test instance gets its own home, so the files of different tests never meet.
        /// </summary>
        private readonly string _home = TestHome.NewHome();
        private readonly string _file;
        private readonly string _backup;

        public DbUpdaterTests()
        {
            var databaseFolder = Path.Combine(_home, "Documents", "SolmeRa", "Database");
            Directory.CreateDirectory(databaseFolder);
            // The updater is expected to name its file from the machine and user names, with the
            // backup taking a _Backup suffix.
            _file = Path.Combine(databaseFolder, $"SolmeRaDb_{Environment.MachineName}_{Environment.UserName}.db");
            _backup = Path.Combine(databaseFolder, $"SolmeRaDb_{Environment.MachineName}_{Environment.UserName}_Backup.db");
        }

        /// <summary>
        /// Starts the updater from the test output folder and runs whileRunning while it works. All
        /// output is read before waiting, because waiting first on a redirected stream can block
        /// once its pipe fills. succeeds=false expects a non-zero exit code and "Exception" in the
        /// output.
        /// </summary>
        private string RunUpdater(bool succeeds = true, Action whileRunning = null)
        {
            var start = new ProcessStartInfo("dotnet", "Jalsanor.Utility.DbUpdater.dll")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true
            };
            // HOME points the updater at this test's folder, and USERNAME is set so that the file
            // name it builds matches _file.
            start.Environment["HOME"] = _home;
            start.Environment["USERNAME"] = Environment.UserName;
            using var process = Process.Start(start);
            // whileRunning runs on this thread before the output is read, so anything it holds,
            // such as a lock, lasts while the updater runs.
            whileRunning?.Invoke();
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(succeeds, process.ExitCode == 0);
            Assert.Equal(succeeds, !output.Contains("Exception"));
            return output;
        }

        /// <summary>
        /// Every row of every table, as text, by table.
        /// </summary>
        private static Dictionary<string, List<string>> Rows(string file)
        {
            using var connection = new SqliteConnection("Data Source=" + file);
            connection.Open();
            var tables = new List<string>();
            // Lists the user tables, leaving out SQLite's own sqlite_ tables.
            using (var command = new SqliteCommand("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'", connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read()) tables.Add(reader.GetString(0));
            }
            var rows = new Dictionary<string, List<string>>();
            foreach (var table in tables)
            {
                // Rows are sorted by their first column so the comparison does not depend on
                // storage order; the name is quoted in case it is a keyword.
                using var command = new SqliteCommand($"SELECT * FROM \"{table}\" ORDER BY 1", connection);
                using var reader = command.ExecuteReader();
                rows[table] = new List<string>();
                while (reader.Read())
                {
                    // Each row becomes its values joined by |, with a null read as an empty
                    // string; for example, a GlobalSettings row reads "1|1|" + MachineName +
                    // "|||||".
                    rows[table].Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i)))));
                }
            }
            return rows;
        }

        [Fact]
        public void NoSettingsFileGetsTheMigratedSchema()
        {
            // With no file the updater builds it by migration: one history row, 21 tables counting
            // the history, and, unlike CreateNewDb, no GlobalSettings row.
            RunUpdater();

            var rows = Rows(_file);
            Assert.Equal(new[] { "20220312084918_InitialDbSqLite|3.1.32" }, rows["__EFMigrationsHistory"]);
            Assert.Equal(21, rows.Count);
            Assert.Empty(rows["GlobalSettings"]);
        }

        [Fact]
        public void FileMadeByTheAddInIsLeftAsItWas()
        {
            JalsanorDb.ResetDb();
            FeatGlobalSetting.PcDescription = "made by the add-in";
            File.Copy(new ProgramEnvironment().DatabaseFile, _file);
            var before = Rows(_file);

            RunUpdater();

            // A file already at the current migration must come back unchanged, row for row.
            Assert.Equal(before, Rows(_file));
            Assert.Single(before["GlobalSettings"]);
        }

        [Fact]
        public void LockedFileMadeByTheAddInIsLeftAsItWas()
        {
            JalsanorDb.ResetDb();
            FeatGlobalSetting.PcDescription = "made by the add-in";
            File.Copy(new ProgramEnvironment().DatabaseFile, _file);
            var before = Rows(_file);

            // Another program holds the file: the lock outlasts the 30 s that Migrate waits on it,
            // then goes while the updater still runs.
            using var connection = new SqliteConnection("Data Source=" + _file);
            connection.Open();
            // EXCLUSIVE locking mode with BEGIN EXCLUSIVE keeps the lock on this connection until
            // it closes, so the updater finds the file locked.
            new SqliteCommand("PRAGMA locking_mode = EXCLUSIVE; BEGIN EXCLUSIVE", connection).ExecuteNonQuery();
            var output = RunUpdater(false, () =>
            {
                Thread.Sleep(TimeSpan.FromSeconds(45));
                connection.Close();
            });

            // The updater must fail and report the lock, yet leave every row as it was.
            Assert.Contains("database is locked", output);
            Assert.Equal(before, Rows(_file));
        }

        [Fact]
        public void OldLayoutIsConvertedWithItsRows()
        {
            // An old-layout file: the tables without a migrations history and without GlobalSettings.
            JalsanorDb.ResetDb();
            // Rows go into several tables, related rows among them, before the history table and
            // GlobalSettings are dropped to give the old layout.
            FeatGlobalSetting.ExcludedFolders = new[] { new ExcludedFolder { FolderPattern = "*/Old/*" } };
            FeatReplaceFrameSetting.FrameAssociations = new[]
            {
                new CustomerFrameAssociation { Name = "Customer A", AssociationItems = new() { new() { PaperSizesE = 3, FramePath = "/frames/a3.slddrt" } } }
            };
            using (var db = JalsanorDb.New())
            {
                db.JalsanorClientLogCommands.Add(new JalsanorClientLogCommand { TimeUtc = new DateTime(2021, 5, 6, 7, 8, 9), CommandName = "Clone" });
                db.JalsanorClientLogExceptions.Add(new JalsanorClientLogException { TimeUtc = new DateTime(2021, 5, 6), Source = "Print", Message = "failed", Data = "details" });
                db.JalsanorPrinterDevices.Add(new JalsanorPrinterDevice
                {
                    PrinterName = "Plotter", IsActive = true,
                    JalsanorPaperSizes = new() { new() { PaperName = "A0", InchesWidth = 3311, InchesHeight = 4681, RawKind = 256 } }
                });
                db.SaveChanges();
                db.Database.ExecuteSqlRaw("DROP TABLE __EFMigrationsHistory");
                db.Database.ExecuteSqlRaw("DROP TABLE GlobalSettings");
            }
            File.Copy(new ProgramEnvironment().DatabaseFile, _file);
            var before = Rows(_file);

            var output = RunUpdater();

            // Every table that existed before keeps its rows; the history gains the initial
            // migration, GlobalSettings gains one row with the machine name, and the backup
            // matches the converted file.
            Assert.Contains("DATABASE CONVERTITO A NUOVA VERSIONE", output);
            var after = Rows(_file);
            foreach (var table in before.Keys)
            {
                Assert.Equal(before[table], after[table]);
            }
            Assert.Equal(new[] { "20220312084918_InitialDbSqLite|3.1.32" }, after["__EFMigrationsHistory"]);
            Assert.Equal(new[] { "1|1|" + Environment.MachineName + "|||||" }, after["GlobalSettings"]);
            Assert.Equal(File.ReadAllBytes(_file), File.ReadAllBytes(_backup));
        }

        [Fact]
        public void OldLayoutThatCannotBeSavedIsPutBack()
        {
            // Old tables had no constraints: here a query refers to an export setting that is gone.
            JalsanorDb.ResetDb();
            using (var db = JalsanorDb.New())
            {
                db.Database.ExecuteSqlRaw("DROP TABLE __EFMigrationsHistory");
                db.Database.ExecuteSqlRaw("DROP TABLE GlobalSettings");
                // With foreign keys off, the query can point at export setting 3, which does not
                // exist, as the old tables allowed.
                db.Database.ExecuteSqlRaw("PRAGMA foreign_keys = OFF; INSERT INTO JalsanorQueries (QType, MaxLength, ExportSettingId) VALUES (1, 0, 3)");
            }
            File.Copy(new ProgramEnvironment().DatabaseFile, _file);
            var before = Rows(_file);

            var output = RunUpdater(false);

            // The updater fails and reports the error; apart from the history table it left
            // behind, which is empty, every table keeps its rows as before.
            Assert.Contains("ERRORE AGGIORNAMENTO DB", output);
            var after = Rows(_file);
            // The history table that the failed Migrate left is empty.
            Assert.Empty(after["__EFMigrationsHistory"]);
            after.Remove("__EFMigrationsHistory");
            Assert.Equal(before, after);
        }
    }
}
