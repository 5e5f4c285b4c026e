/*
 * Gives the ItemChange table one seeded row, Id 1, which migrations add when the model is built.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Shopfy_for_U_Lorvedex_Web_API.Data;

namespace Shopfy_for_U_Lorvedex_Web_API.Configuration.Entities
{
    public class ItemChangeConfiguration : IEntityTypeConfiguration<ItemChange>
    {
        public void Configure(EntityTypeBuilder<ItemChange> builder)
        {
            // The other columns of the seeded row hold default values.
            builder.HasData(new ItemChange { Id = 1 });
        }
    }
}
