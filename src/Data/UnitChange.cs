/*
 * Change record for a unit, storing created, old and new names plus a status, each at most 50
 * characters and empty rather than null by default.
 */
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class UnitChange
    {
        public int Id { get; set; }
        public int UnitId { get; set; }
        [MaxLength(50)]
        public string CreatedUnitName { get; set; } = "";
        [MaxLength(50)]
        public string OldUnitName { get; set; } = "";
        [MaxLength(50)]
        public string NewUnitName { get; set; } = "";
        [MaxLength(50)]
        public string EditStatus { get; set; } = "";
    }
}
