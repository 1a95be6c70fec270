/*
 * Entity pairing a PaperSizesE value with a frame file path inside one CustomerFrameAssociation.
 */
namespace Jalsanor.Utility.DbUpdater.Entity
{
    class CustomerFrameAssociationItem
    {
        public int Id { get; set; }

        public int PaperSizesE { get; set; }

        public string FramePath { get; set; }

        public CustomerFrameAssociation Association { get; set; }
        public int CustomerFrameAssociationId { get; set; }
    }
}
