/*
 * Reads the current user's profile in one response: avatar, registry entries, preferences,
 * residential address, contacts and login alert settings. No request type is declared, and each
 * collection stays null when its key is absent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class GetUsersMe
    {
        public class Response : EmptyResponse
        {
            [JsonProperty(PropertyName = "avatar")]
            public ImageInfo Avatar { get; set; }

            [JsonProperty(PropertyName = "registry")]
            public IEnumerable<UserRegistryDto> Registry { get; set; }

            [JsonProperty(PropertyName = "preferences")]
            public IEnumerable<UserPreferenceDto> Preferences { get; set; }

            [JsonProperty(PropertyName = "residentialAddress")]
            public UserAddressDto ResidentialAddress { get; set; }

            [JsonProperty(PropertyName = "contacts")]
            public IEnumerable<UserContactDto> Contacts { get; set; }

            [JsonProperty(PropertyName = "alertsLogin")]
            public UserAlertDto Alerts { get; set; }
        }
    }
}
