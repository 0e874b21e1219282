/*
 * Turns the user's contact DTOs into key, label and value rows of the UserContact SQLite table,
 * which are also exposed through IUserInfoData.
 */
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using SQLite.Net.Attributes;
using System.Collections.Generic;
using System.Linq;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("UserContact")]
    public class UserContact : ISqliteObj, IUserInfoData
    {
        #region Properties
        /// <summary>
        /// Key is the primary key here, not an auto-increment Id. A second contact with the same
        /// Key cannot be stored as a separate row.
        /// </summary>
        [Column("Key"), PrimaryKey]
        public string Key { get; set; }
        [Column("Label")]
        public string Label { get; set; }
        [Column("Value")]
        public string Value { get; set; }
        #endregion

        #region Static

        /// <summary>
        /// Create a new instance of this model from the given list of DTO
        /// </summary>
        /// <param name="contacts"></param>
        /// <returns></returns>
        public static IEnumerable<UserContact> Create(IEnumerable<UserContactDto> contacts)
        {
            // Built lazily by Select, so new instances are created on each enumeration; a null
            // list throws.
            return contacts.Select(el => Create(el.Key, el.Label, el.Value));
        }

        public static UserContact Create(string key, string label, string value)
        {
            return new UserContact
            {
                Key = key,
                Label = label,
                Value = value
            };
        }
        #endregion
    }
}
