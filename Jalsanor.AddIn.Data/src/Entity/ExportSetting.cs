/*
 * Stores the export options: format flags, Excel and text output paths, a destination, and an
 * ordered column list, with its own ExclusionFilter row. The seeder creates rows 1 and 2, and
 * CreateNewDb fills their output paths.
 */
using System.Collections.Generic;

namespace Jalsanor.AddIn.Data.Entity
{
    public class ExportSetting
    {
        public int Id { get; set; }

        public bool Recursive { get; set; }

        /// <summary>
        /// Seeded as a single pipe character for both rows.
        /// </summary>
        public string FieldSeparator { get; set; }

        public bool TableWithTitle { get; set; }

        public bool AllUppercase { get; set; }
        
        public string ExcelOutputPath { get; set; }

        public string TextOutputPath { get; set; }

        public bool OpenExportFolderAtEnd { get; set; }

        public ExportDataDestination Destination { get; set; }

        /// <summary>
        /// Ordered list of columns to export, linked through JalsanorQuery.ExportSettingId.
        /// </summary>
        public List<JalsanorQuery> Queries { get; set; }

        // **************** CLAVE FORANEA EXCLUSIONFILTER
        public int FilterId { get; set; }
        public ExclusionFilter Filter { get; set; }
    }
}
