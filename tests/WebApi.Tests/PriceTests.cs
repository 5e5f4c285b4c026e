/*
 * Runs one create, list, filter, update and delete sequence against the purchase-price and
 * sale-price routes, once for each of the theory's two cases. Each case builds its route and
 * amount field name from the case string, posts two rows, reads them back through every lookup,
 * then updates and deletes them until the list is empty. The steps depend on their order: later
 * lookups use the id of the first row listed, and each delete leaves nothing behind for the final
 * emptiness checks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace WebApi.Tests
{
    /// <summary>
    /// Purchase and sale prices answer the same routes under their own names.
    /// </summary>
    public class PriceTests : IClassFixture<ApiFactory>
    {
        private readonly ApiFactory _api;

        public PriceTests(ApiFactory api)
        {
            _api = api;
            // Runs before each theory case, because xUnit builds a new test class instance for
            // every case while sharing the one ApiFactory.
            _api.SeedMasterRows(2);
        }

        [Theory]
        [InlineData("PurchasePrice")]
        [InlineData("SalePrice")]
        public async Task Prices_CreateListFilterUpdateDelete_AndRefuseANegativeAmount(string price)
        {
            var client = _api.CreateClient();
            var route = $"api/{price}s";
            // Lower-cases the first letter and appends Amount, so PurchasePrice gives
            // purchasePriceAmount and SalePrice gives salePriceAmount.
            var amount = char.ToLower(price[0]) + price[1..] + "Amount";
            // The same number fills both itemId and unitId, so the first row is item 1 with unit 1
            // and the second is item 2 with unit 2.
            Dictionary<string, object> Body(string date, float value, int itemAndUnit) =>
                new() { ["date"] = date, [amount] = value, ["itemId"] = itemAndUnit, ["unitId"] = itemAndUnit };
            static List<int> Items(JsonElement rows) => rows.EnumerateArray().Select(r => r.GetProperty("itemId").GetInt32()).ToList();

            Assert.Equal(201, await client.Send(HttpMethod.Post, route, Body("2021-11-01", 10, 1)));
            Assert.Equal(201, await client.Send(HttpMethod.Post, route, Body("2021-11-05", 20, 2)));
            Assert.Equal(400, await client.Send(HttpMethod.Post, route, Body("2021-11-05", -1, 2)));

            var all = await client.Get<JsonElement>(route);
            // Rows come back in the order they were posted, which makes firstId below the id of
            // item 1's row.
            Assert.Equal(new[] { 1, 2 }, Items(all));
            var firstId = all[0].GetProperty("id").GetInt32();
            Assert.Equal(10f, (await client.Get<JsonElement>($"{route}/{firstId}")).GetProperty(amount).GetSingle());
            // The end of the range is left out.
            Assert.Equal(new[] { 1 }, Items(await client.Post<JsonElement>($"{route}/{price}ByDate", new { from_date = "2021-11-01", to_date = "2021-11-05" })));
            // The range now ends a day past the second row, so that row is included, and the
            // itemId query then narrows the result to item 2.
            Assert.Equal(new[] { 2 }, Items(await client.Post<JsonElement>($"{route}/{price}ByDateAndItemId?itemId=2", new { from_date = "2021-11-01", to_date = "2021-11-06" })));
            Assert.Equal(new[] { 1 }, Items(await client.Get<JsonElement>($"{route}/{price}Specific?itemId=1&unitId=1")));
            Assert.Equal(new[] { 2 }, Items(await client.Get<JsonElement>($"{route}/{price}SpecificByOnlyItemId?itemId=2")));

            Assert.Equal(204, await client.Send(HttpMethod.Put, $"{route}?ItemId=1&UnitId=1", Body("2021-11-01", 11, 1)));
            Assert.Equal(11f, (await client.Get<JsonElement>($"{route}/{firstId}")).GetProperty(amount).GetSingle());
            // The row the query names is the one updated, not the body's.
            Assert.Equal(204, await client.Send(HttpMethod.Put, $"{route}?ItemId=1&UnitId=1", Body("2021-11-01", 12, 2)));
            Assert.Equal(12f, (await client.Get<JsonElement>($"{route}/{firstId}")).GetProperty(amount).GetSingle());

            Assert.Equal(204, await client.Send(HttpMethod.Delete, $"{route}/{firstId}"));
            // Two more delete forms follow: by item and unit, then by item alone after a repost,
            // and the list must be empty after each.
            Assert.Equal(204, await client.Send(HttpMethod.Delete, $"{route}/DeleteByItemUnit?itemId=2&unitId=2"));
            Assert.Empty(Items(await client.Get<JsonElement>(route)));
            Assert.Equal(201, await client.Send(HttpMethod.Post, route, Body("2021-11-05", 20, 2)));
            Assert.Equal(204, await client.Send(HttpMethod.Delete, $"{route}/DeleteByOnlyItem?itemId=2"));
            Assert.Empty(Items(await client.Get<JsonElement>(route)));
        }
    }
}
