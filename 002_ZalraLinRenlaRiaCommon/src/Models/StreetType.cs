/*
 * Maps street type DTOs to key and label pairs.
 */
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class StreetType : BaseModel
    {
        public string Label { get; set; }

        public static IEnumerable<StreetType> Create(IEnumerable<StreetTypeDto> types)
        {
            // Lazy projection. A null types throws.
            return types.Select(el => Create(el.Key, el.Label));
        }

        public static StreetType Create(string key, string label) =>
            new StreetType
            {
                Key = key,
                Label = label
            };
    }
}
