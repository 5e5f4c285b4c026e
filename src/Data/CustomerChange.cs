/*
 * Holds one change record for a customer, with the names and edit status each capped at 50
 * characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class CustomerChange
    {
        public int Id { get; set; }
        public int CustomerId { get; set; }
        /// <summary>
        /// Each string defaults to empty, so a field left unset is saved as an empty string rather
        /// than null.
        /// </summary>
        [MaxLength(50)]
        public string CreatedCustomerName { get; set; } = "";
        [MaxLength(50)]
        public string OldCustomerName { get; set; } = "";
        [MaxLength(50)]
        public string NewCustomerName { get; set; } = "";
        [MaxLength(50)]
        public string EditStatus { get; set; } = "";
    }
}
