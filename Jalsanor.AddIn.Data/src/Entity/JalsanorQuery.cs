/*
 * One export column: a QueryType with an optional argument, notes and a MaxLength, owned by one
 * ExportSetting.
 */
namespace Jalsanor.AddIn.Data.Entity
{
    public class JalsanorQuery
    {
        public int Id { get; set; }

        public QueryType QType { get; set; }

        /// <summary>
        /// These default to empty strings, so a newly built query never starts with a null Argument
        /// or Notes.
        /// </summary>
        public string Argument { get; set; } = "";

        public string Notes { get; set; } = "";

        public int MaxLength { get; set; }

        // **************** CLAVE FORANEA EXPORTSETTING
        public int ExportSettingId { get; set; }
        public ExportSetting Setting { get; set; }
    }
}
