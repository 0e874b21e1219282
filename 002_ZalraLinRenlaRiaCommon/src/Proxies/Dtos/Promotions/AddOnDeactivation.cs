/*
 * Request for add-on deactivation, where both ids carry QueryStringParameter names instead of JSON
 * keys. Create takes promoId, then channelType, then phoneNumber, unlike AddOnActivation, which
 * takes the phone number first.
 */
using Newtonsoft.Json;

using ZalraLin.RenlaRia.Common.Utils.Attributes;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions
{
    public static class AddOnDeactivation
    {
        public class Request : BaseRequest
        {
            [QueryStringParameter("promoId")]
            public string PromotionId { get; set; }

            [QueryStringParameter("channelType")]
            public string ChannelType { get; set; }

            public static Request Create(string promoId, string channelType, string phoneNumber)
            {
                return new Request
                {
                    PromotionId = promoId,
                    ChannelType = channelType,
                    PhoneNumber = phoneNumber
                };
            }
        }
    }
}
