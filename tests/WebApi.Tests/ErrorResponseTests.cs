/*
 * Checks that each listed read route for contain, credit, item unit and notify answers 500 with
 * one fixed plain-text message when its table is missing. The tables are dropped straight through
 * the program's own DatabaseContext, so the failure comes from the database and not from the
 * request.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace WebApi.Tests
{
    public class ErrorResponseTests : IClassFixture<ApiFactory>
    {
        private readonly ApiFactory _api;

        public ErrorResponseTests(ApiFactory api)
        {
            _api = api;
        }

        [Fact]
        public async Task Reads_AnswerAPlainMessage_WhenTheDatabaseFails()
        {
            var client = _api.CreateClient();
            // This class has its own ApiFactory and so its own database file, so dropping tables
            // here leaves other test classes' databases intact.
            _api.WithDb(db => db.Database.ExecuteSqlRaw("DROP TABLE Contains; DROP TABLE Credits; DROP TABLE ItemUnits; DROP TABLE Notifies;"));
            var range = new { from_date = "2021-11-01", to_date = "2021-11-02" };
            // Each entry is a method, url and optional JSON body. The POST lookups carry a valid
            // body so the request gets as far as the database read.
            var reads = new (HttpMethod, string, object)[]
            {
                (HttpMethod.Get, "api/Contain", null), (HttpMethod.Get, "api/Contain/1", null),
                (HttpMethod.Post, "api/Contain/ContainByDate", range), (HttpMethod.Post, "api/Contain/ContainByDateAndItemId?itemId=1", range),
                (HttpMethod.Get, "api/Contain/ContainSpecific?itemId=1&unitId=1", null), (HttpMethod.Get, "api/Contain/ContainSpecificByOnlyItemId?itemId=1", null),
                (HttpMethod.Get, "api/Credit", null), (HttpMethod.Get, "api/Credit/CreditById/1", null),
                (HttpMethod.Post, "api/Credit/CreditByVoucherId", new { VoucherId = "V1" }), (HttpMethod.Get, "api/Credit/CreditByCustomerId?customer_id=1", null),
                (HttpMethod.Get, "api/ItemUnits", null), (HttpMethod.Get, "api/ItemUnits/ItemUnitSpecific?itemId=1&unitId=1", null),
                (HttpMethod.Get, "api/ItemUnits/ItemUnitSpecificByItemId?itemId=1", null), (HttpMethod.Get, "api/ItemUnits/ItemUnitSpecificByUnitId?unitId=1", null),
                (HttpMethod.Get, "api/ItemUnits/ItemUnitSpecificJoin?itemId=1&unitId=1", null), (HttpMethod.Get, "api/Notify", null)
            };
            foreach (var (method, url, body) in reads)
            {
                // Content is set only when there is a body, so GET requests go without one.
                var response = await client.SendAsync(new HttpRequestMessage(method, url) { Content = body == null ? null : JsonContent.Create(body) });
                Assert.Equal(500, (int)response.StatusCode);
                Assert.Equal("Internal Server Error. Please Try Again Later.", await response.Content.ReadAsStringAsync());
            }
        }
    }
}
