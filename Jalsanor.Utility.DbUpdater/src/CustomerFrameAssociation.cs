/*
 * Entity grouping frame path items under one named association, owned by a ReplaceFrameSetting
 * whose FrameAssociations list holds it.
 */
using System.Collections.Generic;

namespace Jalsanor.Utility.DbUpdater.Entity
{
    class CustomerFrameAssociation
    {
        public int Id { get; set; }

        // Descrizione
        public string Name { get; set; }

        // Per permetere associazione su modelli completi e non solo paperSizes
        public string TargetFolder { get; set; }

        public bool IsEnabled { get; set; }

        /// <summary>
        /// Items link back here through their CustomerFrameAssociationId.
        /// </summary>
        public List<CustomerFrameAssociationItem> AssociationItems { get; set; }

        public ReplaceFrameSetting ReplaceFrameSetting { get; set; }
        public int ReplaceFrameSettingId { get; set; }
    }
}
