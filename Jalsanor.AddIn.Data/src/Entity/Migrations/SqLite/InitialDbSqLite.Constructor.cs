/*
 * Declares InitialDbSqLite as an EF Core Migration with an explicit public constructor.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Jalsanor.AddIn.Data.Entity.Migrations.SqLite
{
    public partial class InitialDbSqLite : Migration
    {
        /// <summary>
        /// Empty body, so construction does only what the Migration base constructor does.
        /// </summary>
        public InitialDbSqLite()
        {
        } // InitialDbSqLite
    } // InitialDbSqLite
} // Jalsanor.AddIn.Data.Entity.Migrations.SqLite
