/*
 * Fetches SIMs not yet linked to the user together with descriptive text. The list holds bare
 * phone numbers, and DescriptionWS carries a text, a link and the link's label.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{

    public static class GetUserSimNotAssociated
    {
        public class Request
        {
        }

        public class Response : EmptyResponse
        {
            [JsonProperty("list")]
            public IEnumerable<UserSimNotAssociatedDto> List;

            [JsonProperty("description")]
            public DescriptionWS DescriptionWS;
        }

        
        /// <summary>
        /// Nested directly in the static class, so outside code refers to it as
        /// GetUserSimNotAssociated.DescriptionWS.
        /// </summary>
        public class DescriptionWS 
        {
            [JsonProperty("testoDescription")]
            public string TestoDescription;

            [JsonProperty("linkInfo")]
            public string LinkInfo;

            [JsonProperty("labelLink")]
            public string LabelLink;
        }
    }
}
