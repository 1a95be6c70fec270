/*
 * Fills a freshly migrated database with its default rows: the convertible file extensions, the
 * server parameters, and one configuration row per tool. Each settings row gets its own
 * ExclusionFilter row rather than a shared one. Seed runs the fill methods in a fixed order, and
 * each method adds its entities to the shared context and saves before the next begins. Some rows
 * receive explicit ids that JalsanorDb.CreateNewDb later looks up, so the seeder must run against
 * empty tables, as it does right after migrating.
 */
using System.Collections.Generic;
using System.Linq;
using Jalsanor.AddIn.Data.Lang;
using Jalsanor.AddIn.Data.Models;

namespace Jalsanor.AddIn.Data.Entity.Migrations
{
    internal static class DbDataSeeder
    {
        /// <summary>
        /// The context must already have its schema migrated. If a row breaks a key, SaveChanges
        /// throws, but the rows from the fill methods that already ran stay saved, because each one
        /// saves on its own.
        /// </summary>
        public static void Seed(JalsanorDb db)
        {
            FillConvExtensions(db);
            FillAddresses(db);
            FillCloneSettings(db);
            FillConversionSettings(db);
            FillPrintSettings(db);
            FillExportSettings(db);
            FillCopySettings(db);
            FillReplaceFrameSettings(db);
            FillVerifyDrawSettings(db);
            FillGlobalSettings(db);

            // Every fill method has already saved, so this last save normally finds nothing
            // pending.
            db.SaveChanges();
        }

        /// <summary>
        /// Adds ten extensions keyed by their upper-case dotted text. Only .PDF, .DXF and .STEP
        /// start active, and the other seven start inactive. The first three entries are 2D only,
        /// the remaining seven are 3D only, and none has extra arguments.
        /// </summary>
        private static void FillConvExtensions(JalsanorDb db)
        {
            var list = new[]
            {
                new ConvExtension
                {
                    // The extension is the primary key, limited to 20 characters, so every value
                    // here must be distinct and short.
                    Extension = ".PDF",
                    FriendlyName = "Pdf", 
                    IconName = "Img1001.png",
                    UsedFor3D = false,
                    UsedFor2D = true,
                    IsActive = true,
                    Arguments = null
                },
                new ConvExtension
                {
                    Extension = ".DWG",
                    FriendlyName = "Dwg", 
                    IconName = "Img1002.png",
                    UsedFor3D = false,
                    UsedFor2D = true,
                    IsActive = false,
                    Arguments = null
                },
                new ConvExtension
                {
                    Extension = ".DXF",
                    FriendlyName = "Dxf", 
                    IconName = "Img1003.png",
                    UsedFor3D = false,
                    UsedFor2D = true,
                    IsActive = true,
                    Arguments = null
                },
                new ConvExtension
                {
                    Extension = ".IGS",
                    FriendlyName = "Iges",
                    IconName = "Img1008.png",
                    UsedFor3D = true,
                    UsedFor2D = false,
                    IsActive = false,
                    Arguments = null
                },
                new ConvExtension
                {
                    Extension = ".STEP",
                    FriendlyName = "Step", 
                    IconName = "Img1007.png",
                    UsedFor3D = true,
                    UsedFor2D = false,
                    IsActive = true,
                    Arguments = null
                },
                new ConvExtension
                {
                    Extension = ".STL",
                    FriendlyName = "Stl", 
                    IconName = "Img1009.png",
                    UsedFor3D = true,
                    UsedFor2D = false,
                    IsActive = false,
                    Arguments = null
                },
                
                // SOLIDWORKS
                new ConvExtension
                {
                    Extension = ".SLDPRT",
                    FriendlyName = "Solidworks Part", 
                    IconName = "Img1006.png",
                    UsedFor3D = true,
                    UsedFor2D = false,
                    IsActive = false,
                    Arguments = null
                },
                new ConvExtension
                {
                    Extension = ".X_T",
                    FriendlyName = "Parasolid Text",
                    IconName = "Img1011.png",
                    UsedFor3D = true,
                    UsedFor2D = false,
                    IsActive = false,
                    Arguments = null
                },
                new ConvExtension
                {
                    Extension = ".X_B",
                    FriendlyName = "Parasolid Bin", 
                    IconName = "Img1010.png",
                    UsedFor3D = true,
                    UsedFor2D = false,
                    IsActive = false,
                    Arguments = null
                },
                new ConvExtension
                {
                    Extension = ".SMG",
                    FriendlyName = "Solidworks composer", 
                    IconName = "Img1012.png",
                    UsedFor3D = true,
                    UsedFor2D = false,
                    IsActive = false,
                    Arguments = null
                }
            };

            db.ConvExtensions.AddRange(list);
            db.SaveChanges();
        }


