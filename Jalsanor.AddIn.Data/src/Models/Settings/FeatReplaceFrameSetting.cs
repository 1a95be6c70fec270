using Jalsanor.AddIn.Data.Entity;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace Jalsanor.AddIn.Data.Models.Settings
{
    /// <summary>
    /// Helper class for settings related to the Replace Frame Feature
    /// </summary>
    public static class FeatReplaceFrameSetting
    {
        /// <summary>
        /// Gets or sets whether it should replace every frame choice
        /// </summary>
        public static bool WithAllComponents
        {
            // Every getter and setter opens its own context, so each read is a separate query and
            // each assignment a separate save. First() means the table must already hold a
            // settings row, otherwise it throws.
            get
            {
                using JalsanorDb database = JalsanorDb.New();
                return database.ReplaceFrameSettings.First().WithAllComponents;
            }
            set
            {
                using JalsanorDb database = JalsanorDb.New();

                // The row comes back tracked, so setting the property and saving writes just this
                // column.
                database.ReplaceFrameSettings.First().WithAllComponents = value;
                database.SaveChanges();
            }
        }
        /// <summary>
        /// Gets or sets if it should use folder exclusion filters when replacing frames
        /// </summary>
        public static bool UseExcludedFolders
        {
            get
            {
                using JalsanorDb database = JalsanorDb.New();
                return database.ReplaceFrameSettings.First().UseExcludedFolders;
            }
            set
            {
                using JalsanorDb database = JalsanorDb.New();

                database.ReplaceFrameSettings.First().UseExcludedFolders = value;
                database.SaveChanges();
            }
        }
        /// <summary>
        /// Gets or sets if it should force rebuilt after replace frames
        /// </summary>
        public static bool ForceRebuiltAfterReplace
        {
            get
            {
                using JalsanorDb database = JalsanorDb.New();
                return database.ReplaceFrameSettings.First().ForceRebuiltAfterReplace;
            }
            set
            {
                using JalsanorDb database = JalsanorDb.New();

                database.ReplaceFrameSettings.First().ForceRebuiltAfterReplace = value;
                database.SaveChanges();
            }
        }
        /// <summary>
        /// Gets or sets the landscape default frame path
        /// </summary>
        public static string LandscapeDefaultFramePath
        {
            get
            {
                using JalsanorDb database = JalsanorDb.New();
                return database.ReplaceFrameSettings.First().LandscapeDefaultFramePath;
            }
            set
            {
                using JalsanorDb database = JalsanorDb.New();

                database.ReplaceFrameSettings.First().LandscapeDefaultFramePath = value;
                database.SaveChanges();
            }
        }
        /// <summary>
        /// Gets or sets the portrait default frame path
        /// </summary>
        public static string PortraitDefaultFramePath
        {
            get
            {
                using JalsanorDb database = JalsanorDb.New();
                return database.ReplaceFrameSettings.First().PortraitDefaultFramePath;
            }
            set
            {
                using JalsanorDb database = JalsanorDb.New();

                database.ReplaceFrameSettings.First().PortraitDefaultFramePath = value;
                database.SaveChanges();
            }
        }
        /// <summary>
        /// Gets or sets the customer-configured frame associations
        /// </summary>
        public static IEnumerable<CustomerFrameAssociation> FrameAssociations
        {
            // Both Include and ThenInclude are needed, since without them the associations and
            // their items come back empty. ToList loads them before the caller sees the sequence.
            get
            {
                using JalsanorDb database = JalsanorDb.New();
                return database.ReplaceFrameSettings.Include(x => x.FrameAssociations)
                                              .ThenInclude(x => x.AssociationItems)
                                              .First()
                                              .FrameAssociations
                                              .ToList();
            }
            set
            {
                using JalsanorDb database = JalsanorDb.New();

                // UpdateRange attaches the given associations as modified, or as added when their
                // key is unset, before they are assigned to the settings row.
                database.CustomerFrameAssociations.UpdateRange(value);
                // The collection is included so the change tracker can compare the old list with
                // the new one. Associations left out of value are removed from the relationship on
                // save.
                database.ReplaceFrameSettings.Include(x => x.FrameAssociations).First().FrameAssociations = value.ToList();
                database.SaveChanges();
            }
        }
        /// <summary>
        /// Gets or sets the replace frame exclusion filter settings
        /// </summary>
        public static ExclusionFilter Filter
        {
            // Include is required, or Filter would be null.
            get
            {
                using JalsanorDb database = JalsanorDb.New();
                return database.ReplaceFrameSettings.Include(x => x.Filter).First().Filter;
            }
            set
            {
                using JalsanorDb database = JalsanorDb.New();

                // Update goes through the filter's own key, and the settings row is not touched. A
                // filter whose key is unset is inserted, not linked.
                database.ExclusionFilters.Update(value);
                database.SaveChanges();
            }
        }
    }
}
