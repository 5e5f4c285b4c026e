/*
 * Stores one notification message text under an identity key.
 */
namespace Shopfy_for_U_Lorvedex_Web_API.Data
{
    public class Notify
    {
        public int Id { get; set; }
        public string Message { get; set; }
    }
}
