/*
 * Names the three destinations an export can be sent to.
 */
namespace Jalsanor.AddIn.Data.Entity
{
public enum ExportDataDestination
    {
        Preview,
        Excel,
        Text
    }
}
