/*
 * Holds one street type as a key and a display label for the StreetType SQLite table, built from
 * the service DTOs.
 */
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using SQLite.Net.Attributes;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("StreetType")]
    public class StreetType : ISqliteObj
    {
        /// <summary>
        /// Key is the primary key, so two street types sharing a Key cannot be kept as separate
        /// rows.
        /// </summary>
        [Column("Key"), PrimaryKey]
        public string Key { get; set; }
        [Column("Label")]
        public string Label { get; set; }

        #region Static

        /// <summary>
        /// Creates a new instance of this model from the given DTO list
        /// </summary>
        /// <param name="types"></param>
        /// <returns></returns>
        public static IEnumerable<StreetType> Create(IEnumerable<StreetTypeDto> types)
        {
            // Mapping is deferred until enumeration, and a null list throws.
            return types.Select(el => Create(el.Key, el.Label));
        }

        public static StreetType Create(string key, string label)
        {
            return new StreetType
            {
                Key = key,
                Label = label
            };
        }
        #endregion
    }
}
