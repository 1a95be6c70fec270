/*
 * Reads and writes the conversion feature's settings, each property mapping to one column of the
 * first conversion settings row or to its related exclusion filter. Every access creates and
 * disposes a context, so a value read in one call is not tied to later writes, and two properties
 * set one after the other are saved by two separate SaveChanges calls rather than together. The
 * filter is handled apart from the scalar settings: it is loaded through its navigation and saved
 * by updating the filter entity itself.
 */
using System.Linq;
using Jalsanor.AddIn.Data.Entity;
using Microsoft.EntityFrameworkCore;

namespace Jalsanor.AddIn.Data.Models.Settings
{
    public static class FeatConversionSetting
    {
        #region Public Properties

        public static string DestinationFolder
        {
            get
            {
                using var db = JalsanorDb.New();
                // First throws InvalidOperationException when the table is empty, so a settings
                // row must already be present.
                return db.ConversionSettings.First().DestinationFolder;
            }
            set
            {
                using var db = JalsanorDb.New();
                // The value is stored as given; nothing here checks that the folder exists.
                db.ConversionSettings.First().DestinationFolder = value;
                db.SaveChanges();
            }
        }

        public static bool SaveSameDirectory
        {
            get
            {
                using var db = JalsanorDb.New();
                return db.ConversionSettings.First().SaveSameDirectory;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.ConversionSettings.First().SaveSameDirectory = value;
                db.SaveChanges();
            }
        }

        public static bool JumpAssembly3DConversion
        {
            get
            {
                using var db = JalsanorDb.New();
                return db.ConversionSettings.First().JumpAssembly3DConversion;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.ConversionSettings.First().JumpAssembly3DConversion = value;
                db.SaveChanges();
            }
        }

        public static bool ConvertOnlyIf2DExists
        {
            get
            {
                using var db = JalsanorDb.New();
                return db.ConversionSettings.First().ConvertOnlyIf2DExists;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.ConversionSettings.First().ConvertOnlyIf2DExists = value;
                db.SaveChanges();
            }
        }

        public static bool WithAllComponents
        {
            get
            {
                using var db = JalsanorDb.New();
                return db.ConversionSettings.First().WithAllComponents;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.ConversionSettings.First().WithAllComponents = value;
                db.SaveChanges();
            }
        }

        public static bool UseExcludedFolders
        {
            get
            {
                using var db = JalsanorDb.New();
                return db.ConversionSettings.First().UseExcludedFolders;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.ConversionSettings.First().UseExcludedFolders = value;
                db.SaveChanges();
            }
        }

        public static bool ShowPreSelectionToUser
        {
            get
            {
                using var db = JalsanorDb.New();
                return db.ConversionSettings.First().ShowPreSelectionToUser;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.ConversionSettings.First().ShowPreSelectionToUser = value;
                db.SaveChanges();
            }
        }

        /// <summary>
        /// The filter comes back detached from a context that is disposed; changes to it are
        /// stored only by assigning it back through the setter.
        /// </summary>
        public static ExclusionFilter Filter
        {
            get
            {
                using var db = JalsanorDb.New();
                // Include brings the filter in the same query and the row's Filter navigation is
                // what is returned, so a row with no related filter yields null.
                return db.ConversionSettings.Include(x => x.Filter).First().Filter;
            }
            set
            {
                using var db = JalsanorDb.New();
                // Update attaches the passed filter to this new context and marks it modified, so
                // SaveChanges writes its columns; the filter is matched to its row by its own key,
                // not reached through the settings row.
                db.ExclusionFilters.Update(value);
                db.SaveChanges();
            }
        }

        #endregion
    }
}
