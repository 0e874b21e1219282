/*
 * Request body for add-on activation. Create sets the PhoneNumber inherited from BaseRequest and
 * the add-on id, which Newtonsoft writes as "addOnId".
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions {
    public static class AddOnActivation
    {
        public class Request : BaseRequest
        {
            [JsonProperty(PropertyName = "addOnId")]
            public string AddOnId { get; set; }

            public static Request Create(string phoneNumber, string addOnId)
            {
                return new Request
                {
                    AddOnId = addOnId,
                    PhoneNumber = phoneNumber,
                };
            }
        }
    }
}
