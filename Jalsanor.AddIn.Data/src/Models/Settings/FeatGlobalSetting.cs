/*
 * Exposes application-wide settings as static properties backed by a GlobalSettings row and the
 * ExcludedFolders table. As with the export settings, each get or set opens and disposes its own
 * context, so values are read fresh and written immediately. Only the TransferCode setter follows
 * its save with a database backup. The excluded-folder list is replaced as a whole rather than
 * edited.
 */
using System.Collections.Generic;
using System.Linq;
using Jalsanor.AddIn.Data.Entity;

namespace Jalsanor.AddIn.Data.Models.Settings
{
    public static class FeatGlobalSetting
    {
        public static bool SendAnonymousData
        {
            get
            {
                using var context = JalsanorDb.New();
                // With no predicate or ordering, First takes whichever GlobalSettings row the
                // query returns first and throws if the table is empty. Every property here
                // depends on that row existing.
                return context.GlobalSettings.First().SendAnonymousData;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.GlobalSettings.First().SendAnonymousData = value;
                context.SaveChanges();
            }
        }

        public static string PcDescription
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.GlobalSettings.First().PcDescription;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.GlobalSettings.First().PcDescription = value;
                context.SaveChanges();
            }
        }

        public static string PcNotes
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.GlobalSettings.First().PcNotes;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.GlobalSettings.First().PcNotes = value;
                context.SaveChanges();
            }
        }

        public static string PcCustomerGuid
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.GlobalSettings.First().PcCustomerGuid;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.GlobalSettings.First().PcCustomerGuid = value;
                context.SaveChanges();
            }
        }

        public static string PcCustomerKey
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.GlobalSettings.First().PcCustomerKey;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.GlobalSettings.First().PcCustomerKey = value;
                context.SaveChanges();
            }
        }

        public static string TransferCode
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.GlobalSettings.First().TransferCode;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.GlobalSettings.First().TransferCode = value;
                context.SaveChanges();
                // The backup runs only after SaveChanges returns, so it captures the new transfer
                // code. If the save throws, no backup is made.
                JalsanorDb.BackupDb();
            }
        }

        public static string SoftwareVersion
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.GlobalSettings.First().SoftwareVersion;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.GlobalSettings.First().SoftwareVersion = value;
                context.SaveChanges();
            }
        }

        public static IEnumerable<ExcludedFolder> ExcludedFolders
        {
            get
            {
                using var context = JalsanorDb.New();
                // Blank patterns are dropped: "  " trims to an empty string and is left out, while
                // " bin " is returned with its spaces kept. ToList loads the rows before the
                // context is disposed.
                return context.ExcludedFolders.Where(x => string.IsNullOrEmpty(x.FolderPattern.Trim()) == false).ToList();
            }
            set
            {
                using var context = JalsanorDb.New();
                // All existing rows are deleted and the new ones added before a single
                // SaveChanges, so the whole list is replaced in one save, and an empty value
                // leaves the table empty. The setter does not filter out blank patterns; only the
                // getter does.
                context.ExcludedFolders.RemoveRange(context.ExcludedFolders.ToList());
                context.ExcludedFolders.AddRange(value);
                context.SaveChanges();
            }
        }
    }
}
