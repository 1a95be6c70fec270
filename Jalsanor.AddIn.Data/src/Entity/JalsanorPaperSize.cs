/*
 * A paper size with whole-number width and height, a name, RawKind and MeasureUnit. It belongs to
 * one JalsanorPrinterDevice through JalsanorPrinterDeviceId.
 */
namespace Jalsanor.AddIn.Data.Entity
{
    public class JalsanorPaperSize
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
