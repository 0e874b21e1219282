/*
 * Maps preference DTOs to key, value and type triples. The value is kept as a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class UserPreference : BaseModel
    {
        /// <summary>
        /// Type names a preference may carry. Nothing here checks Type against them or converts
        /// Value.
        /// </summary>
        public const string USER_PREFERENCE_TYPE_BOOLEAN = "boolean";
        public const string USER_PREFERENCE_TYPE_INTEGER = "integer";
        public const string USER_PREFERENCE_TYPE_STRING = "string";

        public string Value { get; set; }
        public string Type { get; set; }

        public static IEnumerable<UserPreference> Create(IEnumerable<UserPreferenceDto> entities)
        {
            // Lazy projection; a null entities throws.
            return entities.Select(el => Create(el.Key, el.Value, el.Type));
        }

        public static UserPreference Create(string key, string value, string type) =>
            new UserPreference
            {
                Key = key,
                Type = type,
                Value = value
            };
    }
}
