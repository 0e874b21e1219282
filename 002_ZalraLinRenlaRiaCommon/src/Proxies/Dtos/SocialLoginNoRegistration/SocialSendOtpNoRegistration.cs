/*
 * Request and response pair for submitting an OTP during social login without registration.
 * Request is built from phone number, token and OTP text. Response adds to EmptyResponse a
 * goToLogin flag and a nested object holding the Google, Facebook and Twitter login names.
 */
using Newtonsoft.Json;


namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration {
    public class SocialSendOtpNoRegistration {
        public SocialSendOtpNoRegistration() { }

        public class Request {
            [JsonProperty(PropertyName = "phoneNumber")]
            public string PhoneNumber { get; set; }

            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }

            [JsonProperty(PropertyName = "otpText")]
            public string OtpText { get; set; }

            /// <summary>
            /// The only constructor takes all three values, so every Request instance is created
            /// with them set.
            /// </summary>
            public Request(string phoneNumber, string token, string otpText) {
                PhoneNumber = phoneNumber;
                Token = token;
                OtpText = otpText;
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse {
            [JsonProperty(PropertyName = "goToLogin")]
            public bool GoToLogin { get; set; }

            [JsonProperty(PropertyName = "loginSocial")]
            public LoginSocial LoginSocialUsername { get; set; }

            /// <summary>
            /// Each provider key maps to a string that stays null when the key is absent.
            /// </summary>
            public class LoginSocial {
                [JsonProperty("googleLogin")]
                public string GoogleLogin { get; set; }

                [JsonProperty("facebookLogin")]
                public string FacebookLogin { get; set; }

                [JsonProperty("twitterLogin")]
                public string TwitterLogin { get; set; }
            }
        }
    }
}
