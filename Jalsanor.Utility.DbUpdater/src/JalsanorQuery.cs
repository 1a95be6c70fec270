namespace Jalsanor.Utility.DbUpdater.Entity
{
    class JalsanorQuery
    {
        public int Id { get; set; }

        // const JalsanorQuery.QueryType
        //   None      = 0;
        //   Text      = 1;   Testo
        //   Property  = 2;   Property
        //   CustomProp= 3;   CustomProperty
        //   PrintInfo = 4;   Info Disegno
        public QueryType QType { get; set; }

        /// <summary>
        /// Starts as an empty string instead of null for new objects.
        /// </summary>
        public string Argument { get; set; } = "";

        public string Notes { get; set; } = "";

        /// <summary>
        /// Maximum length of the exported value.
        /// </summary>
        public int MaxLength { get; set; }

        public int ExportSettingId { get; set; }
        public ExportSetting Setting { get; set; }
    }
}
