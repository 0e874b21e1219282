/*
 * Gives every recovery page typed access to its RetrieveCredentialsActivity, plus the helpers
 * these pages share: assistance, server error handling, a long toast, and the loader.
 */
using System;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Common.Exceptions;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments.Abstracts
{
    // A page of the credential recovery: the parts of its view that the pages share.
    public abstract class BaseRetrieveCredentialsFragment : BaseRenlaRiaFragment
    {
        /// <summary>
        /// A cast of null gives null, so this is null while the page is detached. Any other host
        /// type throws.
        /// </summary>
        protected new RetrieveCredentialsActivity Activity => (RetrieveCredentialsActivity)base.Activity;

        public void OpenAssistance() => Activity.OpenAssistance();

        public void ManageException(Exception e) => ExceptionProvider.Instance.ProcessServerExpection(e);

        public void ShowSimpleAlert(string e) => Toast.MakeText(Context, e, ToastLength.Long).Show();

        public void UpdateLoader(bool shouldShow) => Utility.ShowLoader(shouldShow, Activity);
    }
}
