using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore;
namespace Shopfy_for_U_Lorvedex_Web_API.Migrations
{
    public partial class createDatabase1 : Migration
    {
        /// <summary>
        /// Reverses the initial schema by dropping every table it created. The order matters:
        /// tables that other tables point to by foreign key are dropped only after the tables
        /// referencing them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "Contains");

            migrationBuilder.DropTable(
                name: "Credits");

            migrationBuilder.DropTable(
                name: "CustomerChanges");

            migrationBuilder.DropTable(
                name: "ItemChanges");

            migrationBuilder.DropTable(
                name: "ItemUnits");

            migrationBuilder.DropTable(
                name: "Notifies");

            migrationBuilder.DropTable(
                name: "SaleInvoices");

            migrationBuilder.DropTable(
                name: "SIVEditHiss");

            migrationBuilder.DropTable(
                name: "UnitChanges");

            migrationBuilder.DropTable(
                name: "VoucherNoChanges");

            migrationBuilder.DropTable(
                name: "VoucherNos");

            // Customers, the price tables, Items and Units come last because the tables dropped
            // above may hold keys into them. Dropping these earlier would fail on the foreign key
            // constraints.
            migrationBuilder.DropTable(
                name: "Customers");

            migrationBuilder.DropTable(
                name: "PurchasePrices");

            migrationBuilder.DropTable(
                name: "SalePrices");

            migrationBuilder.DropTable(
                name: "Items");

            migrationBuilder.DropTable(
                name: "Units");
        }
    }
}
