/*
 * Shows an indeterminate Android progress dialog with an empty title: one overload uses the shared
 * wait text, the other the string resource id the caller passes.
 */
using System;
using Android.App;
using Android.Content;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp
{
    public class MyProgressDialog
    {
        public static ProgressDialog CreateSimple(Context context)
        {
            return ProgressDialog.Show(context, "", context.GetString(Resource.String.Loader_Wait_Text), true);
        }
        public static ProgressDialog CreateSimple(Context context, int resTextId)
        {
            return ProgressDialog.Show(context, "", context.GetString(resTextId), true);
        }
    }
}
