/*
 * Defines a unit of measure with a required name of at most 200 characters.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class Unit
    {
        public int Id { get; set; }
        [Required]
        [MaxLength(200)]
        public string UnitName { get; set; }
        /* Relationship Zone Starts */
        public List<ItemUnit> ItemUnits { get; set; }
        public IList<SalePrice> SalePrices { get; set; }
        public IList<PurchasePrice> PurchasePrices { get; set; }
        public IList<SaleInvoice> SaleInvoices { get; set; }
        public IList<SIVEditHis> SIVEditHiss { get; set; }
        /* Relationship Zone Ends */
    }
}
