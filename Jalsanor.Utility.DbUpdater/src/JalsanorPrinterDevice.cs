using System.Collections.Generic;

namespace Jalsanor.Utility.DbUpdater.Entity
{
    /// <summary>
    /// Printer that owns the paper sizes in JalsanorPaperSizes.
    /// </summary>
    class JalsanorPrinterDevice
    {
        public int Id { get; set; }
        
        public string PrinterName { get; set; }

        public bool IsActive { get; set; }

        public List<JalsanorPaperSize> JalsanorPaperSizes { get; set; }
    }
}
