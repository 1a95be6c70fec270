/*
 * Stores the print options: page and ordering flags, a default printer name, and a list of
 * per-size printer associations, with its own ExclusionFilter row.
 */
using System.Collections.Generic;

namespace Jalsanor.AddIn.Data.Entity
{
    public class PrintSetting
    {
        public int Id { get; set; }

        public bool AutoRotatePage { get; set; }

        public bool SortByName { get; set; }

        public bool KeepActiveDocAsFirst { get; set; }

        public bool ForceRebuild { get; set; }

        public bool SaveAtEnd { get; set; }

        public bool ScaleFitToPage { get; set; }

        public string DefaultPrinterName { get; set; }

        public bool ShowPreSelectionToUser { get; set; }

        public bool WithAllComponents { get; set; }

        public bool UseExcludedFolders { get; set; }

        /// <summary>
        /// The seeder creates one entry per drawing size from JalsanorConstant, each with an empty
        /// printer name and output paper index 0.
        /// </summary>
        public List<PaperPrinterAssociation> PaperPrinterAssociations { get; set; }

        // **************** CLAVE FORANEA EXCLUSIONFILTER
        public int FilterId { get; set; }
        public ExclusionFilter Filter { get; set; }
    }
}
