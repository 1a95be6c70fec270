/*
 * A printer, identified by name, with an active flag and the paper sizes that point back to it
 * through JalsanorPrinterDeviceId.
 */
using System.Collections.Generic;

namespace Jalsanor.AddIn.Data.Entity
{
    public class JalsanorPrinterDevice
    {
        
        public int Id { get; set; }

        public string PrinterName { get; set; }

        public bool IsActive { get; set; }

        public List<JalsanorPaperSize> JalsanorPaperSizes { get; set; }
    }
}
