/*
 * JSON shape of an add-on already on a line: its id, its quantity with a display label, its cost,
 * its channel type and a disabled flag.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class ActiveAddOnDto
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        [JsonProperty(PropertyName = "quantity")]
        public int Quantity { get; set; }
        [JsonProperty(PropertyName = "quantityLabel")]
        public string QuantityLabel { get; set; }
        [JsonProperty(PropertyName = "cost")]
        public AmountInfoDto Cost { get; set; }

        [JsonProperty(PropertyName = "channelType")]
        public string ChannelType { get; set; }
        /// <summary>
        /// Read from the JSON key isDisabled even though the property is named HasBeenDisabled, so
        /// match payloads by the key.
        /// </summary>
        [JsonProperty(PropertyName = "isDisabled")]
        public bool HasBeenDisabled { get; set; }
    }
}
