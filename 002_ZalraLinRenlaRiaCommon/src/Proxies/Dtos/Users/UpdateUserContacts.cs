/*
 * Sends the user's contacts as a list and expects a response with no fields of its own.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class UpdateUserContacts
    {
        public class Request
        {
            [JsonProperty("contacts")]
            public IEnumerable<UserContactDto> Contacts { get; set; }

            public static Request Create(IEnumerable<UserContactDto> contacts) => new Request
            {
                Contacts = contacts
            };

            /// <summary>
            /// Wraps the single contact in a one-element list so the body is always an array;
            /// passing a null contact gives a list that holds null.
            /// </summary>
            public static Request Create(UserContactDto contact) => Create(new List<UserContactDto>
            {
                contact
            });
        }

        public class Response : EmptyResponse
        {
        }
    }
}
