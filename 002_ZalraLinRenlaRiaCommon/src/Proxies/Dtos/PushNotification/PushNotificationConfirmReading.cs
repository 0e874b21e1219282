namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.PushNotification
{
    /// <summary>
    /// Request and response shapes for the call that marks a push notification as read.
    /// </summary>
    public static class PushNotificationConfirmReading
    {

        public class Request
        {
            /// <summary>
            /// These wire keys are fixed by the service. The C# property names can be renamed, but
            /// "token" and "idMessage" cannot.
            /// </summary>
            [Newtonsoft.Json.JsonProperty(PropertyName = "token")]
            public string Token { get; set; }

            [Newtonsoft.Json.JsonProperty(PropertyName = "idMessage")]
            public string IdMessage { get; set; }


            /// <summary>
            /// Serve per aggiornare il database al fine di notificare se l'utente ha letto o meno la push notification, affinché possa essere contemporaneamente aperta su diversi dispositivi.
            /// </summary>
            /// <param name="token">token fornito da RETRIEVE WELCOME PUSH NOTIFICATION oppure dalla notifica ricevuta</param>
            /// <param name="idMessage">id notifica ricevuta tramite RETRIEVE WELCOME PUSH NOTIFICATION oppure dalla notifica ricevuta.
            /// L'app avrà ricevuto la notifica ed avrà anche il relativo Id univoco da comunicare al servizio</param>
            /// <returns></returns>
            public static Request Create(string token, string idMessage)
            {

                // Both values are stored as given. Neither is checked for null or empty here.
                return new Request()
                {
                    Token = token,
                    IdMessage = idMessage
                };
            }

        }

        public class Response : EmptyResponse
        {

        }

    }
}
