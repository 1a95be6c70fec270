/*
 * Stores the frame replacement options: default landscape and portrait frame paths, its customer
 * frame associations, and its own ExclusionFilter row.
 */
using System.Collections.Generic;

namespace Jalsanor.AddIn.Data.Entity
{
    public class ReplaceFrameSetting
    {
        public int Id { get; set; }
        
        public bool WithAllComponents { get; set; }
        
        public bool UseExcludedFolders { get; set; }

        public bool ForceRebuiltAfterReplace { get; set; }
        
        public string LandscapeDefaultFramePath { get; set; }
        
        public string PortraitDefaultFramePath { get; set; }

        /// <summary>
        /// Each association points back through ReplaceFrameSettingId. The seeder leaves this
        /// unset, so the seeded row has no associations.
        /// </summary>
        public List<CustomerFrameAssociation> FrameAssociations { get; set; }

        // **************** CLAVE FORANEA EXCLUSIONFILTER
        public int FilterId { get; set; }
        public ExclusionFilter Filter { get; set; }
    }
}
