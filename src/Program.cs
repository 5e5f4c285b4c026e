/*
 * Starts the web API. It registers the SQLite DatabaseContext from the sqlConnection connection
 * string, the AutoMapper profile, a scoped unit of work and the controllers. It then applies
 * pending migrations before mapping controller routes and serving.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Shopfy_for_U_Lorvedex_Web_API.Configuration;
using Shopfy_for_U_Lorvedex_Web_API.Data;
using Shopfy_for_U_Lorvedex_Web_API.IRepository;
using Shopfy_for_U_Lorvedex_Web_API.Repository;

namespace Shopfy_for_U_Lorvedex_Web_API
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);

            builder.Services.AddDbContext<DatabaseContext>(options =>
                options.UseSqlite(builder.Configuration.GetConnectionString("sqlConnection")));
            builder.Services.AddAutoMapper(typeof(MapperInitializer));
            // Scoped, like the DbContext, so each request gets one UnitOfWork and one
            // DatabaseContext shared by all its repositories.
            builder.Services.AddScoped<IUnitOfWork, UnitOfWork>();
            builder.Services.AddControllers();

            var app = builder.Build();

            // DatabaseContext is scoped, so it is resolved from a temporary scope that disposes it
            // once migrations finish.
            using (var scope = app.Services.CreateScope())
            {
                // Runs before Run, so no request reaches a database whose schema is behind the
                // migrations.
                scope.ServiceProvider.GetRequiredService<DatabaseContext>().Database.Migrate();
            }

            app.MapControllers();
            app.Run();
        }
    }
}
