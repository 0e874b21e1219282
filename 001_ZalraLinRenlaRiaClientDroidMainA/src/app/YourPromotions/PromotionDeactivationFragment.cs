/*
 * Lets the user deactivate an active promotion immediately or at expiration, or deactivate one of
 * its add-ons. NewInstance seeds the promotion, the phone number and the host activity. OnCreate
 * restores the first two from saved state and re-reads the host, and OnCreateView binds the views,
 * wires the buttons in SetupComponents and starts RefreshAddons in the background. RefreshAddons
 * fetches the add-ons, groups the active ones by channel into adapter items, and toggles the
 * loader, list, container and package button on the UI thread. Immediate deactivation goes through
 * YourPromotionsDeactivationDialog, while scheduled and add-on deactivation use confirmation
 * dialogs whose server calls finish in task continuations.
 */
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using System;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using Utility = ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Utility;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Common.Exceptions;
using AdapterView = Android.Widget.AdapterView;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions.GetAddOns;
using DeactivationRequest = ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions.PromotionDeactivation.Request;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Android.Content;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.YourPromotions
{
    public class PromotionDeactivationFragment : BaseRenlaRiaFragment
    {
        //=============================================================
        // INSTANCE PROPERTIES
        //=============================================================
        #region INSTANCE PROPERTIES

        private const string SAVED_INSTANCE_STATE_PROMOTION = "promotion";
        private const string SAVED_INSTANCE_STATE_PHONE_NUMBER = "phone_number";

        /// <summary>
        /// Set by NewInstance or restored from the bundle in OnCreate; SetupComponents reads its
        /// DeactivationTypes, so it must be non-null before OnCreateView.
        /// </summary>
        private ActivePromotionDto mPromotion;
        private string mPhoneNumber;
        /// <summary>
        /// Serves as the dialog host and is finished after a successful deactivation; OnCreate
        /// refreshes it from the attached activity, because a fragment the system recreates does
        /// not go through NewInstance.
        /// </summary>
        private BaseUserActivity mActivity;

        /// <summary>
        /// Latest response from RefreshAddons; it stays null until the first fetch completes.
        /// </summary>
        private Response mAddons;
        /// <summary>
        /// Holds one item per channel type and tracks the single selected add-on that the package
        /// button deactivates.
        /// </summary>
        private PromotionAddOnsDeactivationAdapter mAddonsAdapter;
        #endregion

        //=============================================================
        // INSTANCE UI PROPERTIES
        //=============================================================
        #region INSTANCE UI PROPERTIES

        private TextView tvPromotionName;
        private TextView tvPromotionDeactivationDate;

        private Button btnDeactiveNow;
        private Button btnDeactiveAtExpiration;
        private Button btnDeactivePackage;

        private BasedOnChildrenListView lvAddons;
        private View vAddonsLoader;
        private View mContainerDeactivationAddons;
        #endregion

        //=============================================================
        // PROPERTIES
        //=============================================================
        #region PROPERTIES

        protected override RenlaRiaThemeEnum Theme
        {
            get { return RenlaRiaThemeEnum.Light; }
        }

        #endregion

        //=============================================================
        // CLASS METHODS
        //=============================================================
        #region CLASS METHODS

        public static PromotionDeactivationFragment NewInstance(BaseUserActivity activity, string phoneNumber, ActivePromotionDto promotion)
        {
            var fragment = new PromotionDeactivationFragment
            {
                mActivity = activity,
                mPromotion = promotion,
                mPhoneNumber = phoneNumber
            };

            return fragment;
        }
        #endregion

        //=============================================================
        // EVENTS
        //=============================================================
        #region EVENTS
        public override void OnCreate(Bundle savedInstanceState)
        {
            // Saved state takes precedence over the NewInstance values, since those fields are
            // empty after the system recreates the fragment.
            if (savedInstanceState != null)
            {
                mPromotion = savedInstanceState.GetObj<ActivePromotionDto>(SAVED_INSTANCE_STATE_PROMOTION);
                mPhoneNumber = savedInstanceState.GetObj<string>(SAVED_INSTANCE_STATE_PHONE_NUMBER);
            }

            
            if (Activity != null)
            {
                // The as cast yields null when the host is not a BaseUserActivity, and the dialog
                // and finish paths rely on this field.
                mActivity = Activity as BaseUserActivity;
            }
                
            base.OnCreate(savedInstanceState);

            
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_yourpromotion_deactivationdetails, container, false);

            tvPromotionName = view.FindViewById<TextView>(Resource.Id.fragment_yourpromotion_deactivationdetails_promotion_title);

            btnDeactiveNow = view.FindViewById<Button>(Resource.Id.fragment_yourpromotion_deactivationdetails_btn_deactivenow);
            btnDeactiveAtExpiration = view.FindViewById<Button>(Resource.Id.fragment_yourpromotion_deactivationdetails_btn_deactivateexpiration);
            btnDeactivePackage = view.FindViewById<Button>(Resource.Id.fragment_yourpromotion_deactivationdetails_btn_deactivate_addon);

            tvPromotionDeactivationDate = view.FindViewById<TextView>(Resource.Id.fragment_yourpromotion_deactivationdetails_promotion_deactiondate);

            lvAddons = view.FindViewById<BasedOnChildrenListView>(Resource.Id.fragment_yourpromotion_deactivationdetails_addons);
            vAddonsLoader = view.FindViewById<View>(Resource.Id.fragment_yourpromotion_deactivationdetails_addons_loader);
            mContainerDeactivationAddons = view.FindViewById(Resource.Id.fragment_yourpromotion_deactivationdetails_container_addons);

            // Components are wired before the fetch starts, so the adapter exists when
            // RefreshAddons pushes data into it.
            SetupComponents();

            // The fetch runs on a thread-pool thread and is not awaited, so the view returns at
            // once and RefreshAddons marshals every view change back through RunOnUiThread.
            Task.Run(async () => await RefreshAddons());


            return view;
        }
        #endregion

        //=============================================================
        // METHODS
        //=============================================================
        #region METHODS
        private void SetupComponents()
        {
            // Starts empty; RefreshAddons later supplies the items through SetData.
            mAddonsAdapter = new PromotionAddOnsDeactivationAdapter(Activity, new PromotionAddOnsDeactivationObj[] { });
            lvAddons.Adapter = mAddonsAdapter;
            lvAddons.ItemClick += (sender, e) =>
            {
                var selectedItem = mAddonsAdapter[e.Position];
                // Tapping the already selected item does nothing; otherwise the selection moves
                // and the list redraws to show it.
                if (!selectedItem.Equals(mAddonsAdapter.SelectedAddon))
                {
                    mAddonsAdapter.SetSelectedItem(selectedItem);
                    mAddonsAdapter.NotifyDataSetChanged();
                }
            };

            // Stays disabled until RefreshAddons produces at least one adapter item.
            btnDeactivePackage.Enabled = false;
            // Each deactivation button mirrors the Enabled flag for its mode: Istant for
            // immediate, Scheduled for expiration.
            btnDeactiveNow.Enabled = mPromotion.DeactivationTypes.Istant.Enabled;

            btnDeactiveNow.Click += OpenDeactivationPopup;
                
            
            btnDeactiveAtExpiration.Enabled = mPromotion.DeactivationTypes.Scheduled.Enabled;
            
            btnDeactiveAtExpiration.Click += (s, e) =>
            {
                // On confirm, the scheduled mode is sent to the server; on success the dialog
                // closes and the host activity finishes, and on failure the error goes to
                // ExceptionProvider on the UI thread.
                ConfirmationDialog.Builder cdb = new ConfirmationDialog.Builder(mActivity);
                cdb.SetTitle(Resource.String.fragment_yourpromotion_deactivationdetails_dialog_deactivation_title);
                cdb.SetBody(Resource.String.fragment_yourpromotion_deactivationdetails_dialog_deactivation_expiration_description);
                cdb.SetBodyPosition(1);
                cdb.SetButtonText(Resource.String.dialog_common_confirm_button_text);

                ConfirmationDialog dialog = cdb.Create();
                dialog.SetButtonAction(() =>
                {
                    var request = DeactivationRequest.Create(mPhoneNumber, mPromotion.Id, mPromotion?.DeactivationTypes?.Scheduled.Mode);
                    Utility.ShowLoader(true, RequireActivity());
                    ActivePromotionLogic.Instance.ExecPromotionDeactivation(mPhoneNumber,
                            mPromotion.Id,
                            mPromotion.Title,
                            mPromotion?.DeactivationTypes?.Scheduled?.Mode)
                        .ContinueWith(arg =>
                        {
                            try
                            {
                                // Wait rethrows a faulted deactivation task, wrapped in an
                                // AggregateException, so server errors reach the catch below.
                                arg.Wait();
                                dialog.Dismiss();
                                mActivity.Finish();
                            }
                            catch (Exception ex)
                            {
                                mActivity.RunOnUiThread(() =>
                                {
                                    ExceptionProvider.Instance.ProcessServerExpection(ex);
                                });
                            }
                            finally
                            {
                                // Runs after both success and failure, so the loader is always
                                // hidden.
                                Utility.ShowLoader(false, RequireActivity());
                            }
                        });
                });

                // We log the promotion deactivation attempt
                ActivePromotionLogic.Instance.ExecLogPromotion(mPhoneNumber, mPromotion.Id, mPromotion.Title,
                    mPromotion.DeactivationTypes.Scheduled.Mode);


                // The log call above runs when the dialog opens, before the user confirms, so
                // every opening of the scheduled dialog is logged.
                dialog.Show(FragmentManager, "ConfirmationDialog");
            };

            btnDeactivePackage.Click += (s, e) =>
            {
                var selectedAddon = mAddonsAdapter.SelectedAddon;
                // The package button can be enabled with no add-on chosen; in that case a toast
                // asks for a selection instead of opening the dialog.
                if (selectedAddon == null)
                {
                    ToastHandler.ShowToast(Resource.String.addons_missing_select_item, ToastLength.Short);
                    return;
                }

                ConfirmationDialog.Builder cdb = new ConfirmationDialog.Builder(mActivity);
                cdb.SetTitle(Resource.String.fragment_yourpromotion_deactivationdetails_dialog_addon_deactivation_title);
                cdb.SetSubTitle(selectedAddon.Label);
                // The format string receives the promotion title and the renew date as its two
                // arguments.
                cdb.SetBody(GetString(Resource.String.fragment_yourpromotion_deactivationdetails_dialog_addon_deactivation_description,
                    mPromotion.Title,
                    mPromotion.RenewDate));
                cdb.SetBodyPosition(1);
                cdb.SetBodyAlignment(1);
                cdb.SetButtonText(Resource.String.dialog_common_confirm_button_text);
                cdb.SetSubTitleMarginBottom(20);
                cdb.SetSubTitleUnderline(false);

                ConfirmationDialog dialog = cdb.Create();
                dialog.SetButtonAction(() =>
                {
                    Utility.ShowLoader(true, RequireActivity());
                    // The selected add-on is identified to the server by its channel type,
                    // together with the number and the promotion id.
                    ActiveAddonLogic.Instance.ExecAddonDeactivation(mPhoneNumber,
                            mPromotion.Id,
                            selectedAddon.ChannelType)
                        .ContinueWith(arg =>
                        {
                            try
                            {
                                arg.Wait();
                                dialog.Dismiss();
                                // On success the dialog closes and the list is fetched again;
                                // RefreshAddons skips disabled add-ons, so one the server now
                                // marks disabled drops out of the list.
                                Task.Run(async () => await RefreshAddons());
                            }
                            catch (Exception ex)
                            {
                                ExceptionProvider.Instance.ProcessServerExpection(ex);
                            }
                            finally
                            {
                                Utility.ShowLoader(false, RequireActivity());
                            }
                        });
                });
                dialog.Show(FragmentManager, "ConfirmationDialog");
            };
        }

        private void OpenDeactivationPopup(object sender, EventArgs e)
        {
            // Passes the Istant mode through a null-conditional, so a missing Istant entry sends
            // null, and gives no refresh action; the finish action closes the host after a
            // successful call.
            YourPromotionsDeactivationDialog.Create(mActivity, mPromotion.Title, mPhoneNumber, mPromotion.Id,
                mPromotion.DeactivationTypes.Istant?.Mode,
                null,
                () =>
                {
                    mActivity.Finish();
                }).Show(mActivity.SupportFragmentManager, YourPromotionsDeactivationDialog.DialogTag);
        }

        private async Task RefreshAddons()
        {
            // While the fetch runs, the loader replaces the list and the package button is
            // disabled, so no add-on can be deactivated from stale data.
            Activity.RunOnUiThread(() =>
            {
                vAddonsLoader.Visibility = ViewStates.Visible;
                lvAddons.Visibility = ViewStates.Gone;
                btnDeactivePackage.Enabled = false;
            });

            Request request = Request.Create(mPhoneNumber, mPromotion.Id);
            try
            {
                mAddons = await RenlaRiaServices.GetAddOns(request);

                
                // The section is hidden when nothing can be shown. For example, two active add-ons
                // that are both disabled plus zero available ones give counts of 0 and 0, and the
                // container goes away.
                if (mAddons.AddOns.Active.Where((e)=> !e.HasBeenDisabled).Count() == 0 && mAddons.AddOns.Available.Length == 0)
                {
                    Activity.RunOnUiThread(() =>
                    {
                        mContainerDeactivationAddons.Visibility = ViewStates.Gone;
                    });
                    
                    // The return still passes through finally, which hides the loader and shows
                    // the list with the adapter's previous data.
                    return;
                }

                Activity.RunOnUiThread(() =>
                {
                    mContainerDeactivationAddons.Visibility = ViewStates.Visible;
                });
                
                // When add-ons exist only in Available, this yields an empty array: the container
                // is shown, the list is empty and the package button stays disabled.
                var items = CreateAddonsAdapterItems(mAddons);
                Activity.RunOnUiThread(() =>
                {
                    mAddonsAdapter.SetData(items);
                });
            
            }
            catch
            {
                
                // Any failure while fetching or building items hides the section and clears the
                // adapter.
                Activity.RunOnUiThread(() =>
                {
                    mContainerDeactivationAddons.Visibility = ViewStates.Gone;
                });
                
                mAddonsAdapter.SetData(new PromotionAddOnsDeactivationObj[] { });
            }
            finally
            {
                Activity.RunOnUiThread(() =>
                {
                    mAddonsAdapter.NotifyDataSetChanged();
                    // The button is re-enabled only when at least one channel item exists.
                    if (mAddonsAdapter.Count > 0)
                    {
                        btnDeactivePackage.Enabled = true;
                    }
                    vAddonsLoader.Visibility = ViewStates.Gone;
                    lvAddons.Visibility = ViewStates.Visible;
                });
            }
        }

        /// <summary>
        /// Fills in the title and renew date; OnResume calls it, so the texts are set each time the
        /// fragment returns to the foreground.
        /// </summary>
        private void RefreshUi()
        {
            Activity.RunOnUiThread(() =>
            {
                tvPromotionName.Text = mPromotion.Title;
                tvPromotionDeactivationDate.Text = mPromotion.RenewDate;
             });
        }

        private PromotionAddOnsDeactivationObj[] CreateAddonsAdapterItems(Response addons)
        {
            // Active add-ons that are not disabled are grouped by channel type, and each group
            // becomes one adapter item. For example, three add-ons on channels A, A and B yield
            // two items: A with two rows and B with one.
            var channelTypes = addons.AddOns.Active.Where(e => !e.HasBeenDisabled).GroupBy(e => e.ChannelType);
            var items = new List<PromotionAddOnsDeactivationObj>();
            if (channelTypes.Count() > 0)
            {
                foreach (var channel in channelTypes)
                {
                    // Each add-on in the group becomes a row carrying the channel key, its
                    // quantity label and its cost text.
                    var data = channel.Select(e => PromotionAddOnsDeactivationObjItem.Create(channel.Key, e.QuantityLabel, e.Cost.Value + e.Cost.Currency));
                    var item = PromotionAddOnsDeactivationObj.Create(this.Context, channel.Key, data);
                    items.Add(item);
                }
            }
            return items.ToArray();
        }
        #endregion

        //=============================================================
        // ACTIONS
        //=============================================================
        #region ACTIONS
        public override void OnResume()
        {
            base.OnResume();
            // Runs after base.OnResume so the views bound in OnCreateView are ready to be filled.
            RefreshUi();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // Uses the same keys OnCreate reads, so a recreated fragment gets its promotion and
            // phone number back.
            outState.PutObj(SAVED_INSTANCE_STATE_PROMOTION, mPromotion);
            outState.PutObj(SAVED_INSTANCE_STATE_PHONE_NUMBER, mPhoneNumber);

            base.OnSaveInstanceState(outState);
        }
        #endregion
    }
}
