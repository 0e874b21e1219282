/*
 * Shows a titled list of notification channels and passes the one the user taps to a callback. The
 * list, callback and activity live only in fields set by NewInstance, and nothing goes into
 * Arguments. A fragment rebuilt through the parameterless constructor therefore has them null, and
 * OnCreateDialog dismisses it instead of showing a list.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class NotificationChannelSelectorDialog : DialogFragment
    {
        public const string DialogTag = "NotificationChannelTypesSelectorDialog";

        private Activity mContext;
        private IEnumerable<UserAlertChannel> mNotificationChannelTypes;
        private Action<UserAlertChannel> mOnCompleted;

        /// <summary>
        /// Every parameter is required: a null list, callback or activity makes OnCreateDialog
        /// dismiss the dialog at once.
        /// </summary>
        public static NotificationChannelSelectorDialog NewInstance(Activity context, IEnumerable<UserAlertChannel> list, Action<UserAlertChannel> onCompleted)
        {
            var fragment = new NotificationChannelSelectorDialog(context)
            {
                mNotificationChannelTypes = list,
                mOnCompleted = onCompleted
            };
            return fragment;
        }

        public NotificationChannelSelectorDialog()
        {
        }

        private NotificationChannelSelectorDialog(Activity context)
        {
            this.mContext = context;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // When any field is missing, the fragment is dismissed with state loss allowed. The
            // base dialog is still returned, because OnCreateDialog must return one.
            if (mContext == null || mNotificationChannelTypes == null || mOnCompleted == null)
            {
                DismissAllowingStateLoss();
                return base.OnCreateDialog(savedInstanceState);
            }

            var builder = new AlertDialog.Builder(mContext);

            var view = LayoutInflater.From(Activity).Inflate(Resource.Layout.subviews_recharge_bank_transfer_dropdown_menu, null);
            view.FindViewById<TextView>(Resource.Id.tvTitle).SetText(Resource.String.common_alert_type);

            builder
                .SetCustomTitle(view)
                .SetItems(
                    mNotificationChannelTypes.Select(el => mContext.GetString(TranslationHelper.GetChannelName(el.ChannelTypeEnum))).ToArray(),
                    (sender, e) =>
                    {
                        // e.Which is the tapped row index, and ElementAt enumerates the sequence
                        // again. The list must keep the order used when the labels were built:
                        // tapping row 2 sends the third channel.
                        mOnCompleted.Invoke(mNotificationChannelTypes.ElementAt(e.Which));
                    });


            return builder.Create();
        }

        public override void Dismiss()
        {
            base.Dismiss();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }
    }
}
