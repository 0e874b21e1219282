/*
 * The request sends a phone number, a verification code, uidVerifyCode and a signature. The
 * response returns uidVerifyCode and uidResetPsw, the keys the reset-password requests send, plus
 * a registrationStandard flag and any social login names.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials
{
    public class RetrieveCredentialsSendOTP
    {
        public class Request
        {
            [JsonProperty(PropertyName = "phoneNumber")]
            public String PhoneNumber { get; set; }

            [JsonProperty(PropertyName = "verifyCode")]
            public String VerifyCode { get; set; }

            [JsonProperty(PropertyName = "uidVerifyCode")]
            public String UIDVerifyCode { get; set; }

            [JsonProperty(PropertyName = "signature")]
            public String Signature { get; set; }

            /// <summary>
            /// The uidVerifyCode argument comes third; swapping it with verifyCode still compiles
            /// but sends each value under the other's key.
            /// </summary>
            public Request(string phoneNumber, string verifyCode, string uidVerifyCode, string signature)
            {
                UIDVerifyCode = uidVerifyCode;
                PhoneNumber = phoneNumber;
                VerifyCode = verifyCode;
                Signature = signature;
            }
        }

        public class Response: EmptyResponse
        {
            [JsonProperty(PropertyName = "uidVerifyCode")]
            public String UIDVerifyCode { get; set; }

            [JsonProperty(PropertyName = "uidResetPsw")]
            public String UIDResetPassword { get; set; }

            /// <summary>
            /// False when the key is absent.
            /// </summary>
            [JsonProperty(PropertyName = "registrationStandard")]
            public bool RegistrationStandard { get; set; }

            /// <summary>
            /// Holds the nested LoginSocial object, or null when loginSocial is absent.
            /// </summary>
            [JsonProperty(PropertyName = "loginSocial")]
            public LoginSocial LoginSocialUsername { get; set; }

            /// <summary>
            /// A separate type from SocialSendOtpNoRegistration.Response.LoginSocial despite
            /// identical keys, so instances do not convert between them.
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
