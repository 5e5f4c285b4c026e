/*
 * Shapes for unit change records: a unit id, created, old and new unit names and an edit status,
 * each string up to 50 characters. Reads add the Id.
 */
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Models
{
    /// <summary>
    /// Unlike the other update DTOs nothing here is Required, so only string lengths are checked.
    /// </summary>
    public class UpdateUnitChangeDTO
    {
        public int UnitId { get; set; }
        [MaxLength(50)]
        public string CreatedUnitName { get; set; }
        [MaxLength(50)]
        public string OldUnitName { get; set; }
        [MaxLength(50)]
        public string NewUnitName { get; set; }
        [MaxLength(50)]
        public string EditStatus { get; set; }
    }

    public class UnitChangeDTO : UpdateUnitChangeDTO
    {
        public int Id { get; set; }
    }
}
