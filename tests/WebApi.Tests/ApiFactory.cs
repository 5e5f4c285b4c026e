using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using Shopfy_for_U_Lorvedex_Web_API;
using Shopfy_for_U_Lorvedex_Web_API.Data;
using Xunit;

namespace WebApi.Tests
{
    /// <summary>
    /// Starts the program on a new SQLite database file, which its own start migrates.
    /// </summary>
    public class ApiFactory : WebApplicationFactory<Program>
    {
        private readonly string _dbPath = Path.Combine(Path.GetTempPath(), $"shop-test-{Guid.NewGuid():N}.db");

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseSetting("ConnectionStrings:sqlConnection", $"Data Source={_dbPath}");
        }

        /// <summary>
        /// Runs an action on the program's own DatabaseContext, as rows with no routes are put in.
        /// </summary>
        public void WithDb(Action<DatabaseContext> action)
        {
            using var scope = Services.CreateScope();
            action(scope.ServiceProvider.GetRequiredService<DatabaseContext>());
        }

        /// <summary>
        /// Adds count items, units and customers (ids 1 to count), once a database; with prices,
        /// also a purchase and a sale price for each item in its own unit (ids 1 to count).
        /// </summary>
        public void SeedMasterRows(int count, bool prices = false)
        {
            WithDb(db =>
            {
                if (db.Items.Any()) return;
                for (var i = 1; i <= count; i++)
                {
                    var item = new Item { ItemName = $"Item {i}" };
                    var unit = new Unit { UnitName = $"Unit {i}" };
                    db.Items.Add(item);
                    db.Units.Add(unit);
                    db.Customers.Add(new Customer { CustomerName = $"Customer {i}" });
                    if (!prices) continue;
                    db.PurchasePrices.Add(new PurchasePrice { Date = new DateTime(2021, 11, 1), PurchasePriceAmount = 8, Items = item, Units = unit });
                    db.SalePrices.Add(new SalePrice { Date = new DateTime(2021, 11, 1), SalePriceAmount = 10, Items = item, Units = unit });
                }
                db.SaveChanges();
            });
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            SqliteConnection.ClearAllPools();
            File.Delete(_dbPath);
        }
    }

    public static class HttpAssert
    {
        public static async Task<T> Get<T>(this HttpClient client, string url)
        {
            var response = await client.GetAsync(url);
            Assert.Equal(200, (int)response.StatusCode);
            return await response.Content.ReadFromJsonAsync<T>();
        }

        public static async Task<T> Post<T>(this HttpClient client, string url, object body)
        {
            var response = await client.PostAsJsonAsync(url, body);
            Assert.Equal(200, (int)response.StatusCode);
            return await response.Content.ReadFromJsonAsync<T>();
        }

        public static async Task<int> Send(this HttpClient client, HttpMethod method, string url, object body = null)
        {
            var request = new HttpRequestMessage(method, url);
            if (body != null) request.Content = JsonContent.Create(body);
            var response = await client.SendAsync(request);
            return (int)response.StatusCode;
        }
    }
}
