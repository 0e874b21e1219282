/*
 * Holds just the phone number of a SIM, read from the JSON key phone.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared
{
    public class UserSimNotAssociatedDto
    {
        [JsonProperty("phone")]
        public string PhoneNumber { get; set; }
    }
}
