/*
 * Defines an item, named by a required string of at most 300 characters.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class Item
    {
        public int Id { get; set; }
        [Required]
        [MaxLength(300)]
        public string ItemName { get; set; }
        /* Relationship Zone Starts */
        public List<ItemUnit> ItemUnits { get; set; }
        public IList<SalePrice> SalePrices { get; set; }
        public IList<PurchasePrice> PurchasePrices { get; set; }
        public IList<SaleInvoice> SaleInvoices { get; set; }
        public IList<SIVEditHis> SIVEditHiss { get; set; }
        /* Relationship Zone Ends */
    }
}
