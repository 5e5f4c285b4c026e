/*
 * One sale invoice line: a voucher id, customer, item and unit, with quantity, total and sales
 * status, plus the purchase and sale price rows it references.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class SaleInvoice
    {
        public int Id { get; set; }
        [Required]
        public DateTime Date { get; set; }
        [Required]
        [MaxLength(30)]
        public string VoucherId { get; set; }
        [Required]
        public int CustomerId { get; set; }
        public Customer Customers { get; set; }
        [Required]
        public int ItemId { get; set; }
        public Item Items { get; set; }
        [Required]
        public int UnitId { get; set; }
        public Unit Units { get; set; }
        /// <summary>
        /// Qty and TotalSales are stored as float columns; TotalSales is kept as its own value and
        /// is not computed from the price here.
        /// </summary>
        [Required]
        [Column(TypeName = "float")]
        public float Qty { get; set; }
        [Required]
        [Column(TypeName = "float")]
        public float TotalSales { get; set; }
        [Required]
        [MaxLength(20)]
        public string SalesStatus { get; set; }
        [Required]
        public int PurchasesPriceId { get; set; }
        /// <summary>
        /// ForeignKey is needed because PurchasesPriceId does not match the navigation name;
        /// Restrict stops deletion of a price row an invoice still references.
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
        /// Declared without a navigation, so it is a plain column.
        /// </summary>
        [Required]
        public int ContainId { get; set; }
    }
}
