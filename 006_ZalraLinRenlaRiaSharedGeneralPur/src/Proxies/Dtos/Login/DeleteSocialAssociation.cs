/*
 * Describes removing a social account link: the request's Key is tagged as query-string parameter
 * "key", and the response adds nothing to EmptyResponse.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login
{
    public class DeleteSocialAssociation
    {
        public class Request
        {
            [QueryStringParameter("key")]
            public string Key { get; set; }

            public static Request Create(string key)
            {
                return new Request() { Key = key};
            }
        }

        public class Response : EmptyResponse
        {
          
        }
    }
}
