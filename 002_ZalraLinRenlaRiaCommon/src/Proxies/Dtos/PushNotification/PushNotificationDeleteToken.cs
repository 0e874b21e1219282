using ZalraLin.RenlaRia.Common.Utils.Attributes;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.PushNotification
{
    /// <summary>
    /// Request and response shapes for removing a device token.
    /// </summary>
    public static class PushNotificationDeleteToken
    {
        public class Request
        {
            /// <summary>
            /// Il servizio elimina il device token dalla tabella del database dedicata alle push notification, così che l’utente che avesse effettuato il logout non possa più ricevere messaggi sul dispositivo dove è stato fatto il login
            /// </summary>
            [ZalraLin.RenlaRia.Common.Utils.Attributes.QueryStringParameter("token")]
            public string Token { get; set; }


            /// <summary>
            /// Il servizio elimina il device token dalla tabella del database dedicata alle push notification, così che l’utente che avesse effettuato il logout non possa più ricevere messaggi sul dispositivo dove è stato fatto il login
            /// </summary>
            public static Request Create(string token)
            {

                // The token is stored as given. A null token is not rejected here.
                return new Request()
                {
                    Token = token
                };
            }

        }

        public class Response : EmptyResponse
        {
        }
    }
}
