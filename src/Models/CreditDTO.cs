/*
 * Credit shapes for one customer's voucher, with the amount credited and the amount paid. The
 * tests show the API refuses a second credit for the same VoucherId. ViewCreditByVoucherIdDTO is
 * the lookup body.
 */
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Models
{
    public class CreateCreditDTO
    {
        [Required]
        public string VoucherId { get; set; }
        [Required]
        public int CustomerId { get; set; }
        [Required]
        public float CreditAmt { get; set; }
        [Required]
        public float PaidAmt { get; set; }
    }

    public class UpdateCreditDTO : CreateCreditDTO
    {
    }

    public class CreditDTO : CreateCreditDTO
    {
        public int Id { get; set; }
    }

    /// <summary>
    /// Body of the voucher lookup. Only VoucherId is read.
    /// </summary>
    public class ViewCreditByVoucherIdDTO
    {
        public string VoucherId { get; set; }
    }
}
