/*
 * Entity for draw verification options, linked through FilterId to one ExclusionFilter row.
 */
namespace Jalsanor.Utility.DbUpdater.Entity
{
    class VerifyDrawSetting
    {
        public int Id { get; set; }

        public bool Recursive { get; set; }
        public bool UseExcludedFolders { get; set; }

        public int FilterId { get; set; }
        public ExclusionFilter Filter { get; set; }
    }
}
