using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Jalsanor.Utility.DbUpdater.Entity.Migrations.SqLite
{
    [DbContext(typeof(JalsanorDb))]
    [Migration("20220312084918_InitialDbSqLite")]
    public partial class InitialDbSqLite : Migration
    {
        /// <summary>
        /// EF Core creates migrations by reflection, so this public parameterless constructor must
        /// stay and must not need arguments.
        /// </summary>
        public InitialDbSqLite()
        {
        }
    }
}
