/*
 * Read-only view of a user's profile, assembled through the nested Builder, which writes straight
 * into the private fields. The public properties expose those fields and derive the names, the
 * editable address fields and the login alert from them. Builder.Create returns the same instance
 * the builder has been changing, so builder setters called afterwards still alter that object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    public class UserInfo
    {
        private IEnumerable<UserContact> contacts;
        private UserDestination destination;
        private IEnumerable<UserDestinationField> destinationFields;
        private IEnumerable<UserRegistry> registry;
        private IEnumerable<UserAlert> alerts;

        public IEnumerable<UserContact> Contacts => contacts;
        public UserDestination Destination => destination;
        public IEnumerable<UserDestinationField> DestinationFields => destinationFields;
        /// <summary>
        /// Keeps only the street, street_number and street_type keys. It is re-evaluated on each
        /// enumeration and throws ArgumentNullException if destination fields were never set.
        /// </summary>
        public IEnumerable<UserDestinationField> EditableDestinationFields => destinationFields.Where(e => new[] { "street", "street_number", "street_type" }.Contains(e.Key));

        public IEnumerable<UserRegistry> Registry => registry;
        /// <summary>
        /// Looked up by key on every read. A missing key gives null, but a registry never set
        /// throws.
        /// </summary>
        public string LastName => registry.FirstOrDefault(el => el.Key == "last_name")?.Value;
        public string FirstName => registry.FirstOrDefault(el => el.Key == "first_name")?.Value;
        /// <summary>
        /// With both names missing this is a single space. With only a first name "Anna" it is
        /// "Anna " with a trailing space.
        /// </summary>
        public string FullName => $"{FirstName} {LastName}";
        /// <summary>
        /// Not stored on the object; fetched from the asset cache on each access.
        /// </summary>
        public AssetsCache AvatarInfo => AssetsCacheLogic.Instance.GetByReference("img_user_avatar");
        public IEnumerable<UserAlert> Alerts => alerts;
        /// <summary>
        /// First alert of type Login, or null if none. Alerts must have been set first.
        /// </summary>
        public UserAlert LoginAlert => alerts.Where(e => e.AlertType == AlertType.Login).FirstOrDefault();

        internal class Builder
        {
            private UserInfo entity;

            public Builder()
            {
                entity = new UserInfo();
            }

            public Builder SetContacts(IEnumerable<UserContact> contacts)
            {
                entity.contacts = contacts;
                return this;
            }

            public Builder SetDestination(UserDestination destination)
            {
                entity.destination = destination;
                return this;
            }

            public Builder SetRegistry(IEnumerable<UserRegistry> registry)
            {
                entity.registry = registry;
                return this;
            }

            public Builder SetDestinationFields(IEnumerable<UserDestinationField> destinationFields)
            {
                entity.destinationFields = destinationFields;
                return this;
            }

            public Builder SetAlerts(IEnumerable<UserAlert> alerts)
            {
                entity.alerts = alerts;
                return this;
            }

            /// <summary>
            /// Returns the live instance, not a copy. Unset parts stay null.
            /// </summary>
            public UserInfo Create()
            {
                return entity;
            }
        }
    }
}
