/*
 * Sends a set of UserContactDto entries under contacts; the response adds nothing to
 * EmptyResponse.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
{
    public static class UpdateUserContacts
    {
        public class Request
        {
            [JsonProperty("contacts")]
            public IEnumerable<UserContactDto> Contacts { get; set; }

            public static Request Create(IEnumerable<UserContactDto> contacts) => new Request { Contacts = contacts };

            /// <summary>
            /// Single-contact overload wraps the contact in a new one-item list and delegates; a
            /// null contact becomes a list holding null.
            /// </summary>
            public static Request Create(UserContactDto contact) => Create(new List<UserContactDto> { contact });
        }

        public class Response : EmptyResponse { }
    }
}
