/*
 * Carries profile fields from a social account as plain settable properties. There is no logic, no
 * defaults and no validation.
 */
namespace ZalraLin.RenlaRia.Common.Models
{
    /// <summary>
    /// All values are strings except Verified and IsSilhouette, which are bools.
    /// </summary>
    public class TrackingSocialInfo
    {
        public string SocialId
        {
            get;
            set;
        }
        public string Platform
        {
            get;
            set;
        }
        public bool Verified
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string Permission
        {
            get;
            set;
        }
        public string Timezone
        {
            get;
            set;
        }
        public string Gender
        {
            get;
            set;
        }
        public string First_Name
        {
            get;
            set;
        }
        public string Last_Name
        {
            get;
            set;
        }
        /// <summary>
        /// The age range is split into two bounds kept as strings, so any numeric use needs parsing
        /// by the caller.
        /// </summary>
        public string Age_range_min
        {
            get;
            set;
        }
        public string Age_range_max
        {
            get;
            set;
        }
        public string Link
        {
            get;
            set;
        }
        public string Locale
        {
            get;
            set;
        }
        /// <summary>
        /// The image URL is stored as given; nothing here checks its format.
        /// </summary>
        public string Picture_url
        {
            get;
            set;
        }
        public bool IsSilhouette
        {
            get;
            set;
        }
        /// <summary>
        /// Kept as unparsed text rather than a date.
        /// </summary>
        public string UpdatedTime
        {
            get;
            set;
        }
        public string Email
        {
            get;
            set;
        }
        public string Screen_Name
        {
            get;
            set;
        }
        public string Profile_Image_Url
        {
            get;
            set;
        }
        public string Location
        {
            get;
            set;
        }
        public string Description
        {
            get;
            set;
        }
        /// <summary>
        /// The count is stored as text; nothing here parses or checks it.
        /// </summary>
        public string Followers_Count
        {
            get;
            set;
        }
    }
}
