/*
 * Aggregates a user's profile: contacts, destination, address fields, registry entries and alerts.
 * These are set only through the nested Builder. Names are derived from registry entries keyed
 * "first_name" and "last_name". The avatar is looked up from the asset cache on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class UserInfo
    {
        IEnumerable<UserContact> contacts;
        UserDestination destination;
        IEnumerable<UserDestinationField> destinationFields;
        IEnumerable<UserRegistry> registry;
        IEnumerable<UserAlert> alerts;

        public IEnumerable<UserContact> Contacts => contacts;
        public UserDestination Destination => destination;
        public IEnumerable<UserDestinationField> DestinationFields => destinationFields;
        /// <summary>
        /// Keeps only the street, street_number and street_type fields. Throws if the fields were
        /// never set.
        /// </summary>
        public IEnumerable<UserDestinationField> EditableDestinationFields => destinationFields.Where(e => new string[] { "street", "street_number", "street_type" }.Contains(e.Key));
        public IEnumerable<UserRegistry> Registry => registry;
        /// <summary>
        /// Throws if the registry was never set. A missing key gives null.
        /// </summary>
        public string LastName => registry.FirstOrDefault(el => el.Key == "last_name")?.Value;
        public string FirstName => registry.FirstOrDefault(el => el.Key == "first_name")?.Value;
        public bool IsMistrationAvailable { get; set; }
        /// <summary>
        /// Empty only when both names are empty. With a first name "A" and no last name, the result
        /// is "A " with a trailing space.
        /// </summary>
        public string FullName =>
            string.IsNullOrEmpty(FirstName) && string.IsNullOrEmpty(LastName) ?
                        string.Empty : FirstName + " " + LastName;
        /// <summary>
        /// Looked up on each read, by the fixed reference that AssetsCache gives a fixed file name.
        /// </summary>
        public AssetsCache AvatarInfo => AssetsCacheLogic.Instance.GetByReference("img_user_avatar");
        public IEnumerable<UserAlert> Alerts => alerts;
        /// <summary>
        /// Filtering reads each alert's AlertTypeEnum, so an alert with an unknown type string
        /// makes this throw.
        /// </summary>
        public UserAlert LoginAlert => alerts.Where(e => e.AlertTypeEnum == AlertTypeEnum.Login).FirstOrDefault();

        /// <summary>
        /// Each setter writes the same instance and returns the builder for chaining.
        /// </summary>
        internal class Builder
        {
            private UserInfo entity;

            public Builder()
            {
                entity = new UserInfo();
            }

            public Builder SetContacts(IEnumerable<UserContact> contacts) { entity.contacts = contacts; return this; }

            public Builder SetDestination(UserDestination destination) { entity.destination = destination; return this; }

            public Builder SetRegistry(IEnumerable<UserRegistry> registry) { entity.registry = registry; return this; }

            public Builder SetDestinationFields(IEnumerable<UserDestinationField> destinationFields) { entity.destinationFields = destinationFields; return this; }

            public Builder SetAlerts(IEnumerable<UserAlert> alerts) { entity.alerts = alerts; return this; }

            public Builder SetMigrationAvailability(bool isMigrationAvailable) { entity.IsMistrationAvailable = isMigrationAvailable; return this; }

            /// <summary>
            /// Returns that instance itself, not a copy, so setters called later still change it.
            /// Collections that are never set stay null.
            /// </summary>
            public UserInfo Create()
            {
                return entity;
            }
        }
    }
}
