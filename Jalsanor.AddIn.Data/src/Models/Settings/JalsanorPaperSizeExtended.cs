using Jalsanor.AddIn.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.Drawing.Printing;

namespace Jalsanor.AddIn.Data.Models.Settings
{
    /// <summary>
    /// Extended version of the Jalsanor Paper Size.
    /// Should be updated everytime that the normal Jalsanor Paper Size is updated.
    /// </summary>
    public class JalsanorPaperSizeExtended : JalsanorPaperSize
    {
        /// <summary>
        /// Zero is a sentinel for no paper chosen.
        /// </summary>
        public const int NotSelected = 0;

        /// <summary>
        /// Gets the width of the paper, calculated using the proper unit of measurement.
        /// </summary>
        [NotMapped]
        public int Width => PrinterUnitConvert.Convert(InchesWidth, PrinterUnit.Display, (PrinterUnit)MeasureUnit);

        /// <summary>
        /// Gets the height of the paper, calculated using the proper unit of measurement.
        /// </summary>
        [NotMapped]
        public int Height => PrinterUnitConvert.Convert(InchesHeight, PrinterUnit.Display, (PrinterUnit)MeasureUnit);

        public JalsanorPaperSizeExtended() : base() { }

        /// <summary>
        /// Initializes the extended paper size using a paper size.
        /// </summary>
        /// <param name="paper">Parent entity.</param>
        public JalsanorPaperSizeExtended(PaperSize paper)
        {
            PaperName = paper.PaperName;
            RawKind = paper.RawKind;
            // PaperSize reports Width and Height in hundredths of an inch, while MeasureUnit
            // records the unit that Width and Height convert into.
            MeasureUnit = (int)PrinterUnit.TenthsOfAMillimeter;
            // InchesWidth holds hundredths of an inch. For example, 850 becomes about 2159 through
            // PrinterUnit.Display to TenthsOfAMillimeter.
            InchesWidth = paper.Width;
            InchesHeight = paper.Height;
        }
    }
}
