/*
 * Defines a customer with a required name of at most 300 characters; its two collections hold the
 * sale invoices and invoice edit history rows that point back through CustomerId.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class Customer
    {
        public int Id { get; set; }
        [Required]
        [MaxLength(300)]
        public string CustomerName { get; set; }
        [MaxLength(15)]
        public string Phone { get; set; }
        [MaxLength(1000)]
        public string Address { get; set; }
        /* Relationship Zone Starts */
        public IList<SaleInvoice> SaleInvoices { get; set; }
        public IList<SIVEditHis> SIVEditHiss { get; set; }
        /* Relationship Zone Ends */
    }
}
