/*
 * Placeholder shown when automatic recharge has no usable configuration. It displays a
 * caller-chosen description string and, for the Automatic type, wires its button to open
 * RechargeAutomaticConfigurationActivity. NewInstance stores the type and string resource id
 * directly in fields rather than in an arguments bundle, and OnCreateView reads them through
 * SetupComponents.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Automatic
{
    public class RechargeAutomaticPreConfigurationFragment : BaseRenlaRiaFragment
    {
        /// <summary>
        /// Set by NewInstance; decides whether the button gets a click handler.
        /// </summary>
        RechargePreConfigTypeEnum mRechargeType;
        int mDescriptionResId;

        private TextView tvDescription;
        private Button btnConfigure;

        public static RechargeAutomaticPreConfigurationFragment NewInstance(RechargePreConfigTypeEnum type, int descriptionResId)
        {
            return new RechargeAutomaticPreConfigurationFragment
            {
                mRechargeType = type,
                mDescriptionResId = descriptionResId
            };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.rechargeautomaticpreconfigurationlayout, container, false);
            tvDescription = view.FindViewById<TextView>(Resource.Id.rechargeAutomaticPreConfigurationDescription);
            btnConfigure = view.FindViewById<Button>(Resource.Id.rechargeAutomaticPreConfigurationButton);

            SetupComponents();
            return view;
        }

        private void SetupComponents()
        {
            try
            {
                // A failure while setting the text is swallowed, leaving the layout's own text in
                // place.
                this.tvDescription.SetText(mDescriptionResId);
            }
            catch (Exception) { }

            // For any other type the button gets no handler, so tapping it does nothing.
            if (mRechargeType == RechargePreConfigTypeEnum.Automatic)
            {
                this.btnConfigure.Click += (sender, e) =>
                {
                    // Opens the configuration activity from this fragment's Context.
                    StartActivity(new Intent(Context, typeof(RechargeAutomaticConfigurationActivity)));
                };
            }
        }
    }
}
