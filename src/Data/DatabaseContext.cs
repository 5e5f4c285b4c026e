/*
 * EF Core context that declares the application's tables and shapes the model. ItemUnit gets a
 * composite key and a relationship to each side, and five configuration classes are applied for
 * the change log and notification entities.
 */
using Microsoft.EntityFrameworkCore;

namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class DatabaseContext : DbContext
    {
        /// <summary>
        /// Takes the non-generic options, so the provider and connection come from whoever
        /// registers the context.
        /// </summary>
        public DatabaseContext(DbContextOptions options) : base(options)
        {
        }
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // The key is ItemId plus UnitId, so a given item can be paired with a given unit only
            // once.
            modelBuilder.Entity<ItemUnit>().HasKey(t => new { t.ItemId, t.UnitId });

            // These two one-to-many mappings make ItemUnit the join table between Item and Unit,
            // filling Item.ItemUnits and Unit.ItemUnits.
            modelBuilder.Entity<ItemUnit>()
                .HasOne(pt => pt.Items)
                .WithMany(p => p.ItemUnits).HasForeignKey(pt => pt.ItemId);

            modelBuilder.Entity<ItemUnit>()
                .HasOne(pt => pt.Units)
                .WithMany(t => t.ItemUnits).HasForeignKey(pt => pt.UnitId);

            // Each call applies an entity type configuration for its entity, on top of the fluent
            // setup above.
            modelBuilder.ApplyConfiguration(new Configuration.Entities.NotifyConfiguration());
            modelBuilder.ApplyConfiguration(new Configuration.Entities.CustomerChangeConfiguration());
            modelBuilder.ApplyConfiguration(new Configuration.Entities.ItemChangeConfiguration());
            modelBuilder.ApplyConfiguration(new Configuration.Entities.UnitChangeConfiguration());
            modelBuilder.ApplyConfiguration(new Configuration.Entities.VoucherNoChangeConfiguration());
        }
        /* Defining Tables Starts */
        public DbSet<Item> Items { get; set; }
        public DbSet<Unit> Units { get; set; }
        public DbSet<SalePrice> SalePrices { get; set; }
        public DbSet<PurchasePrice> PurchasePrices { get; set; }
        public DbSet<Customer> Customers { get; set; }
        public DbSet<SaleInvoice> SaleInvoices { get; set; }
        public DbSet<SIVEditHis> SIVEditHiss { get; set; }
        public DbSet<ItemUnit> ItemUnits { get; set; }
        public DbSet<VoucherNo> VoucherNos { get; set; }
        public DbSet<Notify> Notifies { get; set; }
        public DbSet<CustomerChange> CustomerChanges { get; set; }
        public DbSet<ItemChange> ItemChanges { get; set; }
        public DbSet<UnitChange> UnitChanges { get; set; }
        public DbSet<VoucherNoChange> VoucherNoChanges { get; set; }
        public DbSet<Contain> Contains { get; set; }
        public DbSet<Credit> Credits { get; set; }
        /* Defining Tables Ends */
    }
}
