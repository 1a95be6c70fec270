/*
 * Entity holding copy options, a destination folder with boolean switches, linked through FilterId
 * to one ExclusionFilter row.
 */
namespace Jalsanor.Utility.DbUpdater.Entity
{
    class CopySetting
    {
        public int Id { get; set; }

        public string DestinationFolder { get; set; }
        public bool DivideDocsByDrives { get; set; }
        public bool EraseDestinationFolder { get; set; }
        public bool RecreateFolders { get; set; }
        public bool Ignore2DExcludedFromBom { get; set; }
        public bool CopyDraws { get; set; }
        public bool UseExcludedFolders { get; set; }

        public int FilterId { get; set; }
        public ExclusionFilter Filter { get; set; }
    }
}
