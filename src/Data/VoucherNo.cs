/*
 * Pairs a date string of up to 30 characters with an integer number.
 */
using System.ComponentModel.DataAnnotations;

namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class VoucherNo
    {
        public int Id { get; set; }
        [Required]
        [MaxLength(30)]
        public string Date { get; set; }
        public int Number { get; set; }
    }
}
