/*
 * Shows a description and a configure button for a recharge type with no saved configuration.
 * NewInstance stores the type and the string resource id. OnCreateView inflates the layout, and
 * SetupComponents writes the text and wires the button to start TopUpFastConfigurationActivity for
 * Fast or RechargeAutomaticConfigurationActivity for Automatic. TopUpFastFragment and
 * TopUpAutomaticFragment create it when their configuration lists are empty.
 */
using System;

using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UsersActivities.Holders;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UsersActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class TopUpPreConfigurationFragment : BaseRenlaRiaFragment
    {
        /// <summary>
        /// Set only by NewInstance and read when the view is built to pick the button's target
        /// activity.
        /// </summary>
        private TopUpPreConfigType mTopUpType;
        /// <summary>
        /// String resource shown as the description; the tab fragments pass their own SIM group
        /// description.
        /// </summary>
        private int mDescriptionResId;

        private TextView tvDescription;
        private Button btnConfigure;

        public static TopUpPreConfigurationFragment NewInstance(TopUpPreConfigType type, int descriptionResId)
        {
            var fragment = new TopUpPreConfigurationFragment()
            {
                mTopUpType = type,
                mDescriptionResId = descriptionResId
            };

            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_top_up_pre_config, container, false);

            tvDescription = view.FindViewById<TextView>(Resource.Id.tvTopUpPreConfigDescription);
            btnConfigure = view.FindViewById<Button>(Resource.Id.btnTopUpPreConfigConfigure);

            // Must run after both views are found because it writes to them.
            SetupComponents();

            return view;
        }

        private void SetupComponents()
        {
            tvDescription.SetText(mDescriptionResId);

            // Exactly one click handler is attached per view creation, chosen by type.
            switch (mTopUpType)
            {
                case TopUpPreConfigType.Fast:
                    btnConfigure.Click += (sender, e) =>
                    {
                        var nextActivity = new Intent(Context, typeof(TopUpFastConfigurationActivity));
                        StartActivity(nextActivity);
                    };

                    break;
                case TopUpPreConfigType.Automatic:
                    btnConfigure.Click += (sender, e) =>
                    {
                        var nextActivity = new Intent(Context, typeof(App.Recharge.Tabs.Automatic.RechargeAutomaticConfigurationActivity));
                        StartActivity(nextActivity);
                    };

                    break;

                default:
                    // Any other type throws during OnCreateView, so no view is returned for it.
                    throw new InvalidOperationException("Top up pre configuration type is not correct.");

            }


        }

    }
}
