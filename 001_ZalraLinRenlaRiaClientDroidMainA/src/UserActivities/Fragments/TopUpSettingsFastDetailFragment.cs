/*
 * Shows the saved fast top-up configurations as cards with a remove action, following the same
 * pattern as the automatic list. Each OnResume reads the configurations from
 * RechargeFastConfigLogic. An empty result invokes the callback given to NewInstance; otherwise
 * the card list is rebuilt on the UI thread. Unlike the automatic list, rows show no amount or
 * threshold, have no edit action and tolerate a missing credit card. A confirmed removal calls
 * RemoveAsync and, on success, reloads the list.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies;
using Android.Content;
using Android.Graphics;
using System.Linq;
using System.Collections.Generic;
using AndroidX.Fragment.App;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class TopUpSettingsFastDetailFragment : BaseRenlaRiaFragment
    {
        #region - Properties

        /// <summary>
        /// Constant value that does not depend on the loaded data.
        /// </summary>
        public RechargeTypeEnum RechargeType { get { return RechargeTypeEnum.Fast; } }

        #endregion


        #region - Private fields

        private IEnumerable<RechargeFastConfig> list;
        /// <summary>
        /// Set only through NewInstance; it must be non-null when the list can become empty,
        /// because RefreshData calls it directly.
        /// </summary>
        private Action onAllConfigsAreRemoved;

        #endregion

        #region - Components

        private LinearLayout lvConfigs;
        private Button btnConfigNew;

        #endregion


        #region - Constructor

        public static TopUpSettingsFastDetailFragment NewInstance(Context context, Action onAllConfigsAreRemoved)
        {
            var fragment = new TopUpSettingsFastDetailFragment
            {
                onAllConfigsAreRemoved = onAllConfigsAreRemoved
            };
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        #endregion


        #region - Override

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.topup_configuration_settings_fast_layout, container, false);
            // Uses fast-specific view IDs, distinct from those in the automatic layout.
            lvConfigs = view.FindViewById<LinearLayout>(Resource.Id.llFastConfigs);
            btnConfigNew = view.FindViewById<Button>(Resource.Id.btnFastConfigNew);
            SetupComponents();
            return view;
        }

        #endregion

        #region - Private methods

        private void SetupComponents()
        {
            btnConfigNew.Click += (sender, e) =>
            {
                // The new configuration is made in a separate activity; OnResume reloads the list
                // on return.
                var intent = new Intent(Context, typeof(TopUpFastConfigurationActivity));
                StartActivity(intent);
            };
        }

        private void RefreshData()
        {
            // Read synchronously. With zero items the callback runs, the method returns and rows
            // already drawn stay as they are.
            list = RechargeFastConfigLogic.Instance.Get();
            if (list.Count() == 0)
            {
                onAllConfigsAreRemoved();
                return;
            }

            RefreshUi();
        }


        private void RefreshUi()
        {
            // View changes must happen on the UI thread, so the rebuild is posted there.
            Activity.RunOnUiThread(() =>
            {
                RefreshConfigList(lvConfigs, list);    
            });
        }
        #endregion
        public override void OnResume()
        {
            base.OnResume();
            RefreshData();
        }        

        private void RefreshConfigList(LinearLayout mainView, IEnumerable<RechargeFastConfig> configs)
        {
            // Clearing first keeps a refresh from stacking duplicate rows.
            mainView.RemoveAllViews();

            foreach (var config in configs)
            {
                var itemView = LayoutInflater.From(Activity).Inflate(Resource.Layout.topup_item_settings_fast_layout, null);

                var vMainContainer     = itemView.FindViewById<View>(Resource.Id.vFastMainContainer);
                var ivCreditCard       = itemView.FindViewById<ImageView>(Resource.Id.ivCreditCard);
                var tvCardNumber       = itemView.FindViewById<TextView>(Resource.Id.tvCardNumber);
                var tvValidity         = itemView.FindViewById<TextView>(Resource.Id.tvValidity);
                var tvName             = itemView.FindViewById<TextView>(Resource.Id.tvName);
                var tvNumber           = itemView.FindViewById<TextView>(Resource.Id.tvFastNumber);
                var vRemove            = itemView.FindViewById<View>(Resource.Id.vRemoveContainer);

                // Keeps the container as tall as the card image after every layout pass; for
                // example, a 160 px image gives a 160 px container.
                vMainContainer.ViewTreeObserver.GlobalLayout += (sender, e) =>
                {
                    var layoutParams = vMainContainer.LayoutParameters;
                    if (layoutParams != null)
                    {
                        layoutParams.Height = ivCreditCard.Height;
                        vMainContainer.LayoutParameters = layoutParams;
                    }
                };



                // A config without a credit card assigns null to these three fields instead of
                // throwing.
                tvCardNumber.Text = config.CreditCard?.Code;
                tvValidity.Text = config.CreditCard?.Expiration;
                tvName.Text = config.CreditCard?.Accountholder;
                tvNumber.Text = config.PhoneNumber;

                // Removal is the only per-row action; its handler captures this row's config.
                vRemove.Click += (sender, e) =>
                {
                    var dialog = new ConfirmationDialog.Builder(Context)
                        .SetTitle(Resource.String.main_activity_auto_topup_dialog_title)
                        .SetBody(Resource.String.main_activity_auto_topup_dialog_text)
                        .SetButtonText(Resource.String.continuous_alert_confirm_label)
                        .SetBodyPosition((int)GravityFlags.CenterHorizontal)
                        .Create();

                    Action buttonAction = new Action(() =>
                    {
                        var progressDialog = MyProgressDialog.CreateSimple(Context, Resource.String.dialog_message_caricamento);

                        RechargeFastConfigLogic.Instance.RemoveAsync(config)
                        .ContinueWith((arg) =>
                        {
                            Activity.RunOnUiThread(() =>
                            {
                                // A successful removal reloads the list, and removing the last
                                // entry triggers onAllConfigsAreRemoved; on failure the row
                                // remains, and both dialogs close either way.
                                if (arg.Result)
                                {
                                    RefreshData();
                                }

                                progressDialog.Dismiss();
                                dialog.Dismiss();
                            });
                        });
                    });

                    dialog.SetButtonAction(buttonAction);
                    // The host must be MainActivity, since its chatAlertTrigger is used as the
                    // dismiss listener.
                    dialog.SetDismissListener((Activity as MainActivity).chatAlertTrigger);
                    dialog.Show(Activity.SupportFragmentManager, nameof(ConfirmationDialog));
                };

                mainView.AddView(itemView);
            }
        }
    }
}
