namespace Jalsanor.AddIn.Data.Entity
{
    /// <summary>
    /// Short names used by PopulateDb's rows; each has the value of the QueryType it stands for.
    /// </summary>
    internal enum QType
    {
        QD = QueryType.PartNumber,
        QP = QueryType.GlobalProperty,
        QC = QueryType.UserText,
        QT = QueryType.FileType,
        QI = QueryType.Quantity,
        QF = QueryType.FatherName
    }
}
