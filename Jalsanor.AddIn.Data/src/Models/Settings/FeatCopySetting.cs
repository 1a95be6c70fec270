/*
 * Stores the copy feature's options in the first copy settings row, opening a fresh context for
 * each get and each set and saving immediately on set. IncludeSuppressedComponents has no column
 * of its own: it is derived from the ExcludeSuppressed flag of the related exclusion filter,
 * reading the filter through the Filter getter and writing it back with Update in a second
 * context.
 */
using System.Linq;
using Jalsanor.AddIn.Data.Entity;
using Microsoft.EntityFrameworkCore;

namespace Jalsanor.AddIn.Data.Models.Settings
{
    public static class FeatCopySetting
    {
        #region Public Properties

        public static string DestinationFolder
        {
            get
            {
                using var db = JalsanorDb.New();
                // First throws when no copy settings row exists.
                return db.CopySettings.First().DestinationFolder;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.CopySettings.First().DestinationFolder = value;
                db.SaveChanges();
            }
        }

        public static bool DivideDocsByDrives
        {
            get
            {
                using var db = JalsanorDb.New();
                return db.CopySettings.First().DivideDocsByDrives;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.CopySettings.First().DivideDocsByDrives = value;
                db.SaveChanges();
            }
        }

        public static bool EraseDestinationFolder
        {
            get
            {
                using var db = JalsanorDb.New();
                return db.CopySettings.First().EraseDestinationFolder;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.CopySettings.First().EraseDestinationFolder = value;
                db.SaveChanges();
            }
        }

        public static bool RecreateFolders
        {
            get
            {
                using var db = JalsanorDb.New();
                return db.CopySettings.First().RecreateFolders;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.CopySettings.First().RecreateFolders = value;
                db.SaveChanges();
            }
        }

        public static bool Ignore2DExcludedFromBom
        {
            get
            {
                using var db = JalsanorDb.New();
                return db.CopySettings.First().Ignore2DExcludedFromBom;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.CopySettings.First().Ignore2DExcludedFromBom = value;
                db.SaveChanges();
            }
        }

        public static bool CopyDraws
        {
            get
            {
                using var db = JalsanorDb.New();
                return db.CopySettings.First().CopyDraws;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.CopySettings.First().CopyDraws = value;
                db.SaveChanges();
            }
        }

        public static ExclusionFilter Filter
        {
            get
            {
                using var db = JalsanorDb.New();
                // Include fills the filter navigation before the context is disposed, so the
                // returned entity is usable after the using block ends.
                return db.CopySettings.Include(x => x.Filter).First().Filter;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.ExclusionFilters.Update(value);
                db.SaveChanges();
            }
        }

        public static bool IncludeSuppressedComponents
        {
            // Inverts the stored flag: ExcludeSuppressed false reads as true. Each read loads the
            // filter from the database again.
            get => !Filter.ExcludeSuppressed;
            set
            {
                // Loads the filter in its own context, which is disposed before the update below,
                // so the entity reaches the second context detached.
                var filter = Filter;
                // Stores the negation, so setting true writes ExcludeSuppressed false and setting
                // false writes true.
                filter.ExcludeSuppressed = !value;
                using var db = JalsanorDb.New();
                // Update attaches the detached filter and marks every property modified, so all
                // its columns are written, not only ExcludeSuppressed.
                db.ExclusionFilters.Update(filter);
                db.SaveChanges();
            }
        }

        #endregion
    }
}
