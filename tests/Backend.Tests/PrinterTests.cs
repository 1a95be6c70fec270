/*
 * Checks how CUPS printer queues are mirrored into the settings database: one update stores the
 * installed queues, and after lpadmin removes a queue, a second update keeps its row inactive. The
 * queue is put back afterwards. It also checks how a System.Drawing paper size converts into
 * stored units.
 */
using System.Diagnostics;
using System.Drawing.Printing;
using System.Linq;
using Jalsanor.AddIn.Data.Entity;
using Jalsanor.AddIn.Data.Models.Settings;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Runs against the CUPS queues JalsanorTestA and JalsanorTestB that tests/run.sh adds.
    /// </summary>
    public class PrinterTests
    {
        /// <summary>
        /// Runs lpadmin and fails the test if it exits with a non-zero code.
        /// </summary>
        private static void Lpadmin(string arguments)
        {
            using var process = Process.Start("lpadmin", arguments);
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
        }

        private static JalsanorPrinterDevice Stored(string name)
        {
            using var db = JalsanorDb.New();
            // Include loads the paper sizes with the device; Single fails if the name is missing
            // or stored twice.
            return db.JalsanorPrinterDevices.Include(x => x.JalsanorPaperSizes).AsQueryable().Single(x => x.PrinterName == name);
        }

        [Fact]
        public void InstalledPrintersAreStoredAndRemovedOnesKeptInactive()
        {
            JalsanorDb.ResetDb();
            // After a reset, one update stores the queues as active, each with every paper size
            // its driver reports.
            JalsanorPrinterDeviceExtended.UpdateInstalledPrinters();
            var paperCount = new PrinterSettings { PrinterName = "JalsanorTestB" }.PaperSizes.Count;
            Assert.True(paperCount > 0);
            Assert.True(Stored("JalsanorTestA").IsActive);
            Assert.Equal(paperCount, Stored("JalsanorTestB").JalsanorPaperSizes.Count);

            // After the queue is removed, its row stays, marked inactive, with its paper sizes;
            // the finally block adds the queue back so later runs find both queues.
            Lpadmin("-x JalsanorTestB");
            try
            {
                JalsanorPrinterDeviceExtended.UpdateInstalledPrinters();
                var removed = Stored("JalsanorTestB");
                Assert.False(removed.IsActive);
                Assert.Equal(paperCount, removed.JalsanorPaperSizes.Count);
                Assert.True(Stored("JalsanorTestA").IsActive);
                using var db = JalsanorDb.New();
                // A second update must not add a duplicate row for a printer that is still
                // installed.
                Assert.Equal(1, db.JalsanorPrinterDevices.AsQueryable().Count(x => x.PrinterName == "JalsanorTestA"));
            }
            finally
            {
                Lpadmin("-p JalsanorTestB -E -v file:///dev/null -m drv:///sample.drv/generic.ppd");
            }
        }

        [Fact]
        public void PaperSizeIsGivenInTenthsOfAMillimetre()
        {
            // PaperSize measures in hundredths of an inch: Letter is 850 by 1100, that is 8.5 in =
            // 215.9 mm, stored as 2159 tenths of a millimetre, and 11 in is stored as 2794.
            var letter = new PrinterSettings { PrinterName = "JalsanorTestA" }.PaperSizes.Cast<PaperSize>()
                .Single(x => x.Width == 850 && x.Height == 1100);
            var paper = new JalsanorPaperSizeExtended(letter);
            Assert.Equal(2159, paper.Width);
            Assert.Equal(2794, paper.Height);
            Assert.Equal(letter.PaperName, paper.PaperName);
        }
    }
}
