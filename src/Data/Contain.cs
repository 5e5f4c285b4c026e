/*
 * Stores a dated quantity of one item measured in one unit. EF Core links it to Item and Unit
 * through ItemId and UnitId by its foreign key naming convention.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class Contain
    {
        public int Id { get; set; }
        [Required]
        public DateTime Date { get; set; }
        [Required]
        public int ItemId { get; set; }
        public Item Items { get; set; }
        [Required]
        public int UnitId { get; set; }
        public Unit Units { get; set; }
        [Required]
        public float ContainQty { get; set; }
    }
}
