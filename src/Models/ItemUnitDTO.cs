/*
 * Shapes for links between an item and a unit. A link has no Id of its own here and is named by
 * its ItemId and UnitId pair. ItemDTO and UnitDTO carry the names returned when a link is read
 * with its item and unit.
 */
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Models
{
    public class CreateItemUnitDTO
    {
        [Required]
        public int ItemId { get; set; }
        [Required]
        public int UnitId { get; set; }
    }

    public class UpdateItemUnitDTO : CreateItemUnitDTO
    {
    }

    /// <summary>
    /// Items and Units are filled only where the route includes them.
    /// </summary>
    public class ItemUnitDTO : CreateItemUnitDTO
    {
        public ItemDTO Items { get; set; }
        public UnitDTO Units { get; set; }
    }

    /// <summary>
    /// Holds just the id and name an ItemUnitDTO shows for its item.
    /// </summary>
    public class ItemDTO
    {
        public int Id { get; set; }
        public string ItemName { get; set; }
    }

    public class UnitDTO
    {
        public int Id { get; set; }
        public string UnitName { get; set; }
    }
}
