/*
 * A saved phone number with a nickname; the number comes from the "numero" key.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class RegisteredNumber
    {
        [JsonProperty(PropertyName = "numero")]
        public string PhoneNumber { get; set; }

        [JsonProperty(PropertyName = "nickname")]
        public string NickName { get; set; }
    }
}
