/*
 * Wraps one ExportSettings row, chosen by the id passed to the constructor, as properties that
 * read from and write to the database directly. Every accessor opens its own context through
 * JalsanorDb.New, looks the row up again and disposes the context on return. Nothing is cached, so
 * each read gives the stored value at that moment, each write is saved on its own, and reading
 * several properties costs one query each. First throws if no row has the id, so the row must
 * exist before any accessor is used.
 */
using System.Collections.Generic;
using System.Linq;
using Jalsanor.AddIn.Data.Entity;
using Microsoft.EntityFrameworkCore;

namespace Jalsanor.AddIn.Data.Models.Settings
{
    public class FeatExportSetting
    {
        /// <summary>
        /// Key of the ExportSettings row. It is only used to filter lookups and is not checked by
        /// the constructor.
        /// </summary>
        private readonly int _tableId;

        public FeatExportSetting(int tableId)
        {
            this._tableId = tableId;
        }

        public bool Recursive
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.ExportSettings.First(x => x.Id == _tableId).Recursive;
            }
            set
            {
                using var context = JalsanorDb.New();
                // With EF Core's default change tracking, the loaded row is tracked by this
                // context, so this assignment marks the column as changed and SaveChanges writes
                // it.
                context.ExportSettings.First(x => x.Id == _tableId).Recursive = value;
                context.SaveChanges();
            }
        }

        public string FieldSeparator
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.ExportSettings.First(x => x.Id == _tableId).FieldSeparator;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.ExportSettings.First(x => x.Id == _tableId).FieldSeparator = value;
                context.SaveChanges();
            }
        }

        public bool TableWithTitle
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.ExportSettings.First(x => x.Id == _tableId).TableWithTitle;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.ExportSettings.First(x => x.Id == _tableId).TableWithTitle = value;
                context.SaveChanges();
            }
        }

        public bool AllUppercase
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.ExportSettings.First(x => x.Id == _tableId).AllUppercase;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.ExportSettings.First(x => x.Id == _tableId).AllUppercase = value;
                context.SaveChanges();
            }
        }

        public string ExcelOutputPath
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.ExportSettings.First(x => x.Id == _tableId).ExcelOutputPath;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.ExportSettings.First(x => x.Id == _tableId).ExcelOutputPath = value;
                context.SaveChanges();
            }
        }

        public string TextOutputPath
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.ExportSettings.First(x => x.Id == _tableId).TextOutputPath;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.ExportSettings.First(x => x.Id == _tableId).TextOutputPath = value;
                context.SaveChanges();
            }
        }

        public bool OpenExportFolderAtEnd
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.ExportSettings.First(x => x.Id == _tableId).OpenExportFolderAtEnd;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.ExportSettings.First(x => x.Id == _tableId).OpenExportFolderAtEnd = value;
                context.SaveChanges();
            }
        }

        public ExportDataDestination Destination
        {
            get
            {
                using var context = JalsanorDb.New();
                return context.ExportSettings.First(x => x.Id == _tableId).Destination;
            }
            set
            {
                using var context = JalsanorDb.New();
                context.ExportSettings.First(x => x.Id == _tableId).Destination = value;
                context.SaveChanges();
            }
        }

        public IEnumerable<JalsanorQuery> Queries
        {
            get
            {
                using var context = JalsanorDb.New();
                // Include loads the Queries collection in the same query, so the returned
                // collection is already filled when the context is disposed at the end of the
                // getter.
                return context.ExportSettings.Include(x => x.Queries).First(x => x.Id == _tableId).Queries;
            }
            set
            {
                using var context = JalsanorDb.New();
                // UpdateRange attaches the incoming queries as modified so their current values
                // are saved. Value is enumerated here and again by ToList below, so it must yield
                // the same items both times.
                context.JalsanorQueries.UpdateRange(value);
                // The collection is loaded with Include first, so the new list is compared against
                // the current members when the save runs.
                context.ExportSettings.Include(x => x.Queries).First(x => x.Id == _tableId).Queries = value.ToList();
                context.SaveChanges();
            }
        }

        public ExclusionFilter Filter
        {
            get
            {
                using var context = JalsanorDb.New();
                // As with Queries, Include fills the navigation so the returned filter is complete
                // after the context is gone.
                return context.ExportSettings.Include(x => x.Filter).First(x => x.Id == _tableId).Filter;
            }
            set
            {
                using var context = JalsanorDb.New();
                // Update saves the passed filter under its own key and leaves the setting row and
                // _tableId alone. The filter must already be the one linked to this setting for
                // the change to show up here.
                context.ExclusionFilters.Update(value);
                context.SaveChanges();
            }
        }
    }
}
