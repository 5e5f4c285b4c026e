using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shopfy_for_U_Lorvedex_Web_API.Data;

namespace Shopfy_for_U_Lorvedex_Web_API.Migrations
{
    [DbContext(typeof(DatabaseContext))]
    [Migration("20211103182238_createDatabase1")]
    public partial class createDatabase1 : Migration
    {
    }
}
