/*
 * Stores one user preference as key, value and type strings in the UserPreference table, mapped
 * from UserPreferenceDto entries.
 */
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using SQLite.Net.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("UserPreference")]
    public class UserPreference : ISqliteObj
    {
        #region Variables
        /// <summary>
        /// These are the expected contents of Type. Value is always kept as text, so a boolean or
        /// integer preference must be parsed by whoever reads it.
        /// </summary>
        public const string USER_PREFERENCE_TYPE_BOOLEAN = "boolean";
        public const string USER_PREFERENCE_TYPE_INTEGER = "integer";
        public const string USER_PREFERENCE_TYPE_STRING = "string"; 
        #endregion

        #region Properties
        /// <summary>
        /// Id, not Key, is the primary key, so several rows may share the same Key.
        /// </summary>
        [Column("Id"), AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        [Column("Key")]
        public string Key { get; set; }

        [Column("Value")]
        public string Value { get; set; }

        [Column("Type")]
        public string Type { get; set; }
        #endregion

        #region Static

        /// <summary>
        /// Return a model containing the data found into the given list of DTO
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public static IEnumerable<UserPreference> Create(IEnumerable<UserPreferenceDto> entities)
        {
            return entities.Select(el => Create(el.Key, el.Value, el.Type));
        }

        /// <summary>
        /// The parameter order is key, value, type, and the DTO mapper above follows it.
        /// </summary>
        public static UserPreference Create(string key, string value, string type)
        {
            return new UserPreference
            {
                Key = key,
                Type = type,
                Value = value
            };
        }
        #endregion
    }
}
