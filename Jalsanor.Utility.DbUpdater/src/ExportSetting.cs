using System.Collections.Generic;

namespace Jalsanor.Utility.DbUpdater.Entity
{
    /// <summary>
    /// Export options; Queries holds the columns exported, each query owned through its
    /// ExportSettingId.
    /// </summary>
    class ExportSetting
    {
        public int Id { get; set; }

        public bool Recursive { get; set; }

        public string FieldSeparator { get; set; }

        public bool TableWithTitle { get; set; }

        public bool AllUppercase { get; set; }

        public string ExcelOutputPath { get; set; }

        public string TextOutputPath { get; set; }

        public bool OpenExportFolderAtEnd { get; set; }

        // const ExportSetting.ExportDataDestination
        // 0 Not Set
        // 1 CSV File
        // 2 Excele File
        // 3 Cliboard
        // 4 MessageBox
        public ExportDataDestination Destination { get; set; }

        /// <summary>
        /// Child queries that reference this row through JalsanorQuery.ExportSettingId.
        /// </summary>
        public List<JalsanorQuery> Queries { get; set; }

        public int FilterId { get; set; }
        public ExclusionFilter Filter { get; set; }

    }
}
