/*
 * Persists a login session as a SQLite row through SQLite.Net attributes and builds it from a
 * login response DTO. Phone numbers are not a column (Ignore). Create fills their backing field
 * directly. If that field is still null when read, the getter loads the numbers once from
 * LoginInfoNumberLogic and caches them. RegistrationRequired is only read when the DTO is the
 * social-login response subtype.
 */
using SQLite.Net.Attributes;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login.UserLogin;
using System.Collections.Generic;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table(nameof(LoginInfo))]
    public class LoginInfo : ISqliteObj
    {
        private IEnumerable<LoginInfoNumber> phoneNumbers;

        [PrimaryKey, Column(nameof(Id)), AutoIncrement]
        public int Id { get; set; }
        [Column(nameof(Token))]
        public string Token { get; set; }
        [Column(nameof(ExpiresIn))]
        public int ExpiresIn { get; set; }
        /// <summary>
        /// The column name differs from the property name, so renaming the property leaves the
        /// stored column as it is.
        /// </summary>
        [Column("HasNotificationToken")]
        public bool HasNtfToken { get; set; }
        [Column("changePasswordRequired")]
        public bool ChangePasswordRequired { get; set; }
        [Column(nameof(IsImpersonated))]
        public bool IsImpersonated { get; set; }
        [Column(nameof(TokenWidget))]
        public string TokenWidget { get; set; }
        [Column("goToRegistrazioneSocial")]
        public bool RegistrationRequired { get; set; }
        [Column("uuid")]
        public string Uuid { get; set; }
        [Ignore]
        public IEnumerable<LoginInfoNumber> PhoneNumbers
        {
            get
            {
                // Loads on first read only. Instances from Create never reach this, because
                // LoginInfoNumber.Create returns an empty list, not null, even for null input.
                if (phoneNumbers == null)
                    phoneNumbers = LoginInfoNumberLogic.Instance.Get();

                return phoneNumbers;
            }
            set => phoneNumbers = value;
        }

        public static LoginInfo Create(Response dto)
        {
            return new LoginInfo
            {
                ExpiresIn = dto.ExpiresIn,
                phoneNumbers = LoginInfoNumber.Create(dto.RegisteredNumbers),
                Token = dto.TokenAuthentication,
                ChangePasswordRequired = dto.ChangePasswordRequired,
                IsImpersonated = dto.IsImpersonated,
                TokenWidget = dto.TokenWidget,
                Uuid = dto.Uuid,
                RegistrationRequired = dto is ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login.SocialLogin.Response ? ((ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login.SocialLogin.Response)dto).RegistrationRequired : false
            };
        }
    }
}
