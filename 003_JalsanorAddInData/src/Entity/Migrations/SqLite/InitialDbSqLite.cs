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
        /// Reverses this migration by dropping every table, along with all stored settings,
        /// associations and logs. EF Core runs it when the database is migrated to a point before
        /// this migration.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "CloneSettings");

            migrationBuilder.DropTable(
                name: "ConversionSettings");

            migrationBuilder.DropTable(
                name: "ConvExtensions");

            migrationBuilder.DropTable(
                name: "CopySettings");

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

            migrationBuilder.DropTable(
                name: "JalsanorPaperSizes");

            migrationBuilder.DropTable(
                name: "JalsanorQueries");

            migrationBuilder.DropTable(
                name: "PaperPrinterAssociations");

            migrationBuilder.DropTable(
                name: "ServerParameters");

            migrationBuilder.DropTable(
                name: "VerifyDrawSettings");

            // Each table that is the target of a foreign key must be dropped after every table
            // holding that key, or SQLite rejects the drop while foreign keys are enforced. Keep
            // these last tables after the earlier drops when reordering.
            migrationBuilder.DropTable(
                name: "CustomerFrameAssociations");

            migrationBuilder.DropTable(
                name: "JalsanorPrinterDevices");

            migrationBuilder.DropTable(
                name: "ExportSettings");

            migrationBuilder.DropTable(
                name: "PrintSettings");

            migrationBuilder.DropTable(
                name: "ReplaceFrameSettings");

            migrationBuilder.DropTable(
                name: "ExclusionFilters");
        }
    }
}
