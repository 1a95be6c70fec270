/*
 * Entity holding conversion options: a destination folder, boolean switches and a FilterId link to
 * the ExclusionFilter that applies.
 */
namespace Jalsanor.Utility.DbUpdater.Entity
{
    class ConversionSetting
    {
        public int Id { get; set; }

        public string DestinationFolder { get; set; }
        public bool SaveSameDirectory { get; set; }
        public bool JumpAssembly3DConversion { get; set; }
        public bool ConvertOnlyIf2DExists { get; set; }
        public bool WithAllComponents { get; set; }
        public bool UseExcludedFolders { get; set; }
        public bool ShowPreSelectionToUser { get; set; }

        /// <summary>
        /// Foreign key that matches the Filter navigation below by name, as Entity Framework Core
        /// conventions expect.
        /// </summary>
        public int FilterId { get; set; }
        public ExclusionFilter Filter { get; set; }

    }
}
