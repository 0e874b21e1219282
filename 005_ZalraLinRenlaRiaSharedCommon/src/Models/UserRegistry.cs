/*
 * Holds one registry detail of the user, such as a first or last name, as a key, label and value
 * row of the UserRegistry table.
 */
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using SQLite.Net.Attributes;
using System.Collections.Generic;
using System.Linq;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("UserRegistry")]
    public class UserRegistry : ISqliteObj, IUserInfoData
    {
        /// <summary>
        /// Keys for the name fields. Because Id is the primary key, nothing here stops two rows
        /// from having the same Key.
        /// </summary>
        public const string KEY_FIRST_NAME = "first_name";
        public const string KEY_LAST_NAME = "last_name";

        #region Properties
        [Column("Id"), AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        [Column("Key")]
        public string Key { get; set; }
        [Column("Label")]
        public string Label { get; set; }
        [Column("Value")]
        public string Value { get; set; }
        #endregion

        #region Static
        public static IEnumerable<UserRegistry> Create(IEnumerable<UserRegistryDto> entities)
        {
            // Lazy mapping; a null list throws.
            return entities.Select(el => Create(el.Key, el.Label, el.Value));
        }
        /// <summary>
        /// Id is left at 0 for the caller or the storage layer to assign.
        /// </summary>
        public static UserRegistry Create(string key, string label, string value)
        {
            return new UserRegistry
            {
                Key = key,
                Label = label,
                Value = value
            };
        }
        #endregion
    }
}
