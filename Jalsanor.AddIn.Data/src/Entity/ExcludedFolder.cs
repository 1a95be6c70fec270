namespace Jalsanor.AddIn.Data.Entity
{
    // Pattern to match folders to be excluded.
    public class ExcludedFolder
    {
        /// <summary>
        /// Rows are not seeded, so the table starts empty on a new database.
        /// </summary>
        public int Id { get; set; }

        public string FolderPattern { get; set; }

    }
}
