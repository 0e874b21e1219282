/*
 * Registration request and response. The response's GetInfo condenses the reply into a
 * RegistrationCompletedInfo, taking the social path when socialLogin is present and the standard
 * path otherwise. RetrieveSocial maps the provider string to SocialType, and SocialRegistered and
 * RegistrationCompletedInfo are the helper shapes these steps use.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration
{
    public class RegistrationDoRegistration
    {
        public RegistrationDoRegistration() { }

        public class Request
        {
            [JsonProperty(PropertyName = "token")]
            public String Token { get; set; }

            [JsonProperty(PropertyName = "tokenOtp")]
            public String TokenOTP { get; set; }

            [JsonProperty(PropertyName = "email")]
            public String Email { get; set; }

            [JsonProperty(PropertyName = "password")]
            public String Password { get; set; }

            [JsonProperty(PropertyName = "signature")]
            public String Signature { get; set; }

            public Request(string token, string tokenOTP, string email, string password, string signature)
            {
                Token = token;
                TokenOTP = tokenOTP;
                Email = email;
                Password = password;
                Signature = signature;
            }

            /// <summary>
            /// Four-argument overload for calls without a password; it stores an empty string, so
            /// Password is never null after construction.
            /// </summary>
            public Request(string token, string tokenOTP, string email, string signature)
            {
                Token = token;
                TokenOTP = tokenOTP;
                Email = email;
                Signature = signature;
                Password = "";
            }
        } 

        public class Response: EmptyResponse
        {
            [JsonProperty("emailLogin")]
            public String EmailLogin { get; set; }

            [JsonProperty("listaNumeriLogin")]
            public List<string> ListaNumeriLogin { get; set; }

            /// <summary>
            /// Null when the reply has no socialLogin object; GetInfo branches on that.
            /// </summary>
            [JsonProperty("socialLogin")]
            public SocialRegistered SocialRegisterd { get; set; }

            [JsonProperty("tokenAutologin")]
            public string TokenAutologin { get; set; }

            /// <summary>
            /// Builds a new info object on each call: type is always set, while social and
            /// socialUsername are filled only when SocialRegisterd is non-null.
            /// </summary>
            public RegistrationCompletedInfo GetInfo()
            {
                RegistrationCompletedInfo info = new RegistrationCompletedInfo();
                if (SocialRegisterd != null)
                {
                    // Entered registered with social
                    info.type = RegistrationCompletedInfoType.SocialInfo;
                    info.social = RetrieveSocial();
                    info.socialUsername = SocialRegisterd.SocialName;
                }
                else
                {
                    // Entered registering standard account
                    info.type = RegistrationCompletedInfoType.StandardInfo;
                }
                return info;
            }

            private SocialType RetrieveSocial()
            {
                // Matching is case-insensitive via ToLower, so Google and GOOGLE both give
                // SocialType.Google, while an unrecognised name such as LinkedIn gives Undefined;
                // SocialType must be non-null here.
                switch(SocialRegisterd.SocialType.ToLower())
                {
                    case "facebook":
                        return SocialType.Facebook;
                    case "google":
                        return SocialType.Google;
                    case "twitter":
                        return SocialType.Twitter;
                    default:
                        return SocialType.Undefined;
                }
            }

        }
        /// <summary>
        /// Nested provider details read from socialLogin: the display name, and the provider string
        /// that RetrieveSocial maps.
        /// </summary>
        public class SocialRegistered
        {
            [JsonProperty("socialName")]
            public String SocialName { get; set; }

            [JsonProperty("socialType")]
            public String SocialType { get; set; }
        }

        /// <summary>
        /// Plain result holder with public fields and no JSON mapping attributes; GetInfo fills it.
        /// </summary>
        public class RegistrationCompletedInfo
        {
            public RegistrationCompletedInfoType type;
            public SocialType social;
            public String email;
            public List<String> phoneNumbers;
            public String socialUsername;
        }

    }
}
