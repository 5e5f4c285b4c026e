/*
 * Runs the item unit link routes on a database seeded with two items and units. It posts four
 * links with one repeat and reads them back by pair, item and unit, and joined with names. It then
 * updates and deletes by the pair named in the query, and checks that missing links and ids below
 * 1 answer 400.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Shopfy_for_U_Lorvedex_Web_API.Models;
using Xunit;

namespace WebApi.Tests
{
    public class ItemUnitsTests : IClassFixture<ApiFactory>
    {
        private readonly ApiFactory _api;

        public ItemUnitsTests(ApiFactory api)
        {
            _api = api;
            _api.SeedMasterRows(2);
        }

        [Fact]
        public async Task ItemUnitLinks_CreateOnceListJoinUpdateDelete()
        {
            var client = _api.CreateClient();
            // (1, 1) is posted twice, and both posts still expect 201.
            foreach (var (item, unit) in new[] { (1, 1), (1, 2), (2, 2), (1, 1) })
            {
                Assert.Equal(201, await client.Send(HttpMethod.Post, "api/ItemUnits", new { ItemId = item, UnitId = unit }));
            }

            // The second POST of (1, 1) adds no row.
            var all = await client.Get<List<ItemUnitDTO>>("api/ItemUnits");
            // Sorted as strings, so the check does not depend on the order rows come back in.
            Assert.Equal(new[] { "1-1", "1-2", "2-2" }, all.Select(l => $"{l.ItemId}-{l.UnitId}").OrderBy(s => s));
            Assert.Equal(2, (await client.Get<ItemUnitDTO>("api/ItemUnits/ItemUnitSpecific?itemId=1&unitId=2")).UnitId);
            Assert.Equal(new[] { 1, 2 }, (await client.Get<List<ItemUnitDTO>>("api/ItemUnits/ItemUnitSpecificByItemId?itemId=1")).Select(l => l.UnitId).OrderBy(i => i));
            Assert.Equal(new[] { 1, 2 }, (await client.Get<List<ItemUnitDTO>>("api/ItemUnits/ItemUnitSpecificByUnitId?unitId=2")).Select(l => l.ItemId).OrderBy(i => i));
            // The join route fills Items and Units, giving the seeded names for item 1 and unit 2.
            var join = await client.Get<ItemUnitDTO>("api/ItemUnits/ItemUnitSpecificJoin?itemId=1&unitId=2");
            Assert.Equal(("Item 1", "Unit 2"), (join.Items.ItemName, join.Units.UnitName));

            // Updating a link to the pair it already has still answers 204.
            Assert.Equal(204, await client.Send(HttpMethod.Put, "api/ItemUnits?ItemId=1&UnitId=2", new { ItemId = 1, UnitId = 2 }));
            // The link the query names is the one looked up, not the body's.
            Assert.Equal(400, await client.Send(HttpMethod.Put, "api/ItemUnits?ItemId=2&UnitId=1", new { ItemId = 1, UnitId = 1 }));
            // Removing (2, 2) leaves (1, 1) and (1, 2), both of item 1, which the next call
            // deletes together.
            Assert.Equal(204, await client.Send(HttpMethod.Delete, "api/ItemUnits?ItemId=2&UnitId=2"));
            Assert.Equal(204, await client.Send(HttpMethod.Delete, "api/ItemUnits/DeleteByOnlyItemId?ItemId=1"));
            Assert.Empty(await client.Get<List<ItemUnitDTO>>("api/ItemUnits"));

            // Ids below 1.
            Assert.Equal(400, await client.Send(HttpMethod.Put, "api/ItemUnits?ItemId=0&UnitId=1", new { ItemId = 1, UnitId = 1 }));
            // A zero in either id is refused, even when the other id is valid.
            Assert.Equal(400, await client.Send(HttpMethod.Delete, "api/ItemUnits?ItemId=1&UnitId=0"));
            Assert.Equal(400, await client.Send(HttpMethod.Delete, "api/ItemUnits/DeleteByOnlyItemId?ItemId=0"));
        }
    }
}
