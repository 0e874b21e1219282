using ZalraLin.RenlaRia.Common.Proxies.Dtos.Login;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration
{
    public class DoRegistrationAutologin
    {
        /// Request class of /registration/doRegistrationAutologin
        public class Request
        {

            /// Initialize the class with the request parameters
            /// <param name="token">token /registration/doRegistrationAutologin</param>
            /// <param name="tokenOtp">Otp token sent from the registration-completed endpoint</param>
            /// <param name="tokenAutologin">Autologin token</param>
            /// <param name="signature">signature</param>
            public Request(string token, string tokenOtp,
                            string tokenAutologin,  string signature)
            {
                // There is no parameterless constructor, so every field must be supplied at
                // creation. All four are stored unchecked.
                Token = token;
                TokenOtp = tokenOtp;
                TokenAutologin = tokenAutologin;
                Signature = signature;
            }


            /// token /registration/doRegistrationAutologin
            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }

            [JsonProperty(PropertyName = "tokenOtp")]
            public string TokenOtp { get; set; }

            /// <summary>
            /// The autologin token is sent under "tokenAutologin", the same key
            /// RegistrationDoRegistration.Response reads it from.
            /// </summary>
            [JsonProperty(PropertyName = "tokenAutologin")]
            public string TokenAutologin { get; set; }

            /// <summary>
            /// The signature is sent as given, and this type does not compute it.
            /// </summary>
            [JsonProperty(PropertyName = "signature")]
            public string Signature { get; set; }

        }

        /// Response class of /registration/doRegistrationAutologin
        public class Response : UserLogin.Response
        {

        }

    }



}
