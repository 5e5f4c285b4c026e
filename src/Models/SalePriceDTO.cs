/*
 * Sale price shapes for an item in a given unit from a date. Create and update share fields, and
 * reads add the Id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Models
{
    public class CreateSalePriceDTO
    {
        [Required]
        public DateTime Date { get; set; }
        /// <summary>
        /// Amounts outside 0 to 1,000,000,000 fail model validation.
        /// </summary>
        [Range(0, 1000000000)]
        [Required]
        public float SalePriceAmount { get; set; }
        [Required]
        public int ItemId { get; set; }
        [Required]
        public int UnitId { get; set; }
    }

    public class UpdateSalePriceDTO : CreateSalePriceDTO
    {
    }

    public class SalePriceDTO : CreateSalePriceDTO
    {
        public int Id { get; set; }
    }
}
