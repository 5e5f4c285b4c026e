/*
 * Seeds a single VoucherNoChange row with Id 1, so a freshly migrated database already holds it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Shopfy_for_U_Lorvedex_Web_API.Data;

namespace Shopfy_for_U_Lorvedex_Web_API.Configuration.Entities
{
    public class VoucherNoChangeConfiguration : IEntityTypeConfiguration<VoucherNoChange>
    {
        public void Configure(EntityTypeBuilder<VoucherNoChange> builder)
        {
            // Only the key is given; the remaining properties keep their defaults.
            builder.HasData(new VoucherNoChange { Id = 1 });
        }
    }
}
