/*
 * Join row pairing one item with one unit; its key and both relationships are set up in
 * DatabaseContext.OnModelCreating.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class ItemUnit
    {
        [Required]
        public int ItemId { get; set; }

        public virtual Item Items { get; set; }

        [Required]
        public int UnitId { get; set; }
        public virtual Unit Units { get; set; }
    }
}
