namespace Jalsanor.AddIn.Data.Entity
{
    /// <summary>
    /// Links one drawing sheet size to a printer and a paper index on that printer.
    /// </summary>
    public class PaperPrinterAssociation
    {
        public int Id { get; set; }

        /// <summary>
        /// Filled from JalsanorConstant.GetSwDwgSizeAsIntArray when seeding.
        /// </summary>
        public int DrawSize { get; set; }

        public string PrinterName { get; set; }

        public int OutputPaperIndex { get; set; }

        // **************** CLAVE FORANEA PRINTSETTINGS
        public int PrintSettingId { get; set; }
        /// <summary>
        /// Seeded rows use PrintSettingId 1, the only print setting row.
        /// </summary>
        public PrintSetting Setting { get; set; }
    }
}