        /// <summary>
        /// Adds six name-value rows keyed by ParName. Every value is stored as text, including the
        /// numeric timeout, so any code reading it has to parse the string.
        /// </summary>
        private static void FillAddresses(JalsanorDb db)
        {
            var parameters = new []
            {
                new ServerParameter {
                    ParName = "BASE_URL", 
                    ParValue = "https://www.vendor.example/" },
                new ServerParameter { 
                    ParName = "EMAIL_SUPPORT", 
                    ParValue = "support@vendor.example" },
                new ServerParameter {
                    ParName = "SUBSCRIPTION_MANAGEMENT", 
                    ParValue = "subscription-management" },
                new ServerParameter { 
                    ParName = "OFFLINE_ACTIVATION_PAGE",
                    ParValue = "register-license-offline/" },
                new ServerParameter { 
                    ParName = "HELP_PAGE", 
                    ParValue = "help/" },
                new ServerParameter { 
                    ParName = "SERVER_TIMEOUT_MS", 
                    ParValue = "15000" }
                
            };

            db.ServerParameters.AddRange(parameters);
            db.SaveChanges();
        }

        /// <summary>
        /// Adds one clone row with an empty last directory. Its filter keeps items excluded from
        /// the BOM, hidden items and suppressed items, but drops virtual parts and virtual
        /// assemblies.
        /// </summary>
        private static void FillCloneSettings(JalsanorDb db)
        {
            // The initializer runs after the parameterless constructor, so these values replace
            // the constructor defaults.
            var exclusionFilter = new ExclusionFilter()
            {
                ExcludeFromBom = false,
                ExcludeVirtualParts = true,
                ExcludeVirtualAssemblies = true,
                ExcludeHidden = false,
                ExcludeSuppressed = false
            };
            // The filter is added before the setting so both are inserted by the same save. The
            // Filter navigation lets Entity Framework fill FilterId from the filter's generated
            // key.
            db.ExclusionFilters.Add(exclusionFilter);
            
            
            var cloneSetting = new CloneSetting
            {
                LastDirectory = "",
                ReplaceOnlySimilarDoc = true,
                ReplaceFrameIfFound = true,
                Filter = exclusionFilter,
            };
            db.CloneSettings.Add(cloneSetting);
            
            db.SaveChanges();
        }
        /// <summary>
        /// The conversion filter has exactly the constructor defaults. It drops BOM-excluded items,
        /// virtual parts and suppressed items, and keeps virtual assemblies and hidden items.
        /// </summary>
        private static void FillConversionSettings(JalsanorDb db)
        {
            var exclusionFilter = new ExclusionFilter()
            {
                ExcludeFromBom = true,
                ExcludeVirtualParts = true,
                ExcludeVirtualAssemblies = false,
                ExcludeHidden = false,
                ExcludeSuppressed = true
            };
            db.ExclusionFilters.Add(exclusionFilter);
            
            
            // DestinationFolder starts empty, and CreateNewDb replaces it after seeding with the
            // environment's conversion target folder.
            var conversionSetting = new ConversionSetting
            {
                DestinationFolder = "",
                ConvertOnlyIf2DExists = false,
                JumpAssembly3DConversion = true,
                SaveSameDirectory = false,
                ShowPreSelectionToUser = true,
                WithAllComponents = false,
                UseExcludedFolders = true,
                Filter = exclusionFilter
            };
            db.ConversionSettings.Add(conversionSetting);
            
            db.SaveChanges();
        }

