/*
 * Runs the credit routes on a fresh database. It creates two credits and refuses a third that
 * reuses voucher V1, with 400 and a plain message. It reads by id, by voucher and by customer,
 * marks V1 fully paid, and deletes V2 once before a second delete is refused.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Shopfy_for_U_Lorvedex_Web_API.Models;
using Xunit;

namespace WebApi.Tests
{
    public class CreditTests : IClassFixture<ApiFactory>
    {
        private readonly ApiFactory _api;

        public CreditTests(ApiFactory api)
        {
            // Nothing is seeded here, and the posts naming customers 1 to 3 still expect their
            // normal statuses.
            _api = api;
        }

        [Fact]
        public async Task Credits_CreateFindUpdateDelete_AndRefuseASecondForOneVoucher()
        {
            var client = _api.CreateClient();
            Assert.Equal(201, await client.Send(HttpMethod.Post, "api/Credit", new { VoucherId = "V1", CustomerId = 1, CreditAmt = 100, PaidAmt = 40 }));
            Assert.Equal(201, await client.Send(HttpMethod.Post, "api/Credit", new { VoucherId = "V2", CustomerId = 2, CreditAmt = 50, PaidAmt = 0 }));

            // Sent raw so both status and body text can be checked. Customer and amounts differ
            // from V1's, so the refusal rests on VoucherId alone.
            var duplicate = await client.PostAsJsonAsync("api/Credit", new { VoucherId = "V1", CustomerId = 3, CreditAmt = 1, PaidAmt = 1 });
            Assert.Equal(400, (int)duplicate.StatusCode);
            Assert.Equal("Submitted data is duplicate!", await duplicate.Content.ReadAsStringAsync());

            var all = await client.Get<List<CreditDTO>>("api/Credit");
            Assert.Equal(new[] { "V1", "V2" }, all.Select(c => c.VoucherId));
            Assert.Equal(50f, (await client.Get<CreditDTO>($"api/Credit/CreditById/{all[1].Id}")).CreditAmt);
            // The voucher lookup takes its VoucherId in a POST body rather than the path.
            Assert.Equal(2, (await client.Post<CreditDTO>("api/Credit/CreditByVoucherId", new { VoucherId = "V2" })).CustomerId);
            Assert.Equal("V1", Assert.Single(await client.Get<List<CreditDTO>>("api/Credit/CreditByCustomerId?customer_id=1")).VoucherId);

            // The credit to change is named by the voucherId query value, and PaidAmt goes from 40
            // to 100, equal to CreditAmt.
            Assert.Equal(204, await client.Send(HttpMethod.Put, "api/Credit?voucherId=V1", new { VoucherId = "V1", CustomerId = 1, CreditAmt = 100, PaidAmt = 100 }));
            Assert.Equal(100f, (await client.Get<CreditDTO>($"api/Credit/CreditById/{all[0].Id}")).PaidAmt);

            Assert.Equal(204, await client.Send(HttpMethod.Delete, $"api/Credit/{all[1].Id}"));
            // Repeating the delete of the same id answers 400.
            Assert.Equal(400, await client.Send(HttpMethod.Delete, $"api/Credit/{all[1].Id}"));
            Assert.Equal("V1", Assert.Single(await client.Get<List<CreditDTO>>("api/Credit")).VoucherId);
        }
    }
}
