/*
 * Stores print options in the first row of the PrintSettings table, with each static property
 * acting as a direct read or write of one column or linked collection. Each accessor opens its own
 * context through JalsanorDb.New and runs its queries there; setters save before the context is
 * disposed. No state lives in this class between calls, so callers always see the latest saved
 * values. Scalar setters change one field, the association setter replaces the whole association
 * table, and the filter setter updates the filter row in place.
 */
using System.Collections.Generic;
using System.Linq;
using Jalsanor.AddIn.Data.Entity;
using Microsoft.EntityFrameworkCore;

namespace Jalsanor.AddIn.Data.Models.Settings
{
    /// <summary>
    /// All members read and write the first PrintSettings row; an empty table makes every member
    /// throw.
    /// </summary>
    public static class FeatPrintSetting
    {
        public static bool AutoRotatePage
        {
            // Each read opens and disposes a fresh context, so every access costs one query and no
            // value is cached. Reading several options means one query per option.
            get
            {
                using var context = JalsanorDb.New();
                return context.PrintSettings.First().AutoRotatePage;
            }
            // The row is loaded into the context so the change is tracked, then saved at once.
            // Setting several options in a row means one load and one save per property, with no
            // shared transaction between them.
            set
            {
                using var context = JalsanorDb.New();
                context.PrintSettings.First().AutoRotatePage = value;
                context.SaveChanges();
            }
        }

        public static bool SortByName
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.PrintSettings.First().SortByName;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.PrintSettings.First().SortByName = value;
                context.SaveChanges();
            }
        }
        /// <summary>
        /// This flag is stored apart from SortByName; this class never combines the two, and each
        /// is read and saved on its own.
        /// </summary>
        public static bool KeepActiveDocAsFirst
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.PrintSettings.First().KeepActiveDocAsFirst;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.PrintSettings.First().KeepActiveDocAsFirst = value;
                context.SaveChanges();
            }
        }

        public static bool ForceRebuild
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.PrintSettings.First().ForceRebuild;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.PrintSettings.First().ForceRebuild = value;
                context.SaveChanges();
            }
        }

        public static bool SaveAtEnd
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.PrintSettings.First().SaveAtEnd;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.PrintSettings.First().SaveAtEnd = value;
                context.SaveChanges();
            }
        }

        public static bool ScaleFitToPage
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.PrintSettings.First().ScaleFitToPage;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.PrintSettings.First().ScaleFitToPage = value;
                context.SaveChanges();
            }
        }

        /// <summary>
        /// The name is saved as given; nothing here checks that it is non-empty or that such a
        /// printer exists.
        /// </summary>
        public static string DefaultPrinterName
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.PrintSettings.First().DefaultPrinterName;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.PrintSettings.First().DefaultPrinterName = value;
                context.SaveChanges();
            }
        }

        public static bool ShowPreSelectionToUser
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.PrintSettings.First().ShowPreSelectionToUser;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.PrintSettings.First().ShowPreSelectionToUser = value;
                context.SaveChanges();
            }
        }

        public static bool WithAllComponents
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.PrintSettings.First().WithAllComponents;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.PrintSettings.First().WithAllComponents = value;
                context.SaveChanges();
            }
        }

        public static bool UseExcludedFolders
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.PrintSettings.First().UseExcludedFolders;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.PrintSettings.First().UseExcludedFolders = value;
                context.SaveChanges();
            }
        }

        public static ICollection<PaperPrinterAssociation> PaperPrinterAssociations
        {
            // The associations are returned from a context that is not kept, so changes to the
            // collection are not saved unless assigned back.
            get
            {
                using var context = JalsanorDb.New();
                // Include loads the associations in the same query as the settings row, so the
                // collection is filled before the context is disposed.
                return context.PrintSettings.Include(x => x.PaperPrinterAssociations).First().PaperPrinterAssociations;
            }
            set
            {
                using var context = JalsanorDb.New();
                // All associations in the table are deleted, not just those linked to this row,
                // before the new set is added.
                context.PaperPrinterAssociations.RemoveRange(context.PaperPrinterAssociations.ToList());
                // The incoming items are marked as added. An empty collection leaves the table
                // empty and the row with no associations. A null value throws here, and nothing is
                // saved because SaveChanges is never reached.
                context.PaperPrinterAssociations.AddRange(value);
                // Assigning the same items as the new collection links them to the print settings
                // row within the same save.
                context.PrintSettings.First().PaperPrinterAssociations = value.ToList();
                // The removal, insertion and relinking all go out in this single save rather than
                // as separate writes.
                context.SaveChanges();
            }
        }

        public static ExclusionFilter Filter
        {
            get
            {
                using var context = JalsanorDb.New();
                // Include loads the linked filter with the row. The returned filter is no longer
                // tracked, so edits to it persist only when passed back through the setter.
                return context.PrintSettings.Include(x => x.Filter).First().Filter;
            }
            set
            {
                using var context = JalsanorDb.New();
                // Only the filter row itself is updated; the link from the print settings is not
                // changed, so the value should be the filter already linked there.
                context.ExclusionFilters.Update(value);
                // Update marks every property of the filter as modified, so the stored row takes
                // all values from the passed object, not just the changed ones.
                context.SaveChanges();
            }
        }
    }
}
