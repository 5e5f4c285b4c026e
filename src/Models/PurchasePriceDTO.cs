/*
 * Purchase price shapes for an item in a given unit from a date. Create and update share every
 * field, and reads add the Id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Models
{
    public class CreatePurchasePriceDTO
    {
        [Required]
        public DateTime Date { get; set; }
        /// <summary>
        /// Model validation rejects an amount below 0 or above 1,000,000,000.
        /// </summary>
        [Range(0, 1000000000)]
        [Required]
        public float PurchasePriceAmount { get; set; }
        [Required]
        public int ItemId { get; set; }
        [Required]
        public int UnitId { get; set; }
    }

    public class UpdatePurchasePriceDTO : CreatePurchasePriceDTO
    {
    }

    public class PurchasePriceDTO : CreatePurchasePriceDTO
    {
        public int Id { get; set; }
    }
}
