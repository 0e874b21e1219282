/*
 * Keeps one field of the user's address, identified by a key such as street or zip_code, as a row
 * of the UserDestinationField table. DTO lists are mapped through Create, and each field saves
 * itself through UserDestinationFieldLogic.
 */
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using SQLite.Net.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("UserDestinationField")]
    public class UserDestinationField : ISqliteObj, IUserInfoData
    {
        #region Variables
        /// <summary>
        /// Known field keys. Key below is the primary key, so at most one row per key can be
        /// stored, for example a single street value.
        /// </summary>
        public const string KEY_STREET = "street";
        public const string KEY_STREET_TYPE = "street_type";
        public const string KEY_STREET_NUMBER = "street_number";
        public const string KEY_CITY = "city";
        public const string KEY_DISTRICT = "district";
        public const string KEY_COUNTRY = "country";
        public const string KEY_ZIP_CODE = "zip_code";
        #endregion

        #region Properties
        [Column("Key"), PrimaryKey]
        public string Key { get; set; }

        [Column("Label")]
        public string Label { get; set; }

        [Column("Value")]
        public string Value { get; set; }
        #endregion

        #region Static

        /// <summary>
        /// Creates a new instance of this model from the given list of DTO
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public static IEnumerable<UserDestinationField> Create(IEnumerable<UserAddressFieldDto> entities)
        {
            // Unlike the UserContact and UserRegistry mappers, a null list yields an empty list
            // instead of throwing.
            if (entities == null)
            {
                return new List<UserDestinationField>();
            }

            // Deferred: the fields are created only when the caller enumerates the result.
            return entities.Select(el => Create(el.Key, el.Label, el.Value));
        }

        public static UserDestinationField Create(string key, string label, string value)
        {
            return new UserDestinationField
            {
                Key = key,
                Label = label,
                Value = value
            };
        }
        #endregion

        #region instances
        /// <summary>
        /// Returns the boolean that UserDestinationFieldLogic.Instance.SaveAsync reports for this
        /// field.
        /// </summary>
        public async Task<bool> SaveAsync()
        {
            return await UserDestinationFieldLogic.Instance.SaveAsync(this);
        }
        #endregion
    }
}
