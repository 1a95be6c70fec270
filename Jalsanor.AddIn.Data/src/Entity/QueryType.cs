/*
 * Lists sixteen query kinds in alphabetical order; their values run implicitly from zero, so
 * inserting a member renumbers every later one.
 */
namespace Jalsanor.AddIn.Data.Entity
{
    public enum QueryType
    {
        AlternateName,
        ConfigProperty,
        ConfigurationName,
        FatherName,
        FatherPath,
        FileName,
        FilePath,
        FileType,
        GlobalProperty,
        Level,
        PartNumber,
        Quantity,
        RootName,
        RootPath,
        Thumbnail,
        UserText
    }
}
