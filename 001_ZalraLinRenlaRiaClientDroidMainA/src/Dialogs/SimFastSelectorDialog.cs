/*
 * Builds a quick list dialog for choosing one of the user's SIMs and passes the chosen SIM to a
 * completion callback. NewInstance stores the activity, the description string resource, the SIM
 * list and the callback on the instance rather than in arguments. OnCreateDialog inflates a custom
 * title with the description and builds one label per SIM. When the fragment is recreated through
 * the public parameterless constructor, these fields are null, so the dialog dismisses itself at
 * once. A dismiss listener has its timer stopped when attached and is notified from OnStop.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class SimFastSelectorDialog : AndroidX.Fragment.App.DialogFragment
    {
        public const string DialogTag = nameof(SimFastSelectorDialog);

        /// <summary>
        /// Used as the AlertDialog builder's context. It is set only through NewInstance.
        /// </summary>
        private Activity context;

        private int resIdDescription;
        private IEnumerable<UserSim> simList;

        private UserSim currSelectedSim;
        private IDismissListener dismissListener;

        private Action<UserSim> onCompleted;

        /// <summary>
        /// When no list is given, the SIMs are loaded from UserSimLogic when the dialog is created,
        /// not when it is shown.
        /// </summary>
        public static SimFastSelectorDialog NewInstance(Activity context,
            int resIdDescription, UserSim currSelSim, Action<UserSim> onCompleted,
            IEnumerable<UserSim> simList = null)
        {
            if (simList == null)
            {
                simList = UserSimLogic.Instance.Get();
            }

            return NewInstance(context, resIdDescription, currSelSim, simList, onCompleted);
        }

        public static SimFastSelectorDialog NewInstance(Activity context, 
            int resIdDescription, UserSim currSelSim, IEnumerable<UserSim> simList, Action<UserSim> onCompleted)
        {
            return new SimFastSelectorDialog(context)
            {
                context = context,
                simList = simList,
                resIdDescription = resIdDescription,
                onCompleted = onCompleted,
                currSelectedSim = currSelSim
            };
        }

        /// <summary>
        /// Needed so the platform can recreate the fragment. An instance made this way has no list
        /// or callback, and OnCreateDialog closes it.
        /// </summary>
        public SimFastSelectorDialog()
        {
        }

        private SimFastSelectorDialog(Activity context) 
        {
            this.context = context;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Covers a recreated instance. It dismisses while allowing state loss and still
            // returns a base dialog, because a Dialog must be returned.
            if (simList == null || onCompleted == null)
            {
                DismissAllowingStateLoss();
                return base.OnCreateDialog(savedInstanceState);
            }

            AlertDialog.Builder builder = new AlertDialog.Builder(context);
            View view = LayoutInflater.From(Activity).Inflate(Resource.Layout.dialog_sim_fast_selector, null);

            view.FindViewById<TextView>(Resource.Id.tvDescription).SetText(resIdDescription);

            // The phone number is added only when it differs from the nickname. A nickname "Home"
            // with number "555" gives "Home  555", with two spaces. A SIM whose nickname is "555"
            // shows just "555".
            string[] simSelList = simList.Select(el =>
            {
                string res = el.NickName;
                if (el.NickName != el.PhoneNumber)
                {
                    res = $"{res}  {el.PhoneNumber}";
                }

                return res;
            }).ToArray();

            builder
                .SetCustomTitle(view)
                .SetItems(simSelList, (sender, e) =>
                {
                    // The list is enumerated again here, so the index only matches the labels if
                    // the sequence yields the same order both times. Tapping an item in an
                    // AlertDialog list also closes the dialog.
                    currSelectedSim = simList.ElementAt(e.Which);
                    onCompleted(currSelectedSim);
                });

            return builder.Create();
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// Dismissal is reported only here, when the fragment stops, and not from Dismiss.
        /// </summary>
        public override void OnStop()
        {
            base.OnStop();
            dismissListener?.DismissDialogEvent();
        }

        public override void Dismiss()
        {
            base.Dismiss();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public void SetDismissListener(IDismissListener dismissListener)
        {
            this.dismissListener = dismissListener;

            if (dismissListener != null)
            {
                dismissListener.StopTimerEvent();
            }
        }
    }
}
