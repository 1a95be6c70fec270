using Jalsanor.AddIn.Data.Entity;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace Jalsanor.AddIn.Data.Models.Settings
{
    /// <summary>
    /// Helper class for settings related to the Verify Draws Feature.
    /// Should be updated everytime their settings change.
    /// </summary>
    public static class FeatVerifyDrawSetting
    {

        /// <summary>
        /// Gets or sets whether the "verify draws" should be recursive in the subfolders.
        /// </summary>
        public static bool Recursive
        {
            // First() throws when the verify settings table is empty. Each access opens a new
            // context, so reads never share state.
            get
            {
                using JalsanorDb database = JalsanorDb.New();
                return database.VerifyDrawSettings.First().Recursive;
            }
            set
            {
                using JalsanorDb database = JalsanorDb.New();

                // Changes to the tracked row are saved right away by the same context.
                database.VerifyDrawSettings.First().Recursive = value;
                database.SaveChanges();
            }
        }
        /// <summary>
        /// Gets or sets if it should use folder exclusion filters when verifying draws
        /// </summary>
        public static bool UseExcludedFolders
        {
            get
            {
                using JalsanorDb database = JalsanorDb.New();
                return database.VerifyDrawSettings.First().UseExcludedFolders;
            }
            set
            {
                using JalsanorDb database = JalsanorDb.New();

                database.VerifyDrawSettings.First().UseExcludedFolders = value;
                database.SaveChanges();
            }
        }
        /// <summary>
        /// Gets or sets the verify draw exclusion filter settings
        /// </summary>
        public static ExclusionFilter Filter
        {
            // Without Include the filter navigation would load as null.
            get
            {
                using JalsanorDb database = JalsanorDb.New();
                return database.VerifyDrawSettings.Include(x => x.Filter).First().Filter;
            }
            set
            {
                using JalsanorDb database = JalsanorDb.New();

                // This writes the filter row by its key alone and does not relink it to the verify
                // settings row.
                database.ExclusionFilters.Update(value);
                database.SaveChanges();
            }
        }
    }
}
