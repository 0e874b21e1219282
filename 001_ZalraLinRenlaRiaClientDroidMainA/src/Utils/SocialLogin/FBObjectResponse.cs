/*
 * Holds a Facebook user profile. It can be filled from a JSON string or left empty for the caller
 * or a serializer to fill. The parsing constructor copies each known key that is present and tags
 * the object with platform "facebook".
 */
using Newtonsoft;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;

using Android.Widget;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.SocialLogin
{
    public class FBObjectResponse
    {
        public FBObjectResponse(string json)
        {
            // JObject.Parse throws on malformed JSON or when the top level is not an object.
            JObject parsedObject = JObject.Parse(json);

            // A missing key gives null from the indexer and leaves the property null. A JSON null
            // value also casts to a null string.
            if (parsedObject["id"] != null)
                this.id = (string)parsedObject["id"];

            if (parsedObject["name"] != null)
                this.name = (string)parsedObject["name"];

            if (parsedObject["first_name"] != null)
                this.first_name = (string)parsedObject["first_name"];

            if (parsedObject["last_name"] != null)
                this.last_name = (string)parsedObject["last_name"];

            if (parsedObject["email"] != null)
                this.email = (string)parsedObject["email"];

            if (parsedObject["link"] != null)
                this.link = (string)parsedObject["link"];

            if (parsedObject["gender"] != null)
                this.gender = (string)parsedObject["gender"];

            if (parsedObject["locale"] != null)
                this.locale = (string)parsedObject["locale"];

            if (parsedObject["timezone"] != null)
                this.timezone = (string)parsedObject["timezone"];

            // The JSON key updated_time is stored in the property udate_time.
            if (parsedObject["updated_time"] != null)
                this.udate_time = (string)parsedObject["updated_time"];

            if (parsedObject["phone"] != null)
                this.phone = (string)parsedObject["phone"];
            this.platform = "facebook";
        }

        /// <summary>
        /// Leaves every property at its default: null strings, is_silhouette false, and platform
        /// not set.
        /// </summary>
        public FBObjectResponse()
        { }

        public string id { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string email { get; set; }
        public string name { get; set; }
        /// <summary>
        /// The parsing constructor never sets age_range_min, age_range_max, picture_url or
        /// is_silhouette. These keep their defaults unless set elsewhere.
        /// </summary>
        public string age_range_min { get; set; }
        public string age_range_max { get; set; }
        public string link { get; set; }
        public string gender { get; set; }
        public string locale { get; set; }
        public string timezone { get; set; }
        public string picture_url { get; set; }
        public bool is_silhouette { get; set; }
        public string udate_time { get; set; }
        public string platform { get; set; }
        public string phone { get; set; }
    }
}
