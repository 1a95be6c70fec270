namespace Jalsanor.Utility.DbUpdater.Entity
{
    /// <summary>
    /// Maps a drawing size to a printer and output paper under one print setting.
    /// </summary>
    class PaperPrinterAssociation
    {
        public int Id { get; set; }

        // 0 default
        // Oppure usa CFillDevWithPaper::PaperNumberFromSizeE per avere indice giusto
        public int DrawSize { get; set; }

        // "" Predefinita
        public string PrinterName { get; set; }

        // 0 automatico determinato dal rotatePage, 1 è CFillDevWithPaper::ePaperLand sull'indice corretto,
        // 2 è CFillDevWithPaper::ePaperPort sull'indice corretto, 3 è CFillDevWithPaper::eAutomaticImpositionPlus (passato come CFillDevWithPaper::eDefaultPaper)
        public int OutputPaperIndex { get; set; }

        public int PrintSettingId { get; set; }
        public PrintSetting Setting { get; set; }
    }
}
