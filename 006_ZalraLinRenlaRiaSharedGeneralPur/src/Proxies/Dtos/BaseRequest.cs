/*
 * Base request carrying the phone number, tagged as both a query-string parameter and a JSON
 * property under the same name, phoneNumber.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos
{
    public class BaseRequest
    {
        [QueryStringParameter("phoneNumber")]
        [JsonProperty(PropertyName = "phoneNumber")]
        public String PhoneNumber { get; set; }
    }
}
