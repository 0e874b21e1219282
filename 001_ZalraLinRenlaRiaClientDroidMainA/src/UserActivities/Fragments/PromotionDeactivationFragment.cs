/*
 * Shows the deactivation options for one active promotion of a phone number and runs the one the
 * user confirms. NewInstance supplies the promotion, phone number and host activity. OnCreate
 * restores the first two from the saved bundle after recreation and takes the activity from the
 * host. OnCreateView binds the views, wires the handlers in SetupComponents and then loads add-ons
 * on a background task through RefreshAddons, which sends every view change back through
 * RunOnUiThread. Deactivating the whole promotion, now or at expiry, closes the activity.
 * Deactivating an add-on reloads the add-on list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Promotions.GetAddOns;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class PromotionDeactivationFragment : BaseRenlaRiaFragment
    {
        protected override RenlaRiaTheme Theme => RenlaRiaTheme.Light;

        /// <summary>
        /// Bundle keys written by OnSaveInstanceState and read back by OnCreate, so both methods
        /// must keep using the same constants.
        /// </summary>
        const string SAVED_INSTANCE_STATE_PROMOTION = "promotion";
        const string SAVED_INSTANCE_STATE_PHONE_NUMBER = "phone_number";

        private ActivePromotionDto mPromotion;

        private string mPhoneNumber;

        private BaseUserActivity mActivity;

        private LinearLayout mLoader;

        /// <summary>
        /// The latest add-on response from the server, replaced on each successful RefreshAddons
        /// call.
        /// </summary>
        private Response mAddons;

        private PromotionAddOnsDeactivationAdapter mAddonsAdapter;

        //UI
        TextView tvPromotionName;

        TextView tvPromotionDeactivationDate;

        Button btnDeactiveNow;
        Button btnDeactiveAtExpiration;
        Button btnDeactivePackage;

        BasedOnChildrenListView lvAddons;

        View vAddonsLoader;

        View mContainerDeactivationAddons;

        /// <summary>
        /// The values are set straight on the fields, so after the system recreates the fragment
        /// they come only from the bundle that OnSaveInstanceState filled, and the activity comes
        /// from the Activity property.
        /// </summary>
        public static PromotionDeactivationFragment NewInstance(BaseUserActivity activity, string phoneNumber, ActivePromotionDto promotion)
        {
            return new PromotionDeactivationFragment() { mActivity = activity, mPromotion = promotion, mPhoneNumber = phoneNumber };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // The restore runs before base.OnCreate and before OnCreateView, because
            // SetupComponents reads mPromotion and would fail if it were still unset.
            if (savedInstanceState != null)
            {
                mPromotion = savedInstanceState.GetObj<ActivePromotionDto>(SAVED_INSTANCE_STATE_PROMOTION);
                mPhoneNumber = savedInstanceState.GetObj<string>(SAVED_INSTANCE_STATE_PHONE_NUMBER);
            }

            if (Activity != null)
                mActivity = (Activity as BaseUserActivity);

            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_promotion_deactivation, container, false);

            tvPromotionName = view.FindViewById<TextView>(Resource.Id.fragment_promotion_deactivation_title);
            btnDeactiveNow = view.FindViewById<Button>(Resource.Id.fragment_promotion_deactivation_deactive_now);
            btnDeactiveAtExpiration = view.FindViewById<Button>(Resource.Id.fragment_promotion_deactivation_deactive_scheduled);
            btnDeactivePackage = view.FindViewById<Button>(Resource.Id.fragment_promotion_deactivation_deactive_add_ons);
            tvPromotionDeactivationDate = view.FindViewById<TextView>(Resource.Id.fragment_promotion_deactivation_deactivation_date);
            lvAddons = view.FindViewById<BasedOnChildrenListView>(Resource.Id.fragment_promotion_deactivation_addons);
            vAddonsLoader = view.FindViewById<View>(Resource.Id.fragment_promotion_deactivation_addons_loader);
            mContainerDeactivationAddons = view.FindViewById(Resource.Id.fragment_promotion_deactivation_containerAddons);

            // SetupComponents has to run first, because RefreshAddons fills the adapter it creates
            // and enables the package button it wires.
            SetupComponents();
            Task.Run(async () => await RefreshAddons());

            return view;
        }

        private void SetupComponents()
        {
            // The adapter starts with an empty array, so the list shows nothing until
            // RefreshAddons hands it data.
            mAddonsAdapter = new PromotionAddOnsDeactivationAdapter(Activity, new PromotionAddOnsDeactivationObj[0]);
            lvAddons.Adapter = mAddonsAdapter;
            lvAddons.ItemClick += (sender, e) =>
            {
                var item = mAddonsAdapter[e.Position];

                // Tapping the row that is already selected changes nothing; any other row becomes
                // the single selection, and the list is redrawn so it shows the change.
                if (!item.Equals(mAddonsAdapter.SelectedAddon))
                {
                    mAddonsAdapter.SetSelectedItem(item);
                    mAddonsAdapter.NotifyDataSetChanged();
                }
            };

            // The package button stays off until RefreshAddons finds at least one adapter item.
            btnDeactivePackage.Enabled = false;

            // Each whole-promotion button is enabled only when the server's deactivation types
            // mark that option as enabled.
            btnDeactiveNow.Enabled = mPromotion.DeactivationTypes.Istant.Enabled;
            btnDeactiveNow.Click += (sender, e) =>
            {

                var builder = new ConfirmationDialog.Builder(mActivity)
                .SetTitle(Resource.String.promotion_detail_deactivation_now_title)
                .SetBody(Resource.String.promotion_detail_deactivation_now_text)
                .SetBodyPosition(1)
                    .SetButtonText(Resource.String.promotion_detail_deactivation_titleConfirm);

                var dialog = builder.Create();

                dialog.SetButtonAction(() =>
                {
                    var loading = MyProgressDialog.CreateSimple(mActivity);
                    // The continuation runs after the request completes. arg.Wait() rethrows a
                    // failed request as an AggregateException, so a failure skips Finish and
                    // reaches the catch, where it is reported on the UI thread.
                    ActivePromotionLogic.Instance.ExecPromotionDeactivation(mPhoneNumber, mPromotion.Id, mPromotion.Title, mPromotion.DeactivationTypes.Istant.Mode).ContinueWith((arg) =>
                    {
                        try
                        {
                            arg.Wait();
                            dialog.Dismiss();
                            mActivity.Finish();
                        }
                        catch (Exception ex)
                        {
                            mActivity.RunOnUiThread(() =>
                            {
                                ExceptionProvider.Instance.ProcessServerExpection(ex, true);
                            });
                        }
                        finally
                        {
                            // In finally, so the progress dialog closes on success and on failure
                            // alike.
                            loading.Dismiss();
                        }
                    });
                });

                dialog.Show(FragmentManager, nameof(ConfirmationDialog));

                // The log call runs on every button click, before the user confirms, so a dialog
                // that is cancelled is still logged.
                ActivePromotionLogic.Instance.ExecLogPromotion(mPhoneNumber, mPromotion.Id, mPromotion.Title, mPromotion.DeactivationTypes.Istant?.Mode);

            };

            btnDeactiveAtExpiration.Enabled = mPromotion.DeactivationTypes.Scheduled.Enabled;
            btnDeactiveAtExpiration.Click += (sender, e) =>
            {
                var builder = new ConfirmationDialog.Builder(mActivity)
                .SetTitle(Resource.String.promotion_detail_deactivation_scheduled_title)
                .SetBody(Resource.String.promotion_detail_deactivation_scheduled_text)
                .SetBodyPosition(1)
                .SetButtonText(Resource.String.promotion_detail_deactivation_titleConfirm);

                var dialog = builder.Create();

                dialog.SetButtonAction(() =>
                {
                        var loading = MyProgressDialog.CreateSimple(mActivity);
                    // Same flow as the immediate case, but it passes the scheduled mode, so on
                    // success the activity also closes.
                    ActivePromotionLogic.Instance.ExecPromotionDeactivation(mPhoneNumber, mPromotion.Id, mPromotion.Title, mPromotion?.DeactivationTypes?.Scheduled?.Mode).ContinueWith((arg) =>
                        {
                            try
                            {
                                arg.Wait();
                                dialog.Dismiss();
                                mActivity.Finish();
                            }
                            catch (Exception ex)
                            {
                                mActivity.RunOnUiThread(() =>
                                {
                                    ExceptionProvider.Instance.ProcessServerExpection(ex, true);
                                });
                            }
                            finally
                            {
                                loading.Dismiss();
                            }
                        });
                    });

                // Here the log call comes before the dialog is shown, but it too runs whether or
                // not the user confirms.
                ActivePromotionLogic.Instance.ExecLogPromotion(mPhoneNumber, mPromotion.Id, mPromotion.Title, mPromotion.DeactivationTypes.Scheduled.Mode);

                dialog.Show(FragmentManager, nameof(ConfirmationDialog));
            };

            btnDeactivePackage.Click += (sender, e) =>
            {
                var selectedAddon = mAddonsAdapter.SelectedAddon;

                // With no add-on selected the user only gets a toast, and no dialog opens.
                if (selectedAddon == null)
                {
                    Toast.MakeText(Context, Resource.String.unsubscribe_add_ons_select, ToastLength.Short).Show();
                    return;
                }

                // The body string is filled with the promotion title and the renew date, which is
                // the same value RefreshUi shows as the deactivation date.
                var body = GetString(Resource.String.promotion_detail_deactivation_addons_body, (mPromotion as PromotionDto).Title, mPromotion.RenewDate);

                var builder = new ConfirmationDialog.Builder(mActivity)
              .SetTitle(Resource.String.promotion_detail_deactivation_addons_title)
                .SetSubTitle(selectedAddon.Label)
                .SetBody(body)
                .SetBodyPosition(1)
                .SetBodyAlignment(1)
                .SetButtonText(Resource.String.promotion_detail_deactivation_titleConfirm)
                .SetSubTitleMarginBottom(20)
                .SetSubTitleUnderline(false);

                var dialog = builder.Create();

                dialog.SetButtonAction(() =>
                {
                    var loading = MyProgressDialog.CreateSimple(mActivity);
                    // selectedAddon was captured when the button was clicked, so a selection made
                    // while the dialog is open does not change which channel is deactivated.
                    ActiveAddonLogic.Instance.ExecAddonDeactivation(mPhoneNumber, mPromotion.Id, selectedAddon.ChannelType).ContinueWith((arg) =>
                    {
                        try
                        {
                            arg.Wait();

                            dialog.Dismiss();
                            // Unlike the whole-promotion paths, success keeps the screen open and
                            // reloads the add-ons so the list shows the server's new state.
                            Task.Run(async () => await RefreshAddons());
                        }
                        catch (Exception ex)
                        {
                            mActivity.RunOnUiThread(() =>
                            {
                                ExceptionProvider.Instance.ProcessServerExpection(ex, true);
                            });
                        }
                        finally
                        {
                            loading.Dismiss();
                        }
                    });
                });

                dialog.Show(FragmentManager, nameof(ConfirmationDialog));
            };
        }

        /// <summary>
        /// Called on a thread-pool task, both from OnCreateView and after an add-on deactivation.
        /// The server call runs off the UI thread, and every view change is posted through
        /// RunOnUiThread.
        /// </summary>
        private async Task RefreshAddons()
        {
            Activity.RunOnUiThread(() =>
            {
                vAddonsLoader.Visibility = ViewStates.Visible;
                lvAddons.Visibility = ViewStates.Gone;
                btnDeactivePackage.Enabled = false;
            });

            var request = Request.Create(mPhoneNumber, mPromotion.Id);
            try
            {
                mAddons = await RenlaRiaServices.GetAddOns(request);

                // The section is kept if there is at least one active add-on not yet disabled, or
                // any available one. For example, two active add-ons that are both disabled and an
                // empty Available list hide the section.
                var hasAddon = mAddons.AddOns.Active.Count(e => !e.HasBeenDisabled) > 0 || mAddons.AddOns.Available.Length > 0;

                if (!hasAddon)
                {
                    Activity.RunOnUiThread(() =>
                    {
                        mContainerDeactivationAddons.Visibility = ViewStates.Gone;
                    });
                    // Returning inside try still runs finally, which redraws the list and hides
                    // the loader. Because SetData is skipped here, the adapter keeps whatever data
                    // it held before.
                    return;
                }

                Activity.RunOnUiThread(() =>
                {
                    mContainerDeactivationAddons.Visibility = ViewStates.Visible;
                });

                // The items are built only from active add-ons. A response with only available
                // ones shows the container, but the adapter can stay empty and the package button
                // stays disabled.
                mAddonsAdapter.SetData(CreateAddonsAdapterItems(mAddons));
            }
            catch
            {
                // Any failure of the request or the parsing hides the section and empties the
                // adapter, so no stale add-on can be selected.
                Activity.RunOnUiThread(() =>
                {
                    mContainerDeactivationAddons.Visibility = ViewStates.Gone;
                });

                mAddonsAdapter.SetData(new PromotionAddOnsDeactivationObj[0]);

            }
            finally
            {
                Activity.RunOnUiThread(() =>
                {
                    mAddonsAdapter.NotifyDataSetChanged();
                    // The button is enabled again only when the adapter holds items. The button
                    // was disabled at the start of this method.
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
        /// Runs from OnResume, so the title and date are written each time the fragment comes back
        /// to the foreground.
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
            // Active add-ons that have not been disabled are grouped by ChannelType. For example,
            // enabled add-ons on channels A, A and B give two groups, with two entries under A and
            // one under B.
            var cTest = addons.AddOns.Active.Where(e => !e.HasBeenDisabled).GroupBy(e => e.ChannelType);

            var test = new List<PromotionAddOnsDeactivationObj>();

            if (cTest.Count() > 0)
            {
                foreach (var channel in cTest)
                {
                    // Each add-on becomes one sub-item with its quantity label and a price made of
                    // the cost value followed directly by the currency, for example value 5 and
                    // currency "€" give "5€".
                    var items = channel.Select(e => PromotionAddOnsDeactivationObjItem.Create(Context, channel.Key, e.QuantityLabel, $"{e.Cost.Value}{e.Cost.Currency}"));
                    // There is one adapter object per channel, holding that channel's sub-items.
                    // An empty grouping yields an empty array.
                    var item = PromotionAddOnsDeactivationObj.Create(Context, channel.Key, items);

                    test.Add(item);
                }
            }

            return test.ToArray();
        }

        public override void OnResume()
        {
            base.OnResume();
            RefreshUi();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // These two values are what OnCreate reads back on recreation. The activity reference
            // is not saved and is restored from the host instead.
            outState.PutObj<ActivePromotionDto>(SAVED_INSTANCE_STATE_PROMOTION, mPromotion);
            outState.PutObj<string>(SAVED_INSTANCE_STATE_PHONE_NUMBER, mPhoneNumber);
            base.OnSaveInstanceState(outState);
        }
    }
}
