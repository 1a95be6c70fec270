/*
 * Prepares the file the same way the dashboard entry does, then reads settings only through the
 * Feat* and SrvAddresses members rather than a context. Printers are listed from a context opened
 * after UpdateInstalledPrinters has run.
 */
using System;
using System.IO;
using System.Linq;
using Jalsanor.AddIn.Data.Entity;
using Jalsanor.AddIn.Data.Models;
using Jalsanor.AddIn.Data.Models.Settings;
using Microsoft.EntityFrameworkCore;

// Makes the settings file ready, shows some of its settings and stores the text given as the PC description.
var env = new ProgramEnvironment();
// An existing file is only migrated, because seeding a file that already has rows fails on
// duplicate keys.
if (File.Exists(env.DatabaseFile))
{
    JalsanorDb.ApplyPendingMigrations();
}
else
{
    JalsanorDb.CreateNewDb();
}

Console.WriteLine($"Settings file: {env.DatabaseFile}");
Console.WriteLine($"Conversion folder: {FeatConversionSetting.DestinationFolder}");
Console.WriteLine($"Copy folder: {FeatCopySetting.DestinationFolder}, include suppressed components: {FeatCopySetting.IncludeSuppressedComponents}");
// Id 2 is the BOM export; each read builds its own FeatExportSetting.
Console.WriteLine($"BOM export: {new FeatExportSetting(2).ExcelOutputPath} with {new FeatExportSetting(2).Queries.Count()} queries");
Console.WriteLine($"Print: auto rotate {FeatPrintSetting.AutoRotatePage}, {FeatPrintSetting.PaperPrinterAssociations.Count} paper associations");
Console.WriteLine($"Server: {SrvAddresses.BaseUrl}, help {SrvAddresses.HelpPage}, support {SrvAddresses.SupportEmail}, timeout {SrvAddresses.ServerTimeoutMilliseconds} ms");

JalsanorPrinterDeviceExtended.UpdateInstalledPrinters();
using (var db = JalsanorDb.New())
{
    // Include loads each printer's paper sizes in the same query, so Count reflects stored rows.
    foreach (var printer in db.JalsanorPrinterDevices.Include(x => x.JalsanorPaperSizes).ToList())
    {
        Console.WriteLine($"Printer {printer.PrinterName}: {printer.JalsanorPaperSizes.Count} paper sizes, {(printer.IsActive ? "active" : "inactive")}");
    }
}

// Without an argument, the stored description is printed unchanged.
if (args.Length > 0)
{
    FeatGlobalSetting.PcDescription = args[0];
}
Console.WriteLine($"PC description: {FeatGlobalSetting.PcDescription}");
