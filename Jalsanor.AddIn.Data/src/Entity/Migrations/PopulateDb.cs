/*
 * Seeds a new database with its starting rows by queuing raw SQL INSERT statements on an Entity
 * Framework Core MigrationBuilder, which runs them in the order they are added. PopulateAll is the
 * entry point: it writes conversion extensions and exclusion filters first, then the per-feature
 * settings that point at those filters, then the queries, paper associations and server
 * parameters. Rows are linked by numeric ids that follow from insertion order rather than being
 * read back, so reordering or adding inserts shifts every later reference. Text from the program
 * environment and translations passes through SqlText before being placed in a literal.
 */
using Jalsanor.AddIn.Data.Lang;
using Jalsanor.AddIn.Data.Models;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Jalsanor.AddIn.Data.Entity.Migrations
{
  public static class PopulateDb
  {
    /// <summary>
    /// Doubles each single quote so the value can sit inside a single-quoted SQL literal, e.g. it's
    /// becomes it''s. A null input returns null, which string concatenation and string.Format turn
    /// into nothing, giving an empty literal ''.
    /// </summary>
    private static string SqlText( string value )
    {
      return value?.Replace( "'", "''" ) ;
    }

    // -------------------

    private static void PopulateConvExtensions( MigrationBuilder migrationBuilder )
    {
      // The three flags are 0/1 values: '.PDF' is 2D-only and active, while '.DWG' is 2D-only but
      // inserted inactive. Arguments is always null here.
      string query = "INSERT INTO ConvExtensions (Extension, FriendlyName, IconName, UsedFor3D, UsedFor2D, IsActive,Arguments  ) VALUES " ;

      migrationBuilder.Sql( query + "('.PDF','Pdf', 'Img1001.png', 0, 1, 1, null)" );
      migrationBuilder.Sql( query + "('.DWG','Dwg', 'Img1002.png', 0, 1, 0, null)" );
      migrationBuilder.Sql( query + "('.DXF','Dxf', 'Img1003.png', 0, 1, 1, null)" );
      migrationBuilder.Sql( query + "('.IGS','Iges', 'Img1008.png', 1, 0, 0, null)" );
      migrationBuilder.Sql( query + "('.STEP','Step', 'Img1007.png', 1, 0, 1, null)" );
      migrationBuilder.Sql( query + "('.STL','Stl', 'Img1009.png', 1, 0, 0, null)" );
      migrationBuilder.Sql( query + "('.SLDPRT','Solidworks Part', 'Img1006.png', 1, 0, 0, null)" );
      migrationBuilder.Sql( query + "('.X_T','Parasolid Text', 'Img1011.png', 1, 0, 0, null)" );
      migrationBuilder.Sql( query + "('.X_B','Parasolid Bin', 'Img1010.png', 1, 0, 0, null)" );
      migrationBuilder.Sql( query + "('.SMG','Solidworks Composer', 'Img1012.png', 1, 0, 1, null)" );
    }

    // -------------------

    private static void PopulateFilters( MigrationBuilder migrationBuilder )
    {
      // The settings inserts refer to these rows as FilterId 1 to 8 in the order written here. The
      // fifth row serves the second export settings row (FilterId 5), and the sixth serves
      // CopySettings, so inserting or moving a row changes which filter each feature uses.
      string query = "INSERT INTO ExclusionFilters (ExcludeFromBom, ExcludeVirtualParts, ExcludeVirtualAssemblies, ExcludeHidden, ExcludeSuppressed ) VALUES " ;

      // CS => Clone
      migrationBuilder.Sql( query + "(0, 1, 1, 0, 0)" );

      // CV => Conversion
      migrationBuilder.Sql( query + "(1, 1, 0, 0, 1)" );

      // PS => Print
      migrationBuilder.Sql( query + "(1, 1, 0, 0, 1)" );

      // ES => Data Export
      migrationBuilder.Sql( query + "(1, 1, 0, 0, 1)" );

      // ES => Data Export
      migrationBuilder.Sql( query + "(1, 1, 0, 0, 1)" );

      // CS => Copy
      migrationBuilder.Sql( query + "(0, 1, 1, 0, 0)" );

      // FS => Frame Sub
      migrationBuilder.Sql( query + "(0, 1, 1, 0, 1)" );

      // VD => Verify Draw
      migrationBuilder.Sql( query + "(0, 1, 1, 0, 1)" );

    }

    // -------------------

    private static void PopulateSettings( MigrationBuilder migrationBuilder )
    {
      // Supplies the default folders for conversion, data export and copy. The values are read
      // once and only embedded as text.
      ProgramEnvironment programEnvironment = new() ;

      // -------------------
      // ***  CS  ***
      // -------------------
      migrationBuilder.Sql( "INSERT INTO CloneSettings (LastDirectory, ReplaceOnlySimilarDoc, ReplaceFrameIfFound, FilterId) " +
                            "VALUES ('', 1, 0, 1 )" ) ;

      // -------------------
      // ***  CV  ***
      // -------------------
      migrationBuilder.Sql( "INSERT INTO ConversionSettings (DestinationFolder, SaveSameDirectory, JumpAssembly3DConversion, ConvertOnlyIf2DExists, WithAllComponents, ShowPreSelectionToUser, FilterId) " +
                            "VALUES ('" + SqlText( programEnvironment.ConversionTargetFolder ) + "', 1, 1, 0, 0, 1, 2)" ) ;

      // -------------------
      // ***  PS  ***
      // -------------------
      migrationBuilder.Sql( "INSERT INTO PrintSettings (AutoRotatePage, SortByName, KeepActiveDocAsFirst, ForceRebuild, SaveAtEnd, ScaleFitToPage, " +
                            "DefaultPrinterName, ShowPreSelectionToUser, WithAllComponents, FilterId) " +
                            "VALUES (1, 1, 1, 0, 0, 1, '', 1, 0, 3)" ) ;

      // -------------------
      // ***  ES  ***
      // -------------------
      migrationBuilder.Sql( "INSERT INTO ExportSettings (Recursive, FieldSeparator, TableWithTitle, AllUppercase, ExcelOutputPath, TextOutputPath, " +
                            "OpenExportFolderAtEnd, Destination, FilterId) " +
                            "VALUES (0, '|', 1, 0, '" + SqlText( programEnvironment.DataExportFolder ) + "PROP.xlsx', '" + 
                            SqlText( programEnvironment.DataExportFolder ) + "PROP.txt', 1, 0, 4)" ) ;
      
      // The first ExportSettings row gets id 1 (properties, filter 4) and this one gets id 2
      // (parts list, filter 5). JalsanorQueries links to these ids through ExportSettingId.
      migrationBuilder.Sql( "INSERT INTO ExportSettings (Recursive, FieldSeparator, TableWithTitle, AllUppercase, ExcelOutputPath, TextOutputPath, " +
                            "OpenExportFolderAtEnd, Destination, FilterId) " +
                            "VALUES (0, '|', 1, 0, '" + SqlText( programEnvironment.DataExportFolder ) + "BOM.xlsx', '" + 
                            SqlText( programEnvironment.DataExportFolder ) + "BOM.txt', 1, 0, 5)" ) ;
      
      // -------------------
      // ***  CS  ***
      // -------------------
      migrationBuilder.Sql( "INSERT INTO CopySettings (DestinationFolder, DivideDocsByDrives, EraseDestinationFolder, RecreateFolders, Ignore2DExcludedFromBom, CopyDraws, FilterId) " +
                            "VALUES ('" + SqlText( programEnvironment.CopyAndGoFolder ) + "', 0, 1, 1, 0, 1, 6 )" ) ;

      // -------------------
      // ***  FS  ***
      // -------------------
      migrationBuilder.Sql( "INSERT INTO ReplaceFrameSettings (WithAllComponents, LandscapeDefaultFramePath, PortraitDefaultFramePath, FilterId) " +
                            "VALUES (1, '', '', 7 )" ) ;
      
      // -------------------
      // ***  VD  ***
      // -------------------
      migrationBuilder.Sql( "INSERT INTO VerifyDrawSettings (Recursive, FilterId) " +
                            "VALUES (1, 8 )" ) ;
      
      // -------------------

      migrationBuilder.Sql( "INSERT INTO GlobalSettings (Id, SendAnonymousData) " +
                            "VALUES (1, 1 )" );
    }

    // -------------------

    private static void PopulateQueries( MigrationBuilder migrationBuilder )
    {
      // Each query is one column of an export: the first six rows belong to ExportSettingId 1
      // (properties) and the last five to ExportSettingId 2 (parts list). QType stores the
      // QueryType value as an int.
      string query = "INSERT INTO JalsanorQueries (QType, Argument, MaxLength, Notes, ExportSettingId ) VALUES " ;

      // Properties
      migrationBuilder.Sql( query + string.Format( "({0}, '', 0, '{1}', 1)", (int) QueryType.PartNumber, SqlText( Translations.T0345_QueryPartNumber ) ) ) ;
      // For GlobalProperty rows the Argument is the property name to read, here the fixed name
      // Description.
      migrationBuilder.Sql( query + string.Format( "({0}, 'Description', 0, '{1}', 1)", (int) QueryType.GlobalProperty, SqlText( Translations.T0380_DescPropNotes ) ) ) ;
      migrationBuilder.Sql( query + string.Format( "({0}, 'Material', 0, '{1}', 1)", (int) QueryType.GlobalProperty, SqlText( Translations.T0381_MaterialPropNotes ) ) ) ;
      // Here the property name itself comes from a translation, so the seeded name depends on the
      // language active when the migration runs.
      migrationBuilder.Sql( query + string.Format( "({0}, '{1}', 0, '{2}', 1)", (int) QueryType.GlobalProperty, SqlText( Translations.T0384_CodeText ), SqlText( Translations.T0446_CodicePropNotes ) ) ) ;
      migrationBuilder.Sql( query + string.Format( "({0}, '', 0, '{1}', 1)", (int) QueryType.UserText, SqlText( Translations.T0379_Category ) ) ) ;
      migrationBuilder.Sql( query + string.Format( "({0}, '', 0, '{1}', 1)", (int) QueryType.FileType, SqlText( Translations.T0271_FileType ) ) ) ;

      // BOM
      migrationBuilder.Sql( query + string.Format( "({0}, '', 0, '{1}', 2)", (int) QueryType.PartNumber, SqlText( Translations.T0345_QueryPartNumber ) ) ) ;
      migrationBuilder.Sql( query + string.Format( "({0}, 'Description', 0, '{1}', 2)", (int) QueryType.GlobalProperty, SqlText( Translations.T0380_DescPropNotes ) ) ) ;
      migrationBuilder.Sql( query + string.Format( "({0}, '', 0, '{1}', 2)", (int) QueryType.Quantity, SqlText( Translations.T0346_QueryQuantity ) ) ) ;
      // For this UserText row the Argument holds a translated fixed text, while the other UserText
      // row leaves it empty.
      migrationBuilder.Sql( query + string.Format( "({0}, '{1}', 0, '{2}', 2)", (int) QueryType.UserText, SqlText( Translations.T0383_PiecesUm ), SqlText( Translations.T0378_MeasureUnit ) ) ) ;
      migrationBuilder.Sql( query + string.Format( "({0}, '', 0, '{1}', 2)", (int) QueryType.FatherName, SqlText( Translations.T0382_FathNameNotes ) ) ) ;
    }

    // -------------------

    private static void PopulatePaperAssociation( MigrationBuilder migrationBuilder )
    {
      // Every row points at PrintSettingId 1, the single PrintSettings row inserted earlier.
      string query = "INSERT INTO PaperPrinterAssociations (DrawSize, PrinterName, OutputPaperIndex, PrintSettingId ) VALUES " ;

      // One association is written per drawing size; PrinterName starts null and OutputPaperIndex
      // starts at 0 for every size.
      foreach ( int s in JalsanorConstant.GetSwDwgSizeAsIntArray() )
      {
        migrationBuilder.Sql( query + string.Format( "({0}, null, 0, 1)", s ) ) ;
      }
    }

    // -------------------

    private static void PopulateServerAddresses( MigrationBuilder migrationBuilder )
    {
      // All parameters are stored as text, including the timeout, which is in milliseconds as its
      // name states.
      string query = "INSERT INTO ServerParameters (ParName, ParValue ) VALUES " ;

      migrationBuilder.Sql( query + "('BASE_URL', 'https://www.vendor.example/'  )" ) ;
      migrationBuilder.Sql( query + "('EMAIL_SUPPORT', 'support@vendor.example' )" ) ;
      migrationBuilder.Sql( query + "('ACCOUNT_PAGE', 'customer/info' )" ) ;
      migrationBuilder.Sql( query + "('OFFLINE_ACTIVATION_PAGE', 'vendor-offline-license-activation/' )" ) ;
      migrationBuilder.Sql( query + "('HELP_PAGE', 'help/' )" ) ;
      migrationBuilder.Sql( query + "('SERVER_TIMEOUT_MS', '3000' )" ) ;
    }

    // -------------------

    public static void PopulateAll( MigrationBuilder migrationBuilder )
    {
      // Filters must be inserted before settings because the settings hold FilterId values 1 to 8
      // that these rows receive.
      PopulateConvExtensions( migrationBuilder ) ;
      PopulateFilters( migrationBuilder ) ;

      PopulateSettings( migrationBuilder ) ;
      // Queries and paper associations come after settings because they refer to ExportSettingId 1
      // and 2 and PrintSettingId 1.
      PopulateQueries( migrationBuilder ) ;
      PopulatePaperAssociation( migrationBuilder ) ;
      PopulateServerAddresses( migrationBuilder ) ;
    }
  }
}
