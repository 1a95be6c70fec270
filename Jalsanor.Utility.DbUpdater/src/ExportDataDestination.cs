/*
 * Lists three export destinations; Preview, declared first, has value zero and so is the default.
 */
namespace Jalsanor.Utility.DbUpdater.Entity
{
    enum ExportDataDestination
    {
        Preview,
        Excel,
        Text,
    }
}
