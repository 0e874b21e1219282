/*
 * The request holds uidVerifyCode, uidResetPsw, signature and from, set through object
 * initializers. The response carries login-style result fields: a token, an expiry, the default
 * and registered numbers, and flags.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials
{
    public class LoginResetPassword
    {
        /// <summary>
        /// Public constructor on the outer holder, unlike the static holder classes elsewhere; the
        /// outer class has no members of its own.
        /// </summary>
        public LoginResetPassword() { }

        public class Request
        {
            [JsonProperty(PropertyName = "uidVerifyCode")]
            public String UIDVerifyCode { get; set; }

            [JsonProperty(PropertyName = "uidResetPsw")]
            public String UIDResetPsw { get; set; }

            [JsonProperty(PropertyName = "signature")]
            public String Signature { get; set; }

            [JsonProperty(PropertyName = "from")]
            public String From { get; set; }

            /// <summary>
            /// Parameterless, so every field is optional and stays null unless set in the
            /// initializer.
            /// </summary>
            public Request() { }     
        }

        public class Response : EmptyResponse
        {
            [JsonProperty("cf")]
            public String Cf { get; set; }

            /// <summary>
            /// The bool fields deserialize to false when their keys are absent.
            /// </summary>
            [JsonProperty("foundSelfCareUser")]
            public bool FoundSelfCareUser { get; set; }

            [JsonProperty("impersonificazione")]
            public bool Impersonificazione { get; set; }

            [JsonProperty("tokenAuthentication")]
            public string TokenAuthentication { get; set; }

            [JsonProperty("expiresIn")]
            public long ExpiresIn { get; set; }

            [JsonProperty("defaultNumber")]
            public String DefaultNumber { get; set; }

            /// <summary>
            /// Each entry pairs a numero with its nickname; the list is null when the key is
            /// absent.
            /// </summary>
            [JsonProperty("numeriRegistrati")]
            public List<RegisteredPhoneNumber> NumeriRegistrati { get; set; }

            [JsonProperty("changePasswordRequired")]
            public bool ChangePasswordRequired { get; set; }

            [JsonProperty("nttReturnMessage")]
            public String NttReturnMessage { get; set; }

            /// <summary>
            /// Nested inside Response, so it is referenced as
            /// LoginResetPassword.Response.RegisteredPhoneNumber.
            /// </summary>
            public class RegisteredPhoneNumber
            {
                [JsonProperty("numero")]
                public String Numero { get; set; }

                [JsonProperty("nickname")]
                public String Nickname { get; set; }
            }
        }

    }
}
