/*
 * Stores the clone options: the last directory, two replace flags, and a link to one
 * ExclusionFilter row through FilterId.
 */
namespace Jalsanor.AddIn.Data.Entity
{
    public class CloneSetting
    {
        public int Id { get; set; }

        public string LastDirectory { get; set; }

        public bool ReplaceOnlySimilarDoc { get; set; }

        public bool ReplaceFrameIfFound { get; set; }
        
        // **************** CLAVE FORANEA EXCLUSIONFILTER
        public int FilterId { get; set; }
        /// <summary>
        /// The seeder sets this navigation, and Entity Framework fills FilterId from the saved
        /// filter's key.
        /// </summary>
        public ExclusionFilter Filter { get; set; }
    }
}
