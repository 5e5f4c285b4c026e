/*
 * Holds the sale price of one item in one unit as of Date; sale invoices and edit history
 * reference it through SalesPriceId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class SalePrice
    {
        public int Id { get; set; }
        [Required]
        public DateTime Date { get; set; }
        /// <summary>
        /// The 0 to 1000000000 range applies only during annotation validation; the database column
        /// type is fixed to float.
        /// </summary>
        [Range(0, 1000000000)]
        [Required]
        [Column(TypeName = "float")]
        public float SalePriceAmount { get; set; }
        [Required]
        public int ItemId { get; set; }
        public Item Items { get; set; }
        [Required]
        public int UnitId { get; set; }
        public Unit Units { get; set; }
        /* Relationship Zone Starts */
        public IList<SaleInvoice> SaleInvoices { get; set; }
        public IList<SIVEditHis> SIVEditHiss { get; set; }
        /* Relationship Zone Ends */
    }
}
