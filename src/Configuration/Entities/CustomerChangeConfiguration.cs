/*
 * Seeds a single CustomerChange row with Id 1 into the model's data, so migrations insert it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Shopfy_for_U_Lorvedex_Web_API.Data;

namespace Shopfy_for_U_Lorvedex_Web_API.Configuration.Entities
{
    public class CustomerChangeConfiguration : IEntityTypeConfiguration<CustomerChange>
    {
        public void Configure(EntityTypeBuilder<CustomerChange> builder)
        {
            // Only Id is set, so every other property keeps its CLR default.
            builder.HasData(new CustomerChange { Id = 1 });
        }
    }
}
