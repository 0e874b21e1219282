/*
 * Deactivation request in which the promotion id and the deactivation mode both use
 * QueryStringParameter names, not JSON keys. Create passes the mode string through as given, so
 * any value, including null, reaches the request. No response type is declared.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions
{
    public static class PromotionDeactivation
    {
        public class Request : BaseRequest
        {
            [QueryStringParameter("promoId")]
            public string PromotionId { get; set; }

            [QueryStringParameter("deactivationMode")]
            public string DeactivationMode { get; set; }

            public static Request Create(string phoneNumber, string promoId, string deactivationMode)
            {
                return new Request
                {
                    PhoneNumber = phoneNumber,
                    PromotionId = promoId,
                    DeactivationMode = deactivationMode,
                };
            }
        }
    }
}
