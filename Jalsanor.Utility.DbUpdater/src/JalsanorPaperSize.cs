/*
 * Entity for one paper format; the database conversion reads every row into memory and adds the
 * same objects back after it recreates the schema.
 */
namespace Jalsanor.Utility.DbUpdater.Entity
{
    /// <summary>
    /// Paper format belonging to a printer through JalsanorPrinterDeviceId.
    /// </summary>
    class JalsanorPaperSize
    {
        public int Id { get; set; }

        public int InchesWidth { get; set; }
        public int InchesHeight { get; set; }
        public string PaperName { get; set; }

        public int RawKind { get; set; }
        public int MeasureUnit { get; set; }

        public JalsanorPrinterDevice PrinterDevice { get; set; }
        public int JalsanorPrinterDeviceId { get; set; }
    }
}
