/*
 * Builds the first SQLite schema of the add-in's settings database for the JalsanorDb context: Up
 * creates twenty tables and then one index on each foreign-key column, and Down drops the same
 * twenty tables. Most tables form trees. Seven per-feature settings tables each point to one
 * ExclusionFilters row, and further child tables hang off ExportSettings, PrintSettings,
 * ReplaceFrameSettings and JalsanorPrinterDevices. The rest stand alone. Every foreign key
 * cascades on delete, so removing a parent row removes its whole subtree. Entity Framework runs Up
 * when it applies this migration and Down when it reverts it, and Down drops dependent tables
 * before the tables they reference.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Jalsanor.AddIn.Data.Entity.Migrations.SqLite
{
    [DbContext(typeof(JalsanorDb))]
    [Migration("20220312084918_InitialDbSqLite")]
    public partial class InitialDbSqLite : Migration
    {
        /// <summary>
        /// Creates the tables of the settings file, with their keys, foreign keys and indexes. The
        /// default rows come from DbDataSeeder through CreateNewDb.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // ConvExtensions is keyed by the extension text itself rather than a generated id, so
            // each extension has at most one row and inserting a second row with the same
            // Extension fails. The maxLength of 20 belongs to the EF model; SQLite does not
            // enforce the length of text columns, so a longer value is stored unless the saving
            // code checks it. The three non-null bool columns are stored by SQLite as the integers
            // 0 or 1.
            migrationBuilder.CreateTable(
                name: "ConvExtensions",
                columns: table => new
                {
                    Extension = table.Column<string>(maxLength: 20, nullable: false),
                    FriendlyName = table.Column<string>(nullable: true),
                    IconName = table.Column<string>(nullable: true),
                    UsedFor3D = table.Column<bool>(nullable: false),
                    UsedFor2D = table.Column<bool>(nullable: false),
                    IsActive = table.Column<bool>(nullable: false),
                    Arguments = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // SQLite compares text keys with its default binary collation, so ".abc" and
                    // ".ABC" are different keys and could both be stored as separate rows.
                    table.PrimaryKey("PK_ConvExtensions", x => x.Extension);
                });

            // ExcludedFolders keeps one folder pattern per row. FolderPattern is nullable, and
            // nothing here makes it unique, so the same pattern can be stored twice under
            // different ids.
            migrationBuilder.CreateTable(
                name: "ExcludedFolders",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    FolderPattern = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // The Sqlite:Autoincrement annotation on Id gives an INTEGER PRIMARY KEY
                    // AUTOINCREMENT column. SQLite fills Id on insert and never hands out again an
                    // id freed by deleting the highest row.
                    table.PrimaryKey("PK_ExcludedFolders", x => x.Id);
                });

            // ExclusionFilters is the shared principal of the seven settings tables below. Each of
            // them has a non-null FilterId that must match an Id here. So when foreign keys are
            // enforced, a filter row has to be inserted first and its generated Id copied into the
            // settings row.
            migrationBuilder.CreateTable(
                name: "ExclusionFilters",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ExcludeFromBom = table.Column<bool>(nullable: false),
                    ExcludeVirtualParts = table.Column<bool>(nullable: false),
                    ExcludeVirtualAssemblies = table.Column<bool>(nullable: false),
                    ExcludeHidden = table.Column<bool>(nullable: false),
                    ExcludeSuppressed = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ExclusionFilters", x => x.Id);
                });

            // GlobalSettings has only its generated Id as a key, so the schema alone does not
            // limit it to one row. All its text columns accept null, while SendAnonymousData must
            // always have a value.
            migrationBuilder.CreateTable(
                name: "GlobalSettings",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    SendAnonymousData = table.Column<bool>(nullable: false),
                    PcDescription = table.Column<string>(nullable: true),
                    PcNotes = table.Column<string>(nullable: true),
                    PcCustomerGuid = table.Column<string>(nullable: true),
                    PcCustomerKey = table.Column<string>(nullable: true),
                    TransferCode = table.Column<string>(nullable: true),
                    SoftwareVersion = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_GlobalSettings", x => x.Id);
                });

            // Neither log table has foreign keys, so entries survive the deletion of any settings
            // row. TimeUtc is a non-null DateTime, which the EF SQLite provider stores as text.
            // Nothing in the schema converts or checks the time zone, so its UTC meaning rests on
            // the values written. No column or constraint caps how many rows the table collects.
            migrationBuilder.CreateTable(
                name: "JalsanorClientLogCommands",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    TimeUtc = table.Column<DateTime>(nullable: false),
                    CommandName = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_JalsanorClientLogCommands", x => x.Id);
                });

            // Source, Message and Data are all nullable, so an exception entry is valid with only
            // its time filled in.
            migrationBuilder.CreateTable(
                name: "JalsanorClientLogExceptions",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    TimeUtc = table.Column<DateTime>(nullable: false),
                    Source = table.Column<string>(nullable: true),
                    Message = table.Column<string>(nullable: true),
                    Data = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_JalsanorClientLogExceptions", x => x.Id);
                });

            // JalsanorPrinterDevices is the principal of JalsanorPaperSizes; deleting a device
            // deletes all of its paper-size rows. PrinterName is not unique here.
            // PaperPrinterAssociations stores a printer name as text instead of a key to this
            // table, so renaming or deleting a device leaves those associations untouched.
            migrationBuilder.CreateTable(
                name: "JalsanorPrinterDevices",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    PrinterName = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_JalsanorPrinterDevices", x => x.Id);
                });

            // ServerParameters is a name/value store keyed by ParName, with no generated id. A
            // name appears at most once, so inserting an existing name fails and a change has to
            // be written as an update. Both columns are NOT NULL, so a parameter cannot be saved
            // without a value.
            migrationBuilder.CreateTable(
                name: "ServerParameters",
                columns: table => new
                {
                    ParName = table.Column<string>(nullable: false),
                    ParValue = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ServerParameters", x => x.ParName);
                });

            // CloneSettings is the first of seven tables linked the same way: a non-null FilterId
            // pointing at ExclusionFilters, indexed after all the tables are created. Its three
            // other options are plain columns of this row.
            migrationBuilder.CreateTable(
                name: "CloneSettings",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    LastDirectory = table.Column<string>(nullable: true),
                    ReplaceOnlySimilarDoc = table.Column<bool>(nullable: false),
                    ReplaceFrameIfFound = table.Column<bool>(nullable: false),
                    FilterId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CloneSettings", x => x.Id);
                    // With Cascade, deleting the referenced filter deletes this row too. The index
                    // on FilterId is not unique, so several settings rows may share one filter.
                    // Example: a CloneSettings row and a PrintSettings row both with FilterId 1.
                    // Deleting filter 1 removes both, and also every PaperPrinterAssociations row
                    // of that print row.
                    table.ForeignKey(
                        name: "FK_CloneSettings_ExclusionFilters_FilterId",
                        column: x => x.FilterId,
                        principalTable: "ExclusionFilters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // ConversionSettings has its own FilterId and follows the same rules as CloneSettings.
            // Of its bool columns, only the FilterId link carries a database rule.
            migrationBuilder.CreateTable(
                name: "ConversionSettings",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DestinationFolder = table.Column<string>(nullable: true),
                    SaveSameDirectory = table.Column<bool>(nullable: false),
                    JumpAssembly3DConversion = table.Column<bool>(nullable: false),
                    ConvertOnlyIf2DExists = table.Column<bool>(nullable: false),
                    WithAllComponents = table.Column<bool>(nullable: false),
                    UseExcludedFolders = table.Column<bool>(nullable: false),
                    ShowPreSelectionToUser = table.Column<bool>(nullable: false),
                    FilterId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ConversionSettings", x => x.Id);
                    // Cascade on this key means the conversion options disappear together with
                    // their filter row.
                    table.ForeignKey(
                        name: "FK_ConversionSettings_ExclusionFilters_FilterId",
                        column: x => x.FilterId,
                        principalTable: "ExclusionFilters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // CopySettings follows the same FilterId pattern; its DestinationFolder is nullable,
            // while all its flags must be set.
            migrationBuilder.CreateTable(
                name: "CopySettings",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DestinationFolder = table.Column<string>(nullable: true),
                    DivideDocsByDrives = table.Column<bool>(nullable: false),
                    EraseDestinationFolder = table.Column<bool>(nullable: false),
                    RecreateFolders = table.Column<bool>(nullable: false),
                    Ignore2DExcludedFromBom = table.Column<bool>(nullable: false),
                    CopyDraws = table.Column<bool>(nullable: false),
                    UseExcludedFolders = table.Column<bool>(nullable: false),
                    FilterId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CopySettings", x => x.Id);
                    // Deleting the filter row also deletes this copy settings row.
                    table.ForeignKey(
                        name: "FK_CopySettings_ExclusionFilters_FilterId",
                        column: x => x.FilterId,
                        principalTable: "ExclusionFilters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // ExportSettings is both a dependent of ExclusionFilters and the principal of
            // JalsanorQueries, so a filter deletion can cascade two levels: filter, export
            // settings, then that row's queries. Destination is a non-null integer without a check
            // constraint, so the database accepts any int there.
            migrationBuilder.CreateTable(
                name: "ExportSettings",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Recursive = table.Column<bool>(nullable: false),
                    FieldSeparator = table.Column<string>(nullable: true),
                    TableWithTitle = table.Column<bool>(nullable: false),
                    AllUppercase = table.Column<bool>(nullable: false),
                    ExcelOutputPath = table.Column<string>(nullable: true),
                    TextOutputPath = table.Column<string>(nullable: true),
                    OpenExportFolderAtEnd = table.Column<bool>(nullable: false),
                    Destination = table.Column<int>(nullable: false),
                    FilterId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ExportSettings", x => x.Id);
                    // This cascade starts the two-level chain that ends in JalsanorQueries.
                    table.ForeignKey(
                        name: "FK_ExportSettings_ExclusionFilters_FilterId",
                        column: x => x.FilterId,
                        principalTable: "ExclusionFilters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // PrintSettings is the principal of PaperPrinterAssociations, so deleting a print
            // settings row, directly or through its filter, removes all of its paper-printer
            // associations. DefaultPrinterName is plain text and is not linked to
            // JalsanorPrinterDevices.
            migrationBuilder.CreateTable(
                name: "PrintSettings",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AutoRotatePage = table.Column<bool>(nullable: false),
                    SortByName = table.Column<bool>(nullable: false),
                    KeepActiveDocAsFirst = table.Column<bool>(nullable: false),
                    ForceRebuild = table.Column<bool>(nullable: false),
                    SaveAtEnd = table.Column<bool>(nullable: false),
                    ScaleFitToPage = table.Column<bool>(nullable: false),
                    DefaultPrinterName = table.Column<string>(nullable: true),
                    ShowPreSelectionToUser = table.Column<bool>(nullable: false),
                    WithAllComponents = table.Column<bool>(nullable: false),
                    UseExcludedFolders = table.Column<bool>(nullable: false),
                    FilterId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PrintSettings", x => x.Id);
                    table.ForeignKey(
                        name: "FK_PrintSettings_ExclusionFilters_FilterId",
                        column: x => x.FilterId,
                        principalTable: "ExclusionFilters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // ReplaceFrameSettings heads a chain of three tables: ReplaceFrameSettings,
            // CustomerFrameAssociations, CustomerFrameAssociationItems. With ExclusionFilters
            // above it, deleting one filter row can remove rows in four tables. Both default frame
            // paths are nullable text with no check that the file exists.
            migrationBuilder.CreateTable(
                name: "ReplaceFrameSettings",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    WithAllComponents = table.Column<bool>(nullable: false),
                    UseExcludedFolders = table.Column<bool>(nullable: false),
                    ForceRebuiltAfterReplace = table.Column<bool>(nullable: false),
                    LandscapeDefaultFramePath = table.Column<string>(nullable: true),
                    PortraitDefaultFramePath = table.Column<string>(nullable: true),
                    FilterId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ReplaceFrameSettings", x => x.Id);
                    table.ForeignKey(
                        name: "FK_ReplaceFrameSettings_ExclusionFilters_FilterId",
                        column: x => x.FilterId,
                        principalTable: "ExclusionFilters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // VerifyDrawSettings has the smallest shape of the seven: two flags plus the required
            // FilterId.
            migrationBuilder.CreateTable(
                name: "VerifyDrawSettings",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Recursive = table.Column<bool>(nullable: false),
                    UseExcludedFolders = table.Column<bool>(nullable: false),
                    FilterId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_VerifyDrawSettings", x => x.Id);
                    table.ForeignKey(
                        name: "FK_VerifyDrawSettings_ExclusionFilters_FilterId",
                        column: x => x.FilterId,
                        principalTable: "ExclusionFilters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // JalsanorPaperSizes is created after JalsanorPrinterDevices, which it references.
            // Every row needs an existing device id. RawKind, MeasureUnit and the two inch columns
            // are non-null integers without check constraints, so any int value is accepted.
            migrationBuilder.CreateTable(
                name: "JalsanorPaperSizes",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    InchesWidth = table.Column<int>(nullable: false),
                    InchesHeight = table.Column<int>(nullable: false),
                    PaperName = table.Column<string>(nullable: true),
                    RawKind = table.Column<int>(nullable: false),
                    MeasureUnit = table.Column<int>(nullable: false),
                    JalsanorPrinterDeviceId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_JalsanorPaperSizes", x => x.Id);
                    table.ForeignKey(
                        name: "FK_JalsanorPaperSizes_JalsanorPrinterDevices_JalsanorPrinterDeviceId",
                        column: x => x.JalsanorPrinterDeviceId,
                        principalTable: "JalsanorPrinterDevices",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // JalsanorQueries can hold many rows per export settings row. No column records their
            // order. Because Id is autoincrement, sorting by Id gives insertion order within one
            // export settings row. QType and MaxLength are plain integers with no range check.
            migrationBuilder.CreateTable(
                name: "JalsanorQueries",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    QType = table.Column<int>(nullable: false),
                    Argument = table.Column<string>(nullable: true),
                    Notes = table.Column<string>(nullable: true),
                    MaxLength = table.Column<int>(nullable: false),
                    ExportSettingId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_JalsanorQueries", x => x.Id);
                    table.ForeignKey(
                        name: "FK_JalsanorQueries_ExportSettings_ExportSettingId",
                        column: x => x.ExportSettingId,
                        principalTable: "ExportSettings",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // PaperPrinterAssociations rows belong to one PrintSettings row each. DrawSize and
            // OutputPaperIndex are unchecked integers. Nothing makes the pair of PrintSettingId
            // and DrawSize unique, so one print settings row can hold two associations for the
            // same DrawSize.
            migrationBuilder.CreateTable(
                name: "PaperPrinterAssociations",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DrawSize = table.Column<int>(nullable: false),
                    PrinterName = table.Column<string>(nullable: true),
                    OutputPaperIndex = table.Column<int>(nullable: false),
                    PrintSettingId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PaperPrinterAssociations", x => x.Id);
                    table.ForeignKey(
                        name: "FK_PaperPrinterAssociations_PrintSettings_PrintSettingId",
                        column: x => x.PrintSettingId,
                        principalTable: "PrintSettings",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // CustomerFrameAssociations is the middle of the frame chain. Each row needs an
            // existing ReplaceFrameSettings id and owns any number of item rows. Name is nullable
            // and not unique.
            migrationBuilder.CreateTable(
                name: "CustomerFrameAssociations",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(nullable: true),
                    TargetFolder = table.Column<string>(nullable: true),
                    IsEnabled = table.Column<bool>(nullable: false),
                    ReplaceFrameSettingId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CustomerFrameAssociations", x => x.Id);
                    table.ForeignKey(
                        name: "FK_CustomerFrameAssociations_ReplaceFrameSettings_ReplaceFrameSettingId",
                        column: x => x.ReplaceFrameSettingId,
                        principalTable: "ReplaceFrameSettings",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // CustomerFrameAssociationItems is the bottom of the frame chain. It is created last
            // because it references CustomerFrameAssociations. Nothing makes the pair of
            // CustomerFrameAssociationId and PaperSizesE unique, so one association can hold two
            // items for the same PaperSizesE value.
            migrationBuilder.CreateTable(
                name: "CustomerFrameAssociationItems",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    PaperSizesE = table.Column<int>(nullable: false),
                    FramePath = table.Column<string>(nullable: true),
                    CustomerFrameAssociationId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CustomerFrameAssociationItems", x => x.Id);
                    // Deleting an association removes its items, and deleting the
                    // ReplaceFrameSettings row above removes both levels.
                    table.ForeignKey(
                        name: "FK_CustomerFrameAssociationItems_CustomerFrameAssociations_CustomerFrameAssociationId",
                        column: x => x.CustomerFrameAssociationId,
                        principalTable: "CustomerFrameAssociations",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // The indexes come after all tables, since each names an existing table and column.
            // There is one non-unique index for every foreign-key column, twelve in all. They let
            // SQLite find a parent's child rows without scanning the table, both for lookups and
            // for cascade deletes. Because none is unique, a parent can have many children.
            migrationBuilder.CreateIndex(
                name: "IX_CloneSettings_FilterId",
                table: "CloneSettings",
                column: "FilterId");

            migrationBuilder.CreateIndex(
                name: "IX_ConversionSettings_FilterId",
                table: "ConversionSettings",
                column: "FilterId");

            migrationBuilder.CreateIndex(
                name: "IX_CopySettings_FilterId",
                table: "CopySettings",
                column: "FilterId");

            // This index serves the lowest link of the frame chain, from items up to their
            // association.
            migrationBuilder.CreateIndex(
                name: "IX_CustomerFrameAssociationItems_CustomerFrameAssociationId",
                table: "CustomerFrameAssociationItems",
                column: "CustomerFrameAssociationId");

            migrationBuilder.CreateIndex(
                name: "IX_CustomerFrameAssociations_ReplaceFrameSettingId",
                table: "CustomerFrameAssociations",
                column: "ReplaceFrameSettingId");

            migrationBuilder.CreateIndex(
                name: "IX_ExportSettings_FilterId",
                table: "ExportSettings",
                column: "FilterId");

            // Finding or cascading the paper sizes of one printer device goes through this index.
            migrationBuilder.CreateIndex(
                name: "IX_JalsanorPaperSizes_JalsanorPrinterDeviceId",
                table: "JalsanorPaperSizes",
                column: "JalsanorPrinterDeviceId");

            // Loading or deleting the queries of one export settings row uses this index.
            migrationBuilder.CreateIndex(
                name: "IX_JalsanorQueries_ExportSettingId",
                table: "JalsanorQueries",
                column: "ExportSettingId");

            // Finding or cascading the associations of one print settings row uses this index.
            migrationBuilder.CreateIndex(
                name: "IX_PaperPrinterAssociations_PrintSettingId",
                table: "PaperPrinterAssociations",
                column: "PrintSettingId");

            migrationBuilder.CreateIndex(
                name: "IX_PrintSettings_FilterId",
                table: "PrintSettings",
                column: "FilterId");

            migrationBuilder.CreateIndex(
                name: "IX_ReplaceFrameSettings_FilterId",
                table: "ReplaceFrameSettings",
                column: "FilterId");

            migrationBuilder.CreateIndex(
                name: "IX_VerifyDrawSettings_FilterId",
                table: "VerifyDrawSettings",
                column: "FilterId");
        }

        /// <summary>
        /// Down removes all twenty tables that Up creates, and with them all stored data. Dropping
        /// a table in SQLite also drops its indexes, so the twelve indexes need no separate calls.
        /// Reverting through EF also removes this migration's id, from the Migration attribute,
        /// from EF's history table.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each table that holds a foreign key is dropped before the table it references.
            // Tables without foreign keys, such as ConvExtensions, GlobalSettings,
            // ServerParameters and the logs, can be dropped at any point.
            migrationBuilder.DropTable(
                name: "CloneSettings");

            migrationBuilder.DropTable(
                name: "ConversionSettings");

            migrationBuilder.DropTable(
                name: "ConvExtensions");

            migrationBuilder.DropTable(
                name: "CopySettings");

            // CustomerFrameAssociationItems is dropped before CustomerFrameAssociations, which in
            // turn goes before ReplaceFrameSettings, following the chain from the bottom up.
            migrationBuilder.DropTable(
                name: "CustomerFrameAssociationItems");

            migrationBuilder.DropTable(
                name: "ExcludedFolders");

            migrationBuilder.DropTable(
                name: "GlobalSettings");

            migrationBuilder.DropTable(
                name: "JalsanorClientLogCommands");

            migrationBuilder.DropTable(
                name: "JalsanorClientLogExceptions");

            // JalsanorPaperSizes is dropped here, ahead of JalsanorPrinterDevices, which it
            // references.
            migrationBuilder.DropTable(
                name: "JalsanorPaperSizes");

            // JalsanorQueries is dropped before ExportSettings, which it references.
            migrationBuilder.DropTable(
                name: "JalsanorQueries");

            // PaperPrinterAssociations is dropped before PrintSettings, which it references.
            migrationBuilder.DropTable(
                name: "PaperPrinterAssociations");

            migrationBuilder.DropTable(
                name: "ServerParameters");

            migrationBuilder.DropTable(
                name: "VerifyDrawSettings");

            // This drop is allowed now because its only dependent, CustomerFrameAssociationItems,
            // is already gone.
            migrationBuilder.DropTable(
                name: "CustomerFrameAssociations");

            // Its only dependent, JalsanorPaperSizes, was dropped earlier.
            migrationBuilder.DropTable(
                name: "JalsanorPrinterDevices");

            migrationBuilder.DropTable(
                name: "ExportSettings");

            migrationBuilder.DropTable(
                name: "PrintSettings");

            migrationBuilder.DropTable(
                name: "ReplaceFrameSettings");

            // ExclusionFilters goes last because all seven settings tables referenced it, and each
            // of them is already dropped by this point.
            migrationBuilder.DropTable(
                name: "ExclusionFilters");
        }
    }
}
