/*
 * Turns registered numbers into phone models. The list overload marks every number Registered and
 * keeps its nickname.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class LoginInfoNumber : BaseModel
    {
        public int LoginInfoId { get; set; }
        public PhoneNumberStatusEnum Status { get; set; }
        public string Value { get; set; }
        public string NickName { get; set; }

        public static IEnumerable<LoginInfoNumber> Create(IEnumerable<RegisteredNumber> registeredNumbers)
        {
            // A null input yields an empty list.
            var output = new List<LoginInfoNumber>();
            if (registeredNumbers != null)
                foreach (var number in registeredNumbers)
                    output.Add(Create(number.PhoneNumber, PhoneNumberStatusEnum.Registered, number.NickName));

            return output;
        }

        /// <summary>
        /// LoginInfoId and Key are not set, so they keep their defaults.
        /// </summary>
        public static LoginInfoNumber Create(string value, PhoneNumberStatusEnum status, string nickName) =>
            new LoginInfoNumber
            {
                Status = status,
                Value = value,
                NickName = nickName
            };
    }
}
