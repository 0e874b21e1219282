/*
 * Describes the request that hands a device token and a preferred number to the service as
 * query-string values, and its response, which adds no fields to EmptyResponse.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.PushNotification
{
    public static class PushNotificationRegistrationToken
    {


        public class Request
        {
          

            /// <summary>
            /// Device Token del dispositivo
            /// </summary>

            [QueryStringParameter("token")]
            public string Token { get; set; }

            /// <summary>
            /// Numero utilizzato per preferenza in caso di login social
            /// </summary>
            [QueryStringParameter("preferedNumber")]
            public string PreferedNumber { get; set; }


            /// <summary>
            /// Copies both values unchanged; unlike several recharge requests, no spaces are
            /// stripped from the number, and a null argument is stored as null.
            /// </summary>
            public static Request Create(string token, string preferedNumber)
            {

                return new Request()
                {
                    Token = token,
                    PreferedNumber = preferedNumber
                };
            }


        }

        public class Response : EmptyResponse
        {
        }
    }
}
