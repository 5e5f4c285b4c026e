/*
 * Records a credit against a voucher for one customer, holding the credited and paid amounts; no
 * navigation property is declared for CustomerId.
 */
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class Credit
    {
        public int Id { get; set; }
        [Required]
        public string VoucherId { get; set; }
        [Required]
        public int CustomerId { get; set; }
        [Required]
        public float CreditAmt { get; set; }
        [Required]
        public float PaidAmt { get; set; }
    }
}
