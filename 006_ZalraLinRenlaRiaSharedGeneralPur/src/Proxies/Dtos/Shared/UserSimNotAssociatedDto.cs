/*
 * Holds only the phone number of a SIM, read from the key phone.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class UserSimNotAssociatedDto
    {
        [JsonProperty("phone")]
        public string PhoneNumber
        {
            get;
            set;
        }
    }
}
