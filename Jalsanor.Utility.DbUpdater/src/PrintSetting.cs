/*
 * Entity for print options: page handling flags, a default printer name, a list of
 * paper-to-printer associations and a link to one ExclusionFilter.
 */
using System.Collections.Generic;

namespace Jalsanor.Utility.DbUpdater.Entity
{
    class PrintSetting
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
        // Nuovo, opzionale di default off
        public bool WithAllComponents { get; set; }
        public bool UseExcludedFolders { get; set; }

        /// <summary>
        /// Rows in PaperPrinterAssociations point back here through their PrintSettingId.
        /// </summary>
        public List<PaperPrinterAssociation> PaperPrinterAssociations { get; set; }

        public int FilterId { get; set; }
        public ExclusionFilter Filter { get; set; }
    }
}
