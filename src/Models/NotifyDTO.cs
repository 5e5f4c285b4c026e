/*
 * Notification shapes: an update carries only the message text, and a read adds the Id.
 */
namespace Shopfy_for_U_Lorvedex_Web_API.Models
{
    public class UpdateNotifyDTO
    {
        public string Message { get; set; }
    }

    public class NotifyDTO : UpdateNotifyDTO
    {
        public int Id { get; set; }
    }
}
