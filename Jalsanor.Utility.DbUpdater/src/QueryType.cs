/*
 * Lists sixteen query kinds in alphabetical order; values count from zero in declaration order, so
 * inserting a member renumbers every later one.
 */
namespace Jalsanor.Utility.DbUpdater.Entity
{
    enum QueryType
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
        UserText,
    }
}
