/*
 * Represents one saved destination address of the user as a label and value in the UserDestination
 * table. Instances are built from UserAddressDto and persist themselves through
 * UserDestinationLogic.
 */
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using SQLite.Net.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("UserDestination")]
    public class UserDestination : ISqliteObj, IUserInfoData
    {
        #region Properties
        /// <summary>
        /// The factories never set Id, so it keeps its default of 0 until something assigns it.
        /// </summary>
        [Column("Id"), PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Column("Label")]
        public string Label { get; set; }

        [Column("Value")]
        public string Value { get; set; }
        #endregion

        #region Static
        public static IEnumerable<UserDestination> Create(IEnumerable<UserAddressDto> entities)
        {
            // Lazy Select; a null list throws rather than returning empty.
            return entities.Select(el => Create(el));
        }

        public static UserDestination Create(UserAddressDto entity)
        {
            return UserDestination.Create(entity.Label, entity.Value);
        }

        public static UserDestination Create(string label, string value)
        {
            return new UserDestination
            {
                Label = label,
                Value = value
            };
        }
        #endregion

        #region instances
        /// <summary>
        /// Awaits UserDestinationLogic.Instance.SaveAsync with this instance and returns its
        /// boolean result unchanged.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> SaveAsync()
        {
            return await UserDestinationLogic.Instance.SaveAsync(this);
        }
        #endregion
    }
}
