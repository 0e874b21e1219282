/*
 * Portrait screen with a toolbar that hosts GigaRegaloFragment and passes back a phone number the
 * user picks from contacts. A contact pick launched with request code 1 returns here. The first
 * row of the returned data is queried, and its number goes to the current fragment if that
 * fragment implements IPhoneBook.
 */
using Android.App;
using Android.OS;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;
using Android.Widget;
using Android.Content;
using Android.Database;
using Android.Provider;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge;
using Android.Net;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.GigaRegalo
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class GigaRegaloActivity : BaseActivity, GigaRegaloFragment.IObserver
    {
        protected override string Tag => "GigaRegaloActivity";

        protected override bool IsToolbarVisible => true;
        protected override bool IsLayoutVisible => true;

        protected override bool IsDefaultWhiteBackground => true;

        protected override string GetToolbarTitle()
        {
            return GetString(Resource.String.gigaregalo_title);
        }

        protected override void ContinueWithActivityCreation(Bundle savedInstanceState)
        {
            // On recreation the fragment manager restores the existing fragment, so one is added
            // only on first creation to avoid a duplicate.
            if (savedInstanceState == null)
            {
                GigaRegaloFragment gigaRegaloFragment = GigaRegaloFragment.NewInstance();
                AddFragment(gigaRegaloFragment, null);
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Only request code 1 with an Ok result is handled; every other result is left to the
            // base class.
            if (requestCode == 1 && resultCode == Result.Ok)
            {
                Uri contactUri = data?.Data;
                // Passing null for the projection returns all columns of the picked entry.
                ICursor cursor = ContentResolver.Query(contactUri,
                    null, //projection fields
                    null, // selection
                    null, // selectionArgs
                    null); // sortOrder

                cursor.MoveToFirst();
                // GetColumnIndexOrThrow throws if the "data1" column is absent, rather than
                // returning -1.
                string phone = cursor.GetString(cursor.GetColumnIndexOrThrow("data1"));
                // If the current fragment does not implement IPhoneBook, the picked number is
                // dropped.
                if (fragment is IPhoneBook)
                {
                    (fragment as IPhoneBook)?.CallbackFromPhonebook(phone);
                }
            }
        }
    }
}
