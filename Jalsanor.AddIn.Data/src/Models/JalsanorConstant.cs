/*
 * Holds shared constant values: upper-case file extensions with a leading dot, a temporary-name
 * prefix, a default opacity, and file-dialog filter strings that pair a label with a wildcard
 * pattern. The extension and filter members are independent values read elsewhere, and the one
 * method builds a fresh list on each call.
 */
using System.Collections.Generic;
using Jalsanor.AddIn.Data.Lang;

namespace Jalsanor.AddIn.Data.Models
{
    /// <summary>
    ///     Jalsanor value for specific parameter
    /// </summary>
    public static class JalsanorConstant
    {
        #region Ext

        public const string Slddrt = ".SLDDRT";

        public const string SldPrt = ".SLDPRT";

        public const string SldAsm = ".SLDASM";

        public const string SldDrw = ".SLDDRW";

        public const string Pdf = ".PDF";

        public const string Dxf = ".DXF";

        public const string Dwg = ".DWG";

        public const string Igs = ".IGS";

        public const string Iges = ".IGES";

        public const string Stp = ".STP";

        public const string Step = ".STEP";

        public const string Stl = ".STL";

        public const string Smg = ".SMG";

        public const string ParasolidText = ".X_T";

        public const string ParasolidBin = ".X_B";

        #endregion

        #region Properties

        /// <summary>
        /// Builds a new list of the integers 0 through 12 inclusive, 13 values, on every call, so a
        /// caller can change the returned list without affecting later calls.
        /// </summary>
        internal static IEnumerable<int> GetSwDwgSizeAsIntArray()
        {
            var list = new List<int>();
            for (var i = 0; i <= 12; i++) list.Add(i);
            return list;
        }

        #endregion

        #region Static fields

        public static readonly string TempPrefix = "~$";

        public static readonly double DefaultDisabledOpacity = 0.2;

        #endregion

        #region Filter

        /// <summary>
        /// Static readonly, so the translated label is joined to the pattern once, when the class
        /// is initialized, and the stored text keeps that label afterwards; the pipe separates the
        /// shown description from the pattern.
        /// </summary>
        public static readonly string FilterForSldPrt =
            string.Concat(Translations.T0101_PartLabel, " (*.SLDPRT)|*.SLDPRT");

        public static readonly string FilterForSldAsm =
            string.Concat(Translations.T0102_AssemblyLabel, " (*.SLDASM)|*.SLDASM");

        public static readonly string FilterForSldDrw =
            string.Concat(Translations.T0103_DrawingLabel, " (*.SLDDRW)|*.SLDDRW");

        public static readonly string FilterForSldDrt =
            string.Concat(Translations.T0310_TitleBlock, " (*.SLDDRT)|*.SLDDRT");

        public static readonly string FilterSolidworksFile3D =
            "3D SolidWorks File | *.SLDPRT;*.SLDASM";

        public static readonly string FilterSolidworksFiles =
            "SolidWorks File | *.SLDPRT;*.SLDASM;*.SLDDRW";

        public static readonly string FilterForTxt =
            "Txt (*.txt)|*.txt";

        /// <summary>
        /// The two parts concatenate into two description and pattern pairs separated by pipes, one
        /// for .xlsx and one for .xls.
        /// </summary>
        public static readonly string FilterForExcel =
            "Excel (*xlsx)|*.xlsx;" +
            "|Excel 2003 (*xls)|*.xls;";

        #endregion
    }
}
