/*
 * Shapes for a user's phone lines. RegisteredNumber pairs a number with a nickname. UserSimDto
 * adds a default flag, activation and expiration dates, a PUK, a tariff plan and alert settings.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class RegisteredNumber
    {
        [JsonProperty(PropertyName = "numero")]
        public string PhoneNumber { get; set; }

        [JsonProperty(PropertyName = "nickname")]
        public string NickName { get; set; }
    }

    public class UserSimDto
    {
        [JsonProperty("phone")]
        public string PhoneNumber { get; set; }

        [JsonProperty("nickName")]
        public string Nickname { get; set; }

        [JsonProperty("simDefault")]
        public bool IsDefault { get; set; }

        /// <summary>
        /// Both dates stay strings, so deserialization does no date parsing or format check.
        /// </summary>
        [JsonProperty("activationDate")]
        public string ActivationDate { get; set; }

        [JsonProperty("expirationDate")]
        public string ExpirationDate { get; set; }

        [JsonProperty("puk1")]
        public string Puk { get; set; }

        [JsonProperty("tariffPlan")]
        public TariffPlanDto TariffPlan { get; set; }

        [JsonProperty("alertsAltreOperazioni")]
        public UserAlertDto OtherOperationAlert { get; set; }
    }
}
