/*
 * Checks that the database holds exactly the expected tables, and that five tables each carry a
 * single seeded row with id 1. The check runs after the app first serves a request, and again
 * after every migration is reverted and reapplied.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Shopfy_for_U_Lorvedex_Web_API.Data;
using Shopfy_for_U_Lorvedex_Web_API.Models;
using Xunit;

namespace WebApi.Tests
{
    public class SchemaTests : IClassFixture<ApiFactory>
    {
        private static readonly string[] Tables =
        {
            "Contains", "Credits", "CustomerChanges", "Customers", "ItemChanges", "ItemUnits", "Items", "Notifies",
            "PurchasePrices", "SIVEditHiss", "SaleInvoices", "SalePrices", "UnitChanges", "Units", "VoucherNoChanges",
            "VoucherNos"
        };

        private readonly ApiFactory _api;

        public SchemaTests(ApiFactory api)
        {
            _api = api;
        }

        /// <summary>
        /// Lists table names from SQLite's catalog, leaving out sqlite_sequence and any name
        /// starting with an underscore, such as EF Core's migrations history table. The column is
        /// aliased Value because SqlQueryRaw of a scalar type reads that column.
        /// </summary>
        private static List<string> ModelTables(DatabaseContext db) =>
            db.Database.SqlQueryRaw<string>(
                    "SELECT name AS Value FROM sqlite_master WHERE type = 'table' AND name NOT LIKE '\\_%' ESCAPE '\\' AND name <> 'sqlite_sequence'")
                .AsEnumerable().OrderBy(n => n, System.StringComparer.Ordinal).ToList();

        private static void AssertSchemaAndSeeds(DatabaseContext db)
        {
            // Both sides are sorted ordinally, so SIVEditHiss comes before SaleInvoices and the
            // written order of Tables does not matter.
            Assert.Equal(Tables.OrderBy(n => n, System.StringComparer.Ordinal), ModelTables(db));
            Assert.Equal(1, db.Notifies.Single().Id);
            Assert.Equal(1, db.CustomerChanges.Single().Id);
            Assert.Equal(1, db.ItemChanges.Single().Id);
            Assert.Equal(1, db.UnitChanges.Single().Id);
            Assert.Equal(1, db.VoucherNoChanges.Single().Id);
        }

        [Fact]
        public async Task Start_MigratesNewDatabaseAndServesSeededNotify()
        {
            var notifies = await _api.CreateClient().Get<List<NotifyDTO>>("api/Notify");

            Assert.Equal(1, Assert.Single(notifies).Id);
            _api.WithDb(AssertSchemaAndSeeds);
        }

        [Fact]
        public void MigratingToZero_DropsEveryTable_AndMigratingAgainBringsThemBack()
        {
            // Called only for its effect; the returned client is never used.
            _api.CreateClient();
            _api.WithDb(db =>
            {
                // Target "0" reverts every migration, and since ModelTables filters out the
                // history table, nothing should remain.
                db.Database.Migrate("0");
                Assert.Empty(ModelTables(db));

                db.Database.Migrate();
                AssertSchemaAndSeeds(db);
            });
        }
    }
}
