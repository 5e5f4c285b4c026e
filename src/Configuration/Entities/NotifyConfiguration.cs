/*
 * Puts a Notify row with Id 1 into the model's seed data, so a migrated database starts with it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Shopfy_for_U_Lorvedex_Web_API.Data;

namespace Shopfy_for_U_Lorvedex_Web_API.Configuration.Entities
{
    public class NotifyConfiguration : IEntityTypeConfiguration<Notify>
    {
        public void Configure(EntityTypeBuilder<Notify> builder)
        {
            // Message and any other fields are left unset.
            builder.HasData(new Notify { Id = 1 });
        }
    }
}
