/*
 * Request and response shapes for stock quantity rows. Create and update carry the same date,
 * item, unit and quantity, and the read shape adds the row Id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Models
{
    public class CreateContainDTO
    {
        [Required]
        public DateTime Date { get; set; }
        [Required]
        public int ItemId { get; set; }
        [Required]
        public int UnitId { get; set; }
        [Required]
        public float ContainQty { get; set; }
    }

    public class UpdateContainDTO : CreateContainDTO
    {
    }

    public class ContainDTO : CreateContainDTO
    {
        public int Id { get; set; }
    }
}
