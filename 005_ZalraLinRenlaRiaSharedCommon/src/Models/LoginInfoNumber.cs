/*
 * SQLite row for one phone number tied to a login, built from the registered-numbers list of a
 * login response.
 */
using SQLite.Net.Attributes;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table(nameof(LoginInfoNumber))]
    public class LoginInfoNumber : ISqliteObj
    {
        [AutoIncrement, Column(nameof(Id)), PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// Neither Create sets this field, so it stays 0 unless the caller assigns it.
        /// </summary>
        [Column(nameof(LoginInfoId))]
        public int LoginInfoId { get; set; }
        [Column(nameof(Status))]
        public PhoneNumberStatus Status { get; set; }
        [Column(nameof(Value))]
        public string Value { get; set; }
        [Column(nameof(NickName))]
        public string NickName { get; set; }

        /// <summary>
        /// A null input gives an empty list, never null. Every number is marked Registered. For
        /// example, two registered numbers give two rows with Status Registered and their own
        /// nicknames, in input order.
        /// </summary>
        public static IEnumerable<LoginInfoNumber> Create(IEnumerable<RegisteredNumber> registeredNumbers)
        {
            var returnedValue = new List<LoginInfoNumber>();

            if (registeredNumbers != null)
                foreach (RegisteredNumber registeredNumber in registeredNumbers)
                    returnedValue.Add(Create(registeredNumber.PhoneNumber, PhoneNumberStatus.Registered, registeredNumber.NickName));

            return returnedValue;
        }

        /// <summary>
        /// Id and LoginInfoId are left at 0.
        /// </summary>
        public static LoginInfoNumber Create(string value, PhoneNumberStatus status, string nickName)
        {
            return new LoginInfoNumber
            {
                Status = status,
                Value = value,
                NickName = nickName
            };
        }
    }
}
