/*
 * Updates the seeded Notify and UnitChange rows through their routes and checks that an id with no
 * row is refused with 400. Nothing is seeded here, so both tests rely on the single row with id 1
 * that SchemaTests shows exists in each table.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Shopfy_for_U_Lorvedex_Web_API.Models;
using Xunit;

namespace WebApi.Tests
{
    public class SeededRowTests : IClassFixture<ApiFactory>
    {
        private readonly ApiFactory _api;

        public SeededRowTests(ApiFactory api)
        {
            _api = api;
        }

        [Fact]
        public async Task Notify_UpdatesTheSeededRow_AndRefusesAnIdWithNoRow()
        {
            var client = _api.CreateClient();
            Assert.Equal(204, await client.Send(HttpMethod.Put, "api/Notify/1", new { Message = "Stock is low" }));
            Assert.Equal("Stock is low", Assert.Single(await client.Get<List<NotifyDTO>>("api/Notify")).Message);
            Assert.Equal(400, await client.Send(HttpMethod.Put, "api/Notify/2", new { Message = "x" }));
        }

        [Fact]
        public async Task UnitChange_UpdatesTheSeededRow_AndRefusesAnIdWithNoRow()
        {
            var client = _api.CreateClient();
            var change = new { UnitId = 2, CreatedUnitName = "", OldUnitName = "Bag", NewUnitName = "Sack", EditStatus = "Edited" };
            Assert.Equal(204, await client.Send(HttpMethod.Put, "api/UnitChanges/1", change));
            var row = Assert.Single(await client.Get<List<UnitChangeDTO>>("api/UnitChanges"));
            // The row keeps id 1 and takes its other fields from the body, which carries no id of
            // its own.
            Assert.Equal((1, 2, "Bag", "Sack", "Edited"), (row.Id, row.UnitId, row.OldUnitName, row.NewUnitName, row.EditStatus));
            Assert.Equal(400, await client.Send(HttpMethod.Put, "api/UnitChanges/2", change));
        }
    }
}
