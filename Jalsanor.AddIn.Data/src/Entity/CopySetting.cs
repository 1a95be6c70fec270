/*
 * Stores the copy options. It is seeded as a single row with its own ExclusionFilter row.
 */
namespace Jalsanor.AddIn.Data.Entity
{
    public class CopySetting
    {
        public int Id { get; set; }

        /// <summary>
        /// This stays empty after seeding until JalsanorDb.CreateNewDb sets it to the environment's
        /// copy folder, again picking the row with First.
        /// </summary>
        public string DestinationFolder { get; set; }

        public bool DivideDocsByDrives { get; set; }

        public bool EraseDestinationFolder { get; set; }

        public bool RecreateFolders { get; set; }

        public bool Ignore2DExcludedFromBom { get; set; }

        public bool CopyDraws { get; set; }

        public bool UseExcludedFolders { get; set; }

        // **************** CLAVE FORANEA EXCLUSIONFILTER
        public int FilterId { get; set; }
        public ExclusionFilter Filter { get; set; }
    }
}
