/*
 * Maps address field DTOs to key, label and value entries. The constants name the known field
 * keys.
 */
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class UserDestinationField : BaseModel, IUserInfoData
    {
        /// <summary>
        /// UserInfo.EditableDestinationFields filters by these same street key strings, written
        /// there as literals.
        /// </summary>
        public const string KEY_STREET = "street";
        public const string KEY_STREET_TYPE = "street_type";
        public const string KEY_STREET_NUMBER = "street_number";
        public const string KEY_CITY = "city";
        public const string KEY_DISTRICT = "district";
        public const string KEY_COUNTRY = "country";
        public const string KEY_ZIP_CODE = "zip_code";

        public string Label { get; set; }
        public string Value { get; set; }

        public static IEnumerable<UserDestinationField> Create(IEnumerable<UserAddressFieldDto> entities)
        {
            // A null input gives an empty list rather than throwing.
            if (entities == null)
                return new List<UserDestinationField>();

            // Lazy projection over the entities.
            return entities.Select(el => Create(el.Key, el.Label, el.Value));
        }

        public static UserDestinationField Create(string key, string label, string value) =>
            new UserDestinationField
            {
                Key = key,
                Label = label,
                Value = value
            };
    }
}
