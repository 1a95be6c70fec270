using Jalsanor.AddIn.Data.Entity;
using Jalsanor.AddIn.Data.Lang;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;

namespace Jalsanor.AddIn.Data.Models.Settings
{
    /// <summary>
    /// Extended version of the jalsanor printer device.
    /// Should be updated everytime that the normal Jalsanor Printer Device is updated.
    /// </summary>
    public class JalsanorPrinterDeviceExtended : JalsanorPrinterDevice
    {
        public JalsanorPrinterDeviceExtended() : base() { }

        /// <summary>
        /// Initializes using only the printer name.
        /// </summary>
        /// <param name="printerName">Name of the installed printer.</param>
        public JalsanorPrinterDeviceExtended(string printerName)
        {
            // PrinterName must be set before ReadSupportedPapers, because that method builds its
            // PrinterSettings from it.
            PrinterName = printerName;
            JalsanorPaperSizes = ReadSupportedPapers().ToList();
            IsActive = true;
        }

        /// <summary>
        /// Updates the <see cref="JalsanorPrinterDevice"/> table to match to the
        /// installed printers from the user's machine.
        /// </summary>
        public static void UpdateInstalledPrinters()
        {
            try
            {
                using JalsanorDb database = JalsanorDb.New();

                // The printers are matched by exact name, so a renamed printer shows up as a new
                // row and the old row becomes inactive.
                List<string> installedPrinters = PrinterSettings.InstalledPrinters.Cast<string>().ToList();
                List<JalsanorPrinterDevice> jalsanorPrinters = database.JalsanorPrinterDevices.ToList();

                //Checks active printers
                foreach (JalsanorPrinterDevice printer in jalsanorPrinters)
                {
                    // Printers no longer installed are only flagged inactive and never deleted, so
                    // their rows and paper sizes remain.
                    printer.IsActive = installedPrinters.Contains(printer.PrinterName);
                }

                List<JalsanorPrinterDevice> unsavedPrinters = new();
                foreach (string printer in installedPrinters)
                {
                    if(!jalsanorPrinters.Any(x => x.PrinterName == printer))
                    {
                        // The printer's paper sizes are read at creation time. Existing printers
                        // never get their paper lists refreshed here.
                        JalsanorPrinterDeviceExtended jalsanorPrinter = new(printer);

                        // The data is copied into a plain JalsanorPrinterDevice so EF tracks the
                        // mapped base type and not the extended subclass.
                        unsavedPrinters.Add(new JalsanorPrinterDevice()
                        {
                            Id = jalsanorPrinter.Id,
                            IsActive = jalsanorPrinter.IsActive,
                            PrinterName = jalsanorPrinter.PrinterName,
                            JalsanorPaperSizes = jalsanorPrinter.JalsanorPaperSizes
                        });
                    }
                }

                foreach(JalsanorPrinterDevice jalsanorPrinter in unsavedPrinters)
                {
                    // Update on entities with unset keys marks them as added, which makes these
                    // inserts.
                    database.JalsanorPaperSizes.UpdateRange(jalsanorPrinter.JalsanorPaperSizes);
                    database.JalsanorPrinterDevices.Update(jalsanorPrinter);
                }

                // One SaveChanges stores both the active-flag changes and the new printers
                // together.
                database.SaveChanges();
            }
            catch (Exception ex)
            {
                // Any failure, including from the printer query, is wrapped in a
                // DatabaseException.
                throw new DatabaseException(Translations.E1051_PrinterPopulationFailed, ex);
            }
        }

        /// <summary>
        /// Read the supported papers in this printer
        /// </summary>
        /// <returns>List of supported paper sizes</returns>
        private IEnumerable<JalsanorPaperSize> ReadSupportedPapers()
        {
            // The PrinterSettings queries the printer named here. Cast materialises the legacy
            // collection as PaperSize items.
            IEnumerable<PaperSize> list = new PrinterSettings { PrinterName = PrinterName }.PaperSizes.Cast<PaperSize>();

            IEnumerable<JalsanorPaperSize> supportedPaperSizes = list.Select(paperSize => new JalsanorPaperSize()
            {
                InchesHeight = paperSize.Height,
                InchesWidth = paperSize.Width,
                MeasureUnit = (int)PrinterUnit.TenthsOfAMillimeter,
                PaperName = paperSize.PaperName,
                RawKind = paperSize.RawKind
            });

            // ToList runs the projection once so callers do not re-enumerate the printer's papers.
            return supportedPaperSizes.ToList();
        }
    }
}
