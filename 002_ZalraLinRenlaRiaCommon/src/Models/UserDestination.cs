/*
 * Maps address DTOs to label and value pairs.
 */
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class UserDestination : BaseModel, IUserInfoData
    {
        public string Label { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Lazy projection; a null entities throws.
        /// </summary>
        public static IEnumerable<UserDestination> Create(IEnumerable<UserAddressDto> entities) =>
            entities.Select(el => Create(el));

        public static UserDestination Create(UserAddressDto entity) =>
            Create(entity.Label, entity.Value);

        /// <summary>
        /// Key is not set, so it keeps the base default.
        /// </summary>
        public static UserDestination Create(string label, string value) =>
            new UserDestination
            {
                Label = label,
                Value = value
            };
    }
}
