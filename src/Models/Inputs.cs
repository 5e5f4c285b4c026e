using System;

namespace Shopfy_for_U_Lorvedex_Web_API.Models
{
    public class DateRangeInput
    {
        public DateTime from_date { get; set; }
        public DateTime to_date { get; set; }
    }

    /// <summary>
    /// An empty voucher_id or status, or a zero item_id or customer_id, filters nothing.
    /// </summary>
    public class SaleInvoiceFilterInput : DateRangeInput
    {
        public string voucher_id { get; set; }
        public int item_id { get; set; }
        public int customer_id { get; set; }
        public string status { get; set; }
    }
}
