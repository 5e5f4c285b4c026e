/*
 * Edit history row for a sale invoice line, mirroring SaleInvoice but with Status and an EditTimes
 * counter. It links to a customer, an item, a unit and both price rows.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class SIVEditHis
    {
        public int Id { get; set; }
        [Required]
        public DateTime Date { get; set; }
        [Required]
        [MaxLength(30)]
        public string VoucherId { get; set; }
        /// <summary>
        /// The customer, item and unit keys bind to their navigations by EF Core naming convention.
        /// </summary>
        [Required]
        public int CustomerId { get; set; }
        public Customer Customers { get; set; }
        [Required]
        public int ItemId { get; set; }
        public Item Items { get; set; }
        [Required]
        public int UnitId { get; set; }
        public Unit Units { get; set; }
        [Required]
        [Column(TypeName = "float")]
        public float Qty { get; set; }
        [Required]
        [Column(TypeName = "float")]
        public float TotalSales { get; set; }
        [Required]
        [MaxLength(20)]
        public string Status { get; set; }
        [Required]
        public int EditTimes { get; set; }
        [Required]
        public int PurchasesPriceId { get; set; }
        /// <summary>
        /// The key name differs from the navigation's, so ForeignKey names it explicitly; Restrict
        /// blocks deleting a price row that history rows still reference.
        /// </summary>
        [ForeignKey(nameof(PurchasesPriceId))]
        [DeleteBehavior(DeleteBehavior.Restrict)]
        public PurchasePrice PurchasePrices { get; set; }
        [Required]
        public int SalesPriceId { get; set; }
        [ForeignKey(nameof(SalesPriceId))]
        [DeleteBehavior(DeleteBehavior.Restrict)]
        public SalePrice SalePrices { get; set; }
        /// <summary>
        /// No navigation is declared for ContainId, so here it is stored as a plain integer.
        /// </summary>
        [Required]
        public int ContainId { get; set; }
    }
}
