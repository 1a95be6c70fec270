/*
 * Entity for frame replacement options: default landscape and portrait frame paths, the customer
 * associations that point to it and one ExclusionFilter.
 */
using System.Collections.Generic;

namespace Jalsanor.Utility.DbUpdater.Entity
{
    class ReplaceFrameSetting
    {
        public int Id { get; set; }

        public bool WithAllComponents { get; set; }
        public bool UseExcludedFolders { get; set; }

        public bool ForceRebuiltAfterReplace { get; set; }

        public string LandscapeDefaultFramePath { get; set; }
        public string PortraitDefaultFramePath { get; set; }

        /// <summary>
        /// Each association refers back through its ReplaceFrameSettingId.
        /// </summary>
        public List<CustomerFrameAssociation> FrameAssociations { get; set; }

        public int FilterId { get; set; }
        public ExclusionFilter Filter { get; set; }
    }
}
