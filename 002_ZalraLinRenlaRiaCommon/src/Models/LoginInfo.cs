/*
 * Builds the session model from a login response. It copies the tokens, the expiry, the flags and
 * the registered phone numbers.
 */
using System.Collections.Generic;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Login.UserLogin;
using SocialLoginResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Login.SocialLogin.Response;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class LoginInfo : BaseModel
    {
        IEnumerable<LoginInfoNumber> phoneNumbers;

        public string Token { get; set; }
        public int ExpiresIn { get; set; }
        public bool HasNtfToken { get; set; }
        public bool ChangePasswordRequired { get; set; }
        public bool IsImpersonated { get; set; }
        public string TokenWidget { get; set; }
        public bool RegistrationRequired { get; set; }
        public string Uuid { get; set; }
        /// <summary>
        /// Passes straight through to the field, which Create fills directly.
        /// </summary>
        public IEnumerable<LoginInfoNumber> PhoneNumbers { get => phoneNumbers; set => phoneNumbers = value; }

        public bool IsLite { get; set; }
        public bool IsLiteLoginEnable { get; set; }

        /// <summary>
        /// dto has the static type UserLogin.Response. Casting it to object lets the pattern test
        /// whether it is really a social login response. Only then is RegistrationRequired copied;
        /// otherwise it is false.
        /// </summary>
        public static LoginInfo Create(Response dto) =>
            new LoginInfo
            {
                ExpiresIn = dto.ExpiresIn,
                phoneNumbers = LoginInfoNumber.Create(dto.RegisteredNumbers),
                Token = dto.TokenAuthentication,
                ChangePasswordRequired = dto.ChangePasswordRequired,
                IsImpersonated = dto.IsImpersonated,
                TokenWidget = dto.TokenWidget,
                Uuid = dto.Uuid,
                RegistrationRequired = (object)dto is SocialLoginResponse socialResponse ? socialResponse.RegistrationRequired : false,
                IsLite = dto.IsLite,
                IsLiteLoginEnable = dto.IsLiteLoginEnable
            };
    }
}
