/*
 * Runs the stock quantity routes end to end against a fresh database seeded with two items, units
 * and customers. It creates two rows and reads them back by id, by item and unit, by item alone
 * and by date range. It then updates and deletes through the API and checks that naming a missing
 * row answers 400.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Shopfy_for_U_Lorvedex_Web_API.Models;
using Xunit;

namespace WebApi.Tests
{
    public class ContainTests : IClassFixture<ApiFactory>
    {
        private readonly ApiFactory _api;

        public ContainTests(ApiFactory api)
        {
            _api = api;
            // The factory is shared across the class and seeding skips a database that already has
            // items, so running this constructor for every test adds nothing twice.
            _api.SeedMasterRows(2);
        }

        [Fact]
        public async Task StockQuantities_CreateListFilterUpdateDelete()
        {
            var client = _api.CreateClient();
            // Item and unit ids 1 and 2 are the seeded rows.
            Assert.Equal(201, await client.Send(HttpMethod.Post, "api/Contain", new { Date = "2021-11-01", ItemId = 1, UnitId = 1, ContainQty = 5 }));
            Assert.Equal(201, await client.Send(HttpMethod.Post, "api/Contain", new { Date = "2021-11-03", ItemId = 2, UnitId = 2, ContainQty = 7 }));

            var all = await client.Get<List<ContainDTO>>("api/Contain");
            // Assumes the list comes back in insertion order, so index 0 is the quantity-5 row and
            // index 1 the quantity-7 row.
            Assert.Equal(new[] { 5f, 7f }, all.Select(c => c.ContainQty));
            var second = all[1];
            Assert.Equal(2, (await client.Get<ContainDTO>($"api/Contain/{second.Id}")).ItemId);
            Assert.Equal(5f, Assert.Single(await client.Get<List<ContainDTO>>("api/Contain/ContainSpecific?itemId=1&unitId=1")).ContainQty);
            Assert.Equal(7f, Assert.Single(await client.Get<List<ContainDTO>>("api/Contain/ContainSpecificByOnlyItemId?itemId=2")).ContainQty);

            // The end of the range is left out.
            var byDate = await client.Post<List<ContainDTO>>("api/Contain/ContainByDate", new { from_date = "2021-11-01", to_date = "2021-11-03" });
            // From 2021-11-01 to 2021-11-03 matches only the row dated on the start day, since the
            // 2021-11-03 row sits on the excluded end.
            Assert.Equal(1, Assert.Single(byDate).ItemId);
            // Moving the end to 2021-11-04 takes in the 2021-11-03 row, and itemId=2 then leaves
            // only that one.
            var byDateAndItem = await client.Post<List<ContainDTO>>("api/Contain/ContainByDateAndItemId?itemId=2", new { from_date = "2021-11-01", to_date = "2021-11-04" });
            Assert.Equal(2, Assert.Single(byDateAndItem).ItemId);

            // The row is named by the ItemId and UnitId query values, and the body's ContainQty 9
            // replaces 5.
            Assert.Equal(204, await client.Send(HttpMethod.Put, "api/Contain?ItemId=1&UnitId=1", new { Date = "2021-11-01", ItemId = 1, UnitId = 1, ContainQty = 9 }));
            Assert.Equal(9f, (await client.Get<ContainDTO>($"api/Contain/{all[0].Id}")).ContainQty);
            Assert.Equal(204, await client.Send(HttpMethod.Delete, $"api/Contain/{second.Id}"));
            // With the second row gone, only the updated quantity-9 row is left.
            Assert.Equal(9f, Assert.Single(await client.Get<List<ContainDTO>>("api/Contain")).ContainQty);

            // A row that isn't there.
            Assert.Equal(400, await client.Send(HttpMethod.Put, "api/Contain?ItemId=2&UnitId=1", new { Date = "2021-11-01", ItemId = 2, UnitId = 1, ContainQty = 1 }));
            // Deleting the already deleted second row again answers 400, not 404.
            Assert.Equal(400, await client.Send(HttpMethod.Delete, $"api/Contain/{second.Id}"));
        }
    }
}
