/*
 * Seeds the UnitChange table with one row of Id 1, written by migrations along with the schema.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Shopfy_for_U_Lorvedex_Web_API.Data;

namespace Shopfy_for_U_Lorvedex_Web_API.Configuration.Entities
{
    public class UnitChangeConfiguration : IEntityTypeConfiguration<UnitChange>
    {
        public void Configure(EntityTypeBuilder<UnitChange> builder)
        {
            // Changing this seed row changes the data a later migration writes.
            builder.HasData(new UnitChange { Id = 1 });
        }
    }
}