        /// <summary>
        /// Adds one print setting with one paper-to-printer row for each drawing size that
        /// JalsanorConstant returns. Its filter uses the same values as the conversion filter.
        /// </summary>
        private static void FillPrintSettings(JalsanorDb db)
        {
            var exclusionFilter = new ExclusionFilter()
            {
                ExcludeFromBom = true,
                ExcludeVirtualParts = true,
                ExcludeVirtualAssemblies = false,
                ExcludeHidden = false,
                ExcludeSuppressed = true
            };
            db.ExclusionFilters.Add(exclusionFilter);
            
            
            // Get printerAssociationList
            var sizes = JalsanorConstant.GetSwDwgSizeAsIntArray();
            // The index from Select gives ids counting from 1. For example, with three sizes the
            // rows get ids 1, 2 and 3, each with its size, no printer name and output paper index
            // 0. PrintSettingId 1 matches the id that the only print setting receives in an empty
            // table.
            var printerAssociationList = sizes.Select((size, index) => new PaperPrinterAssociation
                {
                    Id = index + 1,
                    DrawSize = size, 
                    PrinterName = "", 
                    OutputPaperIndex = 0, 
                    PrintSettingId = 1
                })
                .ToList();
            
            
            // The same objects are also assigned to the print setting's collection below. Since
            // the context already tracks them, each one is still inserted only once.
            db.PaperPrinterAssociations.AddRange(printerAssociationList);

            // PrintSettings
            db.PrintSettings.Add(new PrintSetting()
            {
                AutoRotatePage = true,
                SortByName = true,
                KeepActiveDocAsFirst = true,
                ForceRebuild = false,
                SaveAtEnd = false,
                ScaleFitToPage = true,
                DefaultPrinterName = "",
                ShowPreSelectionToUser = true,
                WithAllComponents = false,
                UseExcludedFolders = true,
                Filter = exclusionFilter,
                PaperPrinterAssociations = printerAssociationList
            });
            
            db.SaveChanges();
        }
        /// <summary>
        /// Adds two export settings with explicit ids 1 and 2, each with its own filter and its own
        /// ordered column list. Both filters use the constructor defaults. Both settings start with
        /// a pipe separator, TableWithTitle on, the Preview destination and empty output paths,
        /// which CreateNewDb later fills with file names in the data export folder.
        /// </summary>
        private static void FillExportSettings(JalsanorDb db)
        {
            var exclusionFilter1 = new ExclusionFilter()
            {
                ExcludeFromBom = true,
                ExcludeVirtualParts = true,
                ExcludeVirtualAssemblies = false,
                ExcludeHidden = false,
                ExcludeSuppressed = true
            };
            // Giving each setting a separate filter instance creates its own row, so editing one
            // setting's filter leaves the other one unchanged.
            var exclusionFilter2 = new ExclusionFilter()
            {
                ExcludeFromBom = true,
                ExcludeVirtualParts = true,
                ExcludeVirtualAssemblies = false,
                ExcludeHidden = false,
                ExcludeSuppressed = true
            };
            db.ExclusionFilters.AddRange(exclusionFilter1, exclusionFilter2);

            // Prepare data for export
            var query1 = new List<JalsanorQuery>
            {
                new JalsanorQuery
                {
                    // Ids are set explicitly and continue across both lists, 1 to 6 here and 7 to
                    // 11 below, so they never collide in the shared table. Where an Argument comes
                    // from Translations, it is stored as the text it had at seeding time.
                    Id = 1,
                    QType = QueryType.PartNumber,
                    Argument = "",
                    MaxLength = 0,
                    Notes = Translations.T0345_QueryPartNumber
                },
                new JalsanorQuery
                {
                    Id = 2,
                    QType = QueryType.GlobalProperty,
                    Argument = Translations.T0035_Description,
                    MaxLength = 0,
                    Notes = Translations.T0380_DescPropNotes
                },
                new JalsanorQuery
                {
                    Id = 3,
                    QType = QueryType.GlobalProperty,
                    Argument = Translations.T0036_Material,
                    MaxLength = 0,
                    Notes = Translations.T0381_MaterialPropNotes
                },
                new JalsanorQuery
                {
                    Id = 4,
                    QType = QueryType.GlobalProperty,
                    Argument = Translations.T0384_CodeText, 
                    MaxLength = 0,
                    Notes = Translations.T0446_CodicePropNotes
                },
                new JalsanorQuery
                {
                    Id = 5,
                    QType = QueryType.UserText,
                    Argument = "",
                    MaxLength = 0,
                    Notes = Translations.T0379_Category
                },
                new JalsanorQuery
                {
                    Id = 6,
                    QType = QueryType.FileType,
                    Argument = "",
                    MaxLength = 0,
                    Notes = Translations.T0271_FileType
                }
            };
            // ToList adds a copy of the list that holds the same query objects, so the Queries
            // navigation below still refers to the entities being tracked.
            db.JalsanorQueries.AddRange(query1.ToList());

            var query2 = new List<JalsanorQuery>
            {
                new JalsanorQuery
                {
                    // This is the second column set, for export setting 2. Unlike the first set,
                    // it includes Quantity and FatherName queries.
                    Id = 7,
                    QType = QueryType.PartNumber, 
                    Argument = "",
                    MaxLength = 0,
                    Notes = Translations.T0345_QueryPartNumber
                },
                new JalsanorQuery
                {
                    Id = 8,
                    QType = QueryType.GlobalProperty,
                    Argument = Translations.T0035_Description, 
                    MaxLength = 0,
                    Notes = Translations.T0380_DescPropNotes
                },
                new JalsanorQuery
                {
                    Id = 9,
                    QType = QueryType.Quantity,
                    Argument = "",
                    MaxLength = 0, 
                    Notes = Translations.T0346_QueryQuantity
                },
                new JalsanorQuery
                {
                    Id = 10,
                    QType = QueryType.UserText,
                    Argument = Translations.T0383_PiecesUm, 
                    MaxLength = 0, 
                    Notes = Translations.T0378_MeasureUnit
                },
                new JalsanorQuery
                {
                    Id = 11,
                    QType = QueryType.FatherName,
                    Argument = "",
                    MaxLength = 0,
                    Notes = Translations.T0382_FathNameNotes
                },
            };
            db.JalsanorQueries.AddRange(query2);

            // Export Database
            db.ExportSettings.AddRange(new ExportSetting
                {
                    Id = 1,
                    Recursive = true,
                    FieldSeparator = "|",
                    TableWithTitle = true,
                    AllUppercase = false,
                    ExcelOutputPath = "",
                    TextOutputPath = "",
                    OpenExportFolderAtEnd = true,
                    Destination = ExportDataDestination.Preview, 
                    Filter = exclusionFilter1,
                    Queries = query1
                }, 
                
                new ExportSetting
                {
                    Id = 2,
                    Recursive = true,
                    FieldSeparator = "|",
                    TableWithTitle = true,
                    AllUppercase = false,
                    ExcelOutputPath = "",
                    TextOutputPath = "",
                    OpenExportFolderAtEnd = true,
                    Destination = ExportDataDestination.Preview, 
                    Filter = exclusionFilter2,
                    Queries = query2
                });
            
            // This save inserts both settings together with their filters and queries. The Queries
            // collections make Entity Framework set each query's ExportSettingId to 1 or 2.
            db.SaveChanges();
        }

