/*
 * Posts two edit-history copies, checks that a copy missing its status is refused, and checks that
 * every stored copy links to price rows with amounts 8 and 10. It then reads the copies back by
 * id, date range, voucher and an exact-match lookup. The constructor seeds with prices: true
 * before any post, and the assertion on amounts relies on that.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Shopfy_for_U_Lorvedex_Web_API.Models;
using Xunit;

namespace WebApi.Tests
{
    public class SIVEditHisTests : IClassFixture<ApiFactory>
    {
        private readonly ApiFactory _api;

        public SIVEditHisTests(ApiFactory api)
        {
            _api = api;
            _api.SeedMasterRows(2, prices: true);
        }

        /// <summary>
        /// Built as a dictionary rather than an anonymous object so a test can remove a key; every
        /// copy names customer 1, item 2, unit 1 and price and contain id 1.
        /// </summary>
        private static Dictionary<string, object> Copy(string date, string voucher, int editTimes) => new()
        {
            ["Date"] = date, ["VoucherId"] = voucher, ["CustomerId"] = 1, ["ItemId"] = 2, ["UnitId"] = 1, ["Qty"] = 2,
            ["TotalSales"] = 20, ["Status"] = "Paid", ["EditTimes"] = editTimes, ["PurchasesPriceId"] = 1,
            ["SalesPriceId"] = 1, ["ContainId"] = 1
        };

        private static IEnumerable<string> Vouchers(IEnumerable<SIVEditHisDTO> copies) => copies.Select(c => c.VoucherId);

        [Fact]
        public async Task EditHistory_CreateListFind_AndIsExistMatchesOnlyAnEqualRow()
        {
            var client = _api.CreateClient();
            Assert.Equal(201, await client.Send(HttpMethod.Post, "api/SIVEditHis", Copy("2021-11-01", "V1", 1)));
            Assert.Equal(201, await client.Send(HttpMethod.Post, "api/SIVEditHis", Copy("2021-11-02", "V2", 1)));
            var noStatus = Copy("2021-11-02", "V3", 1);
            noStatus.Remove("Status");
            Assert.Equal(400, await client.Send(HttpMethod.Post, "api/SIVEditHis", noStatus));
            // The price keys are the copies' links to their price rows.
            _api.WithDb(db => Assert.All(db.SIVEditHiss.Include(c => c.PurchasePrices).Include(c => c.SalePrices),
                c => Assert.Equal((8f, 10f), (c.PurchasePrices.PurchasePriceAmount, c.SalePrices.SalePriceAmount))));

            var all = await client.Get<List<SIVEditHisDTO>>("api/SIVEditHis");
            Assert.Equal(new[] { "V1", "V2" }, Vouchers(all));
            Assert.Equal("V2", (await client.Get<SIVEditHisDTO>($"api/SIVEditHis/{all[1].Id}")).VoucherId);
            // The end of the range is left out.
            Assert.Equal(new[] { "V1" }, Vouchers(await client.Post<List<SIVEditHisDTO>>("api/SIVEditHis/SIVByDate", new { from_date = "2021-11-01", to_date = "2021-11-02" })));
            // Ending the range at 2021-11-03 brings the 2021-11-02 copy in, and the voucher_no
            // query then keeps only V2.
            Assert.Equal(new[] { "V2" }, Vouchers(await client.Post<List<SIVEditHisDTO>>("api/SIVEditHis/SIVByDateAndVID?voucher_no=V2", new { from_date = "2021-11-01", to_date = "2021-11-03" })));
            Assert.Equal(new[] { "V1" }, Vouchers(await client.Post<List<SIVEditHisDTO>>("api/SIVEditHis/SIVByVoucherNo", new { VoucherId = "V1" })));

            // IsExist returns the stored copy whose fields all equal the posted body; changing
            // EditTimes from 1 to 2 on the next line is enough to find none.
            Assert.Equal(all[0].Id, Assert.Single(await client.Post<List<SIVEditHisDTO>>("api/SIVEditHis/SIVIsExist", Copy("2021-11-01", "V1", 1))).Id);
            Assert.Empty(await client.Post<List<SIVEditHisDTO>>("api/SIVEditHis/SIVIsExist", Copy("2021-11-01", "V1", 2)));
        }
    }
}
