/*
 * Sale invoice shapes: a voucher, customer, item and unit with quantity, total and status. Each
 * links by id to a purchase price, a sale price and a stock quantity row. Create carries all of
 * it, and reads add the Id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Models
{
    public class CreateSaleInvoiceDTO
    {
        [Required]
        public DateTime Date { get; set; }
        /// <summary>
        /// Values longer than 30 characters fail model validation.
        /// </summary>
        [Required]
        [MaxLength(30)]
        public string VoucherId { get; set; }
        [Required]
        public int CustomerId { get; set; }
        [Required]
        public int ItemId { get; set; }
        [Required]
        public int UnitId { get; set; }
        [Required]
        public float Qty { get; set; }
        [Required]
        public float TotalSales { get; set; }
        /// <summary>
        /// Capped at 20 characters.
        /// </summary>
        [Required]
        [MaxLength(20)]
        public string SalesStatus { get; set; }
        [Required]
        public int PurchasesPriceId { get; set; }
        [Required]
        public int SalesPriceId { get; set; }
        [Required]
        public int ContainId { get; set; }
    }

    public class SaleInvoiceDTO : CreateSaleInvoiceDTO
    {
        public int Id { get; set; }
    }

    /// <summary>
    /// Lookup body holding only the voucher to search for.
    /// </summary>
    public class ViewSaleInvoiceByVoucherIdDTO
    {
        public string VoucherId { get; set; }
    }
}
