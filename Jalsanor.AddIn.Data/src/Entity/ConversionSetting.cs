/*
 * Stores the conversion options, and each row is linked to its own ExclusionFilter row. The seeder
 * creates a single row.
 */
namespace Jalsanor.AddIn.Data.Entity
{
    public class ConversionSetting
    {
        public int Id { get; set; }

        /// <summary>
        /// This is seeded empty. JalsanorDb.CreateNewDb then sets it to the environment's
        /// conversion target folder, picking the row with First.
        /// </summary>
        public string DestinationFolder { get; set; }

        public bool SaveSameDirectory { get; set; }

        public bool JumpAssembly3DConversion { get; set; }

        public bool ConvertOnlyIf2DExists { get; set; }

        public bool WithAllComponents { get; set; }

        public bool UseExcludedFolders { get; set; }

        public bool ShowPreSelectionToUser { get; set; }

        // **************** CLAVE FORANEA EXCLUSIONFILTER
        public int FilterId { get; set; }
        public ExclusionFilter Filter { get; set; }
    }
}
