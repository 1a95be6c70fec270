/*
 * Stores the drawing verification options, a recursion flag and an excluded-folders flag, with its
 * own ExclusionFilter row.
 */
namespace Jalsanor.AddIn.Data.Entity
{
    public class VerifyDrawSetting
    {
        public int Id { get; set; }

        public bool Recursive { get; set; }

        public bool UseExcludedFolders { get; set; }

        // **************** CLAVE FORANEA EXCLUSIONFILTER
        public int FilterId { get; set; }
        public ExclusionFilter Filter { get; set; }
    }
}
