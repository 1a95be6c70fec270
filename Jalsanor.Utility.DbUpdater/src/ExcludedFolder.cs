/*
 * Entity storing one excluded folder pattern per row.
 */
namespace Jalsanor.Utility.DbUpdater.Entity
{
    class ExcludedFolder
    {
        public int Id { get; set; }

        // Wildcard ? e *
        public string FolderPattern { get; set; }
    }
}
