/*
 * Tests the sale invoice routes in two classes, each with its own ApiFactory, since xUnit makes
 * one class fixture instance per test class. The first class posts three lines, then walks through
 * listing, descending order and lookups by id, voucher, date range, item, unit and customer, and
 * finally deletion. The second posts sixteen lines covering every mix of four fields, plus one
 * line past the range, and checks SIVByDate with each combination of filters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Shopfy_for_U_Lorvedex_Web_API.Models;
using Xunit;

namespace WebApi.Tests
{
    public class SaleInvoicesTests : IClassFixture<ApiFactory>
    {
        private readonly ApiFactory _api;

        public SaleInvoicesTests(ApiFactory api)
        {
            _api = api;
            _api.SeedMasterRows(2, prices: true);
        }

        /// <summary>
        /// Shared with SaleInvoiceFilterTests; unit, quantity, total and the price and contain ids
        /// stay fixed, so only date, voucher, customer, item and status vary.
        /// </summary>
        internal static object Line(string date, string voucher, int customer, int item, string status) => new
        {
            Date = date, VoucherId = voucher, CustomerId = customer, ItemId = item, UnitId = 1, Qty = 2, TotalSales = 20,
            SalesStatus = status, PurchasesPriceId = 1, SalesPriceId = 1, ContainId = 1
        };

        private static IEnumerable<string> Vouchers(IEnumerable<SaleInvoiceDTO> lines) => lines.Select(l => l.VoucherId);

        [Fact]
        public async Task SaleInvoiceLines_CreateListFindDelete()
        {
            var client = _api.CreateClient();
            Assert.Equal(201, await client.Send(HttpMethod.Post, "api/SaleInvoices", Line("2021-11-01", "V001", 1, 1, "Paid")));
            Assert.Equal(201, await client.Send(HttpMethod.Post, "api/SaleInvoices", Line("2021-11-02", "V002", 2, 2, "Credit")));
            Assert.Equal(201, await client.Send(HttpMethod.Post, "api/SaleInvoices", Line("2021-11-03", "V003", 1, 2, "Paid")));
            // A null voucher id is refused with 400 and adds no row, so the list below still holds
            // three lines.
            Assert.Equal(400, await client.Send(HttpMethod.Post, "api/SaleInvoices", Line("2021-11-03", null, 1, 2, "Paid")));
            // The price keys are the lines' links to their price rows.
            _api.WithDb(db => Assert.All(db.SaleInvoices.Include(l => l.PurchasePrices).Include(l => l.SalePrices),
                l => Assert.Equal((8f, 10f), (l.PurchasePrices.PurchasePriceAmount, l.SalePrices.SalePriceAmount))));

            var all = await client.Get<List<SaleInvoiceDTO>>("api/SaleInvoices");
            Assert.Equal(new[] { "V001", "V002", "V003" }, Vouchers(all));
            Assert.Equal(new[] { "V003", "V002", "V001" }, Vouchers(await client.Get<List<SaleInvoiceDTO>>("api/SaleInvoices/SIVByDecending")));
            Assert.Equal("Credit", (await client.Get<SaleInvoiceDTO>($"api/SaleInvoices/{all[1].Id}")).SalesStatus);
            Assert.Equal(2, Assert.Single(await client.Post<List<SaleInvoiceDTO>>("api/SaleInvoices/SIVByVoucherId", new { VoucherId = "V002" })).CustomerId);
            // The end of the range is kept.
            Assert.Equal(new[] { "V002", "V001" }, Vouchers(await client.Post<List<SaleInvoiceDTO>>("api/SaleInvoices/SIVByDateWithDecend", new { from_date = "2021-11-01", to_date = "2021-11-02" })));
            // Item 2 with unit 1 matches V002 and V003; they are sorted here because this route's
            // order is not checked.
            Assert.Equal(new[] { "V002", "V003" }, Vouchers(await client.Get<List<SaleInvoiceDTO>>("api/SaleInvoices/SaleInvoiceSpecific?itemId=2&unitId=1")).OrderBy(v => v));
            Assert.Equal(new[] { "V001" }, Vouchers(await client.Get<List<SaleInvoiceDTO>>("api/SaleInvoices/SaleInvoiceSpecificByItemId?itemId=1")));
            Assert.Equal(new[] { "V002" }, Vouchers(await client.Get<List<SaleInvoiceDTO>>("api/SaleInvoices/SaleInvoiceSpecificByCustomerId?customerId=2")));

            Assert.Equal(204, await client.Send(HttpMethod.Delete, $"api/SaleInvoices/{all[0].Id}"));
            // Deleting an id that is already gone answers 400, not 204.
            Assert.Equal(400, await client.Send(HttpMethod.Delete, $"api/SaleInvoices/{all[0].Id}"));
            Assert.Equal(new[] { "V002", "V003" }, Vouchers(await client.Get<List<SaleInvoiceDTO>>("api/SaleInvoices")));
        }
    }

    public class SaleInvoiceFilterTests : IClassFixture<ApiFactory>
    {
        private readonly ApiFactory _api;

        public SaleInvoiceFilterTests(ApiFactory api)
        {
            _api = api;
            _api.SeedMasterRows(2, prices: true);
        }

        [Fact]
        public async Task SIVByDate_FiltersByEachFieldGiven_AndKeepsTheEndOfTheRange()
        {
            var client = _api.CreateClient();
            // One line for each mix of voucher, item, customer and status: half on the first day of
            // the range, half on its last; one more line lies past the range.
            for (var mix = 0; mix < 16; mix++)
            {
                // Bit 0 picks voucher A, bit 1 item 1, bit 2 customer 1 and bit 3 status Paid, so
                // mix 5 (binary 0101) gives voucher A, item 2, customer 1 and Credit on
                // 2021-12-01. Because mix < 8 exactly when bit 3 is clear, every Credit line falls
                // on the first day and every Paid line on the last.
                var line = SaleInvoicesTests.Line(mix < 8 ? "2021-12-01" : "2021-12-03", (mix & 1) != 0 ? "A" : "B",
                    (mix & 4) != 0 ? 1 : 2, (mix & 2) != 0 ? 1 : 2, (mix & 8) != 0 ? "Paid" : "Credit");
                Assert.Equal(201, await client.Send(HttpMethod.Post, "api/SaleInvoices", line));
            }
            // Matches every filter used below, so only the date range keeps it out of each result.
            Assert.Equal(201, await client.Send(HttpMethod.Post, "api/SaleInvoices", SaleInvoicesTests.Line("2021-12-04", "A", 1, 1, "Paid")));

            // Each filter given halves what comes back, and every line returned matches it.
            for (var filter = 0; filter < 16; filter++)
            {
                // Each set bit of filter turns one filter on; a cleared bit sends an empty
                // voucher, a zero item or customer, or a null status, and filter 0 must still
                // return all sixteen lines.
                var (voucher, item, customer, status) = ((filter & 1) != 0 ? "A" : "", (filter & 2) != 0 ? 1 : 0,
                    (filter & 4) != 0 ? 1 : 0, (filter & 8) != 0 ? "Paid" : null);
                var found = await client.Post<List<SaleInvoiceDTO>>("api/SaleInvoices/SIVByDate", new
                {
                    from_date = "2021-12-01", to_date = "2021-12-03", voucher_id = voucher, item_id = item, customer_id = customer, status
                });
                // Each active filter keeps half the lines: filter 5 sets voucher A and customer 1,
                // giving 16 >> 2 = 4, and filter 15 gives the one 2021-12-03 line while the
                // 2021-12-04 line stays out.
                Assert.Equal(16 >> BitOperations.PopCount((uint)filter), found.Count);
                Assert.All(found, l => Assert.True(l.Date.Day <= 3 && (voucher == "" || l.VoucherId == voucher)
                    && (item == 0 || l.ItemId == item) && (customer == 0 || l.CustomerId == customer) && (status == null || l.SalesStatus == status)));
            }
        }
    }
}
