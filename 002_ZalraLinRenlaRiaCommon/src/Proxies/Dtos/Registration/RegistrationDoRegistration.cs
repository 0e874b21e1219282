/*
 * Sends the final registration data and turns the reply into a RegistrationCompletedInfo. The
 * request takes a token, an OTP token, an email, a signature and, through one constructor, a
 * password. The response reads the login email, the login numbers, an optional socialLogin object
 * and an autologin token. GetInfo checks whether socialLogin was present: if so, it maps the
 * social type text to SocialTypeEnum through RetrieveSocial and copies the social name; otherwise
 * it marks the result as standard.
 */
using ZalraLin.RenlaRia.Common.Enumerators;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration
{
    public class RegistrationDoRegistration
    {

    
        
        public class Request
        {


            /// Initialize the class with the request parameters
            /// <param name="token">registration token</param>
            /// <param name="tokenOTP">Otp token sent from the registration-completed endpoint</param>
            /// <param name="email">Email</param>
            /// <param name="password">Password</param>
            /// <param name="signature">signature</param>
            public Request(string token, string tokenOTP,
                            string email, string password,
                             string signature)
            {
                Token = token;
                TokenOTP = tokenOTP;
                Email = email;
                Password = password;
                Signature = signature;
            }


            /// <summary>
            /// Sets Password to an empty string rather than leaving it null, so the password key is
            /// written as "" when no password is given.
            /// </summary>
            public Request(string token, string tokenOTP,
                            string email, string signature)
            {
                Token = token;
                TokenOTP = tokenOTP;
                Email = email;
                Signature = signature;
                Password = "";
            }



            /// registration token
            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }


            [JsonProperty(PropertyName = "tokenOtp")]
            public string TokenOTP { get; set; }


            [JsonProperty(PropertyName = "email")]
            public string Email { get; set; }


            [JsonProperty(PropertyName = "password")]
            public string Password { get; set; }


            [JsonProperty(PropertyName = "signature")]
            public string Signature { get; set; }



        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {

            [JsonProperty("emailLogin")]
            public string EmailLogin { get; set; }

            [JsonProperty("listaNumeriLogin")]
            public List<string> ListaNumeriLogin { get; set; }

            /// <summary>
            /// Null when the reply has no socialLogin object, which is the test GetInfo uses to
            /// choose between social and standard info.
            /// </summary>
            [JsonProperty("socialLogin")]
            public SocialRegistered SocialRegisterd { get; set; }

            [JsonProperty("tokenAutologin")]
            public string TokenAutologin { get; set; }


     


            /// <summary>
            /// Fills only type and, for social logins, social and socialUsername; email and
            /// phoneNumbers are not set here.
            /// </summary>
            public RegistrationCompletedInfo GetInfo()
            {
                var registrationCompletedInfo = new RegistrationCompletedInfo();

                if (this.SocialRegisterd != null)
                {
                    registrationCompletedInfo.type = RegistrationCompletedInfoTypeEnum.SocialInfo;
                    registrationCompletedInfo.social = this.RetrieveSocial();
                    registrationCompletedInfo.socialUsername = SocialRegisterd.SocialName;
                }
                else
                {
                    registrationCompletedInfo.type = RegistrationCompletedInfoTypeEnum.StandardInfo;
                }

                return registrationCompletedInfo;
            }

            private SocialTypeEnum RetrieveSocial()
            {
                // Lower-cases before matching, so "Google" and "GOOGLE" both give Google, and
                // other text such as "linkedin" gives Undefined; a null SocialType throws here
                // because GetInfo null-checks only SocialRegisterd.
                switch (this.SocialRegisterd.SocialType.ToLower())
                {
                    case "facebook":
                        return SocialTypeEnum.Facebook;
                    case "google":
                        return SocialTypeEnum.Google;
                    case "twitter":
                        return SocialTypeEnum.Twitter;
                    case "apple":
                        return SocialTypeEnum.Apple;
                    default:
                        return SocialTypeEnum.Undefined;
                }
            }
        }

        public class SocialRegistered
        {
            [JsonProperty("socialName")]
            public string SocialName { get; set; }

            [JsonProperty("socialType")]
            public string SocialType { get; set; }
        }


        /// <summary>
        /// Uses public fields, not properties, and carries no JSON attributes.
        /// </summary>
        public class RegistrationCompletedInfo
        {
            /// <summary>
            /// Set to SocialInfo or StandardInfo by GetInfo; social and socialUsername are filled
            /// only in the SocialInfo case.
            /// </summary>
            public RegistrationCompletedInfoTypeEnum type;

            public SocialTypeEnum social;

            public string email;

            public List<string> phoneNumbers;

            public string socialUsername;
        }


    }

}