        /// <summary>
        /// Adds one copy row with EraseDestinationFolder, RecreateFolders and CopyDraws switched
        /// on, and a filter that matches the clone filter. UseExcludedFolders is not set, so it
        /// stays false, and CreateNewDb fills DestinationFolder later.
        /// </summary>
        private static void FillCopySettings(JalsanorDb db)
        {
            var exclusionFilter = new ExclusionFilter()
            {
                ExcludeFromBom = false,
                ExcludeVirtualParts = true,
                ExcludeVirtualAssemblies = true,
                ExcludeHidden = false,
                ExcludeSuppressed = false
            };
            db.ExclusionFilters.Add(exclusionFilter);
            
            
            var copySetting = new CopySetting
            {
                DestinationFolder = "",
                DivideDocsByDrives = false,
                EraseDestinationFolder = true,
                RecreateFolders = true,
                Ignore2DExcludedFromBom = false,
                CopyDraws = true,
                Filter = exclusionFilter
            };
            db.CopySettings.Add(copySetting);
            
            db.SaveChanges();
        }

        /// <summary>
        /// Adds one replace-frame row with empty default frame paths, leaving FrameAssociations
        /// unset. Its filter keeps BOM-excluded and hidden items, and drops virtual parts, virtual
        /// assemblies and suppressed items.
        /// </summary>
        private static void FillReplaceFrameSettings(JalsanorDb db)
        {
            var exclusionFilter = new ExclusionFilter()
            {
                ExcludeFromBom = false,
                ExcludeVirtualParts = true,
                ExcludeVirtualAssemblies = true,
                ExcludeHidden = false,
                ExcludeSuppressed = true
            };
            db.ExclusionFilters.Add(exclusionFilter);
            
            
            var replaceFrameSetting = new ReplaceFrameSetting
            {
                WithAllComponents = true,
                UseExcludedFolders = true,
                ForceRebuiltAfterReplace = false,
                LandscapeDefaultFramePath = "",
                PortraitDefaultFramePath = "",
                Filter = exclusionFilter
            };
            db.ReplaceFrameSettings.Add(replaceFrameSetting);
            
            db.SaveChanges();
        }

        /// <summary>
        /// Adds one verify-draw row with Recursive and UseExcludedFolders on, and a filter with the
        /// same values as the replace-frame filter.
        /// </summary>
        private static void FillVerifyDrawSettings(JalsanorDb db)
        {
            var exclusionFilter = new ExclusionFilter()
            {
                ExcludeFromBom = false,
                ExcludeVirtualParts = true,
                ExcludeVirtualAssemblies = true,
                ExcludeHidden = false,
                ExcludeSuppressed = true
            };
            db.ExclusionFilters.Add(exclusionFilter);
            
            
            var verifyDrawSetting = new VerifyDrawSetting
            {
                Recursive = true,
                UseExcludedFolders = true,
                Filter = exclusionFilter
            };
            db.VerifyDrawSettings.Add(verifyDrawSetting);
            
            db.SaveChanges();
        }

        /// <summary>
        /// Adds a single global row in which only SendAnonymousData is set. The PC description,
        /// notes, keys, transfer code and software version stay null.
        /// </summary>
        private static void FillGlobalSettings(JalsanorDb db)
        {
            var globalSetting = new GlobalSetting
            {
                SendAnonymousData = true
            };
            db.GlobalSettings.Add(globalSetting);
            db.SaveChanges();
        }
    }
}
