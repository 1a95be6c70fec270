/*
 * Exposes the clone feature's stored settings as static properties backed by the first row of the
 * clone settings table. Each getter and setter opens and disposes its own database context, so
 * every access is a separate query, every set is saved at once, and nothing is cached between
 * calls.
 */
using System.Linq;
using Jalsanor.AddIn.Data.Entity;
using Microsoft.EntityFrameworkCore;

namespace Jalsanor.AddIn.Data.Models.Settings
{
    public static class FeatCloneSetting
    {
        #region Public Properties

        public static string LastDirectory
        {
            get
            {
                using var db = JalsanorDb.New();
                // First throws if the table has no row, so the settings row must exist before any
                // property here is read or written.
                return db.CloneSettings.First().LastDirectory;
            }
            set
            {
                using var db = JalsanorDb.New();
                // The loaded row is tracked by this context, so the assignment is detected and
                // written by SaveChanges without an explicit Update.
                db.CloneSettings.First().LastDirectory = value;
                db.SaveChanges();
            }
        }

        public static bool ReplaceOnlySimilarDoc
        {
            get
            {
                using var db = JalsanorDb.New();
                return db.CloneSettings.First().ReplaceOnlySimilarDoc;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.CloneSettings.First().ReplaceOnlySimilarDoc = value;
                db.SaveChanges();
            }
        }

        public static bool ReplaceFrameIfFound
        {
            get
            {
                using var db = JalsanorDb.New();
                return db.CloneSettings.First().ReplaceFrameIfFound;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.CloneSettings.First().ReplaceFrameIfFound = value;
                db.SaveChanges();
            }
        }

        public static ExclusionFilter Filter
        {
            get
            {
                using var db = JalsanorDb.New();
                // Include loads the filter in the same query, so the navigation is filled before
                // the context is disposed.
                return db.CloneSettings.Include(x => x.Filter).First().Filter;
            }
            set
            {
                using var db = JalsanorDb.New();
                db.ExclusionFilters.Update(value);
                db.SaveChanges();
            }
        }

        #endregion
    }
}
