/*
 * Maps a PaperSizesE value to a frame file path inside one CustomerFrameAssociation, linked by
 * CustomerFrameAssociationId.
 */
namespace Jalsanor.AddIn.Data.Entity
{
    public class CustomerFrameAssociationItem
    {
        public int Id { get; set; }

        public int PaperSizesE { get; set; }

        public string FramePath { get; set; }

        public CustomerFrameAssociation Association { get; set; }

        public int CustomerFrameAssociationId { get; set; }
    }
}
