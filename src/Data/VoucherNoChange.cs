/*
 * Records one voucher id of up to 50 characters under an identity key.
 */
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class VoucherNoChange
    {
        public int Id { get; set; }
        [MaxLength(50)]
        public string VoucherId { get; set; }
    }
}
