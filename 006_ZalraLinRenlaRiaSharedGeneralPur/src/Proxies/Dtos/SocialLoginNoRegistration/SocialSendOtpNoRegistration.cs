/*
 * The request sends a phone number, a token and OTP text; the response says whether to go to login
 * and lists any social login names.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration
{
    public class SocialSendOtpNoRegistration
    {
        public class Request
        {
            [JsonProperty(PropertyName = "phoneNumber")]
            public String PhoneNumber { get; set; }

            [JsonProperty(PropertyName = "token")]
            public String Token { get; set; }

            [JsonProperty(PropertyName = "otpText")]
            public String OtpText { get; set; }

            /// <summary>
            /// All three values are stored without validation.
            /// </summary>
            public Request(string phoneNumber, string token, string otpText)
            {
                PhoneNumber = phoneNumber;
                Token = token;
                OtpText = otpText;
            }
        }

        public class Response: EmptyResponse
        {
            /// <summary>
            /// False when goToLogin is absent from the reply.
            /// </summary>
            [JsonProperty(PropertyName = "goToLogin")]
            public bool GoToLogin { get; set; }

            [JsonProperty(PropertyName = "loginSocial")]
            public LoginSocial LoginSocialUsername { get; set; }

            /// <summary>
            /// Same three keys as RetrieveCredentialsSendOTP.Response.LoginSocial but a distinct
            /// type; each string is null when its key is missing.
            /// </summary>
            public class LoginSocial
            {
                [JsonProperty("googleLogin")]
                public String GoogleLogin { get; set; }

                [JsonProperty("facebookLogin")]
                public String FacebookLogin { get; set; }

                [JsonProperty("twitterLogin")]
                public String TwitterLogin { get; set; }
            }

        }
    }
}
