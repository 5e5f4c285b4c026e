/*
 * Change record for an item: each name and the status are capped at 50 characters and default to
 * an empty string instead of null.
 */
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class ItemChange
    {
        public int Id { get; set; }
        public int ItemId { get; set; }
        [MaxLength(50)]
        public string CreatedItemName { get; set; } = "";
        [MaxLength(50)]
        public string OldItemName { get; set; } = "";
        [MaxLength(50)]
        public string NewItemName { get; set; } = "";
        [MaxLength(50)]
        public string EditStatus { get; set; } = "";
    }
}
