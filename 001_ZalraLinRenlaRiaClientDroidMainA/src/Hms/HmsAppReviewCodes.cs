/*
 * Maps the integer result codes of the HUAWEI in-app review flow to English messages, kept in one
 * shared static dictionary.
 */
using Android.App;
using Android.Content;
using Android.Widget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Hms
{
    public class HmsAppReviewCodes
    {
        /// <summary>
        /// The field is public, static and not read-only, so any caller can read or replace
        /// entries; code 0 holds the generic unknown-error text.
        /// </summary>
        public static System.Collections.Generic.Dictionary<int, string> dictionary = new System.Collections.Generic.Dictionary<int, string>
        {
            {0, "Unknown error."},
            {101, "The app has not been released on AppGallery."},
            {102, "Rating submitted."},
            {103, "Comment submitted."},
            {104, "The HUAWEI ID sign-in status is invalid."},
            {105, "The user does not meet the conditions for displaying the comment pop-up."},
            {106, "The commenting function is disabled."},
            {107, "The in-app commenting service is not supported. (Apps released in the Chinese mainland do not support this service.)"},
            {108, "The user canceled the comment."}
         };
    }
}
