/*
 * Maps contact DTOs to key, label and value entries.
 */
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class UserContact : BaseModel, IUserInfoData
    {
        public string Label { get ; set; }
        public string Value { get ; set ; }

        /// <summary>
        /// Lazy projection; a null contacts throws when this is called.
        /// </summary>
        public static IEnumerable<UserContact> Create(IEnumerable<UserContactDto> contacts) =>
            contacts.Select(el => Create(el.Key, el.Label, el.Value));

        public static UserContact Create(string key, string label, string value) =>
            new UserContact
            {
                Key = key,
                Label = label,
                Value = value
            };
    }
}
