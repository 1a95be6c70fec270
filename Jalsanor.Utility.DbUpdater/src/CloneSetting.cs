/*
 * Entity for clone options, linked through FilterId to one ExclusionFilter row; JalsanorDb carries
 * these rows across its database rebuild.
 */
namespace Jalsanor.Utility.DbUpdater.Entity
{
    class CloneSetting
    {
        public int Id { get; set; }

        public string LastDirectory { get; set; }
        public bool ReplaceOnlySimilarDoc { get; set; }
        public bool ReplaceFrameIfFound { get; set; }

        public int FilterId { get; set; }
        public ExclusionFilter Filter { get; set; }
    }
}
