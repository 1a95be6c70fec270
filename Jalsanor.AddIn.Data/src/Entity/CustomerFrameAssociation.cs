/*
 * A named set of frame paths, one per paper size, for a target folder. It can be switched on or
 * off and is owned by one ReplaceFrameSetting through ReplaceFrameSettingId.
 */
using System.Collections.Generic;

namespace Jalsanor.AddIn.Data.Entity
{
    public class CustomerFrameAssociation
    {
        public int Id { get; set; }

        public string Name { get; set; }
        
        public string TargetFolder { get; set; }
        
        public bool IsEnabled { get; set; }
        
        /// <summary>
        /// Each child row points back here through CustomerFrameAssociationId. The seeder creates
        /// none.
        /// </summary>
        public List<CustomerFrameAssociationItem> AssociationItems { get; set; }
        
        // Configuration
        public ReplaceFrameSetting ReplaceFrameSetting { get; set; }
        public int ReplaceFrameSettingId { get; set; }
    }
}
