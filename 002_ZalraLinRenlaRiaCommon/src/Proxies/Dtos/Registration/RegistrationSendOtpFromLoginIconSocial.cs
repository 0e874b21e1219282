using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration
{
    public class RegistrationSendOtpFromLoginIconSocial
    {
        public class Request
        {
            [JsonProperty(PropertyName = "phoneNumber")]
            public string PhoneNumber { get; set; }

            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }


            /// Initialize the class with the request parameters
            /// <param name="phoneNumber">phone number entered by the user</param>
            /// <param name="token">token sent by the login-completed endpoint</param>
            public Request(string phoneNumber, string token)
            {
                // Both values are stored as given. The phone number is not stripped of spaces
                // here.
                Token = token;
                PhoneNumber = phoneNumber;
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {

            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }

            /// <summary>
            /// A plain bool, so a missing "goToLogin" key reads as false.
            /// </summary>
            [JsonProperty(PropertyName = "goToLogin")]
            public bool GoToLogin { get; set; }

        }

    }

}
