/*
 * Sets up an automatic top-up for a SIM. It loads threshold and amount choices from
 * RechargeAmountLogic, lets the user pick a SIM, a threshold, an amount and a stored credit card
 * from a pager, then sends an ActiveAutomaticRecharge request. The threshold list is fetched
 * first, and its first entry drives the fetch of the amount list; picking a SIM restarts that
 * chain and picking a threshold refetches the amounts. After a successful request the
 * automatic-config data is synchronized and the host activity receives the chosen card before
 * moving on. CallbackCartaSi handles a card registration result: it stores the new card, refreshes
 * the pager and runs the same activation with it.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Activities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Interfaces;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync.Concretes;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Logs;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments {
    public class TopUpAutomaticConfigAssociatonFragment : ProgressChildFragment, ICartaSiCallback {
        /// <summary>
        /// The card list is read once here; OnCreate builds the pager adapter from it, and
        /// RefreshAdapter later reloads it from CreditCardLogic.
        /// </summary>
        public static TopUpAutomaticConfigAssociatonFragment NewInstance() {
            return new TopUpAutomaticConfigAssociatonFragment() {
                creditCards = CreditCardLogic.Instance.Get()
            };
        }

        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            // Falls back to the base class's SelectedSim only when this instance has no SIM chosen
            // yet.
            if (selectedSim == null) {
                selectedSim = SelectedSim;
            }

            // The adapter is built before any view exists so that SetupComponents can attach it to
            // the pager.
            adapter = new CreditCardsPagerAdapter(ChildFragmentManager, creditCards);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            var view = inflater.Inflate(Resource.Layout.fragment_top_up_automatic_config_association, container, false);

            tvSimSelector = view.FindViewById<TextView>(Resource.Id.tvSimSelector);
            tvTopUpAmountSelector = view.FindViewById<TextView>(Resource.Id.tvTopUpAmountSelector);
            tvTopUpThresholdSelector = view.FindViewById<TextView>(Resource.Id.tvTopUpThresholdSelector);
            btnConfigure = view.FindViewById<Button>(Resource.Id.btnConfigure);
            vwPager = view.FindViewById<ViewPager>(Resource.Id.vwPaymentMethods);
            pageIndicator = view.FindViewById<CirclePageIndicator>(Resource.Id.cpIndicator);

            // Every amount query uses this number, so it must be set before GetThresholdList
            // starts.
            _phoneNumber = selectedSim != null ? selectedSim.PhoneNumber : DefaultNumber;

            SetupComponents();

            // Not awaited, so the view is returned at once. The labels are filled by RefreshUi
            // once both the threshold and amount lists have arrived.
            GetThresholdList();

            return view;
        }

        private void SetupComponents() {
            tvSimSelector.Click += TvSimSelector_Click;
            tvTopUpAmountSelector.Click += TvTopUpAmountSelector_Click;
            tvTopUpThresholdSelector.Click += TvTopUpThresholdSelector_Click;
            btnConfigure.Click += BtnConfigure_Click;

            vwPager.Adapter = adapter;
            pageIndicator.SetViewPager(vwPager);
            // Opens on the last page, e.g. with three pages the index is 2.
            vwPager.SetCurrentItem(adapter.Count - 1, false);
        }

        private async Task GetThresholdList() {
            var loader = MyProgressDialog.CreateSimple(Activity);
            loader.Show();

            try {
                // The empty third argument asks for the threshold list rather than amounts for a
                // given threshold.
                IEnumerable<RechargeAmount> amounts = await RechargeAmountLogic.Instance.GetAsync(RechargeType.Automatic, _phoneNumber, "");

                thresholdAmounts = new string[amounts.Count()];

                for (int i = 0; i < amounts.Count(); i++) {
                    // Each entry is the value followed directly by the currency, e.g. value "10"
                    // with currency "€" gives "10€". Later code strips "€" to recover the number.
                    thresholdAmounts[i] = $"{amounts.ElementAt(i).Value}{amounts.ElementAt(i).AmountCurrency}";
                }

                // The amount list depends on a threshold, so it is fetched only after the
                // thresholds exist. The first threshold is used as the default.
                GetAmountsList();
            } catch (Exception ex) {
                loader.Dismiss();
                ExceptionProvider.Instance.ProcessServerExpection(ex);
            } finally {
                loader.Dismiss();
            }
        }
        private async Task GetAmountsList() {
            var loader = MyProgressDialog.CreateSimple(Activity);
            loader.Show();

            try {
                // The first threshold with "€" removed, e.g. "5€" becomes "5". An empty threshold
                // list makes ElementAt(0) throw, and the catch below handles it.
                IEnumerable<RechargeAmount> amounts = await RechargeAmountLogic.Instance.GetAsync(RechargeType.Automatic, _phoneNumber, thresholdAmounts.ElementAt(0).Replace("€", ""));

                this.amounts = amounts;
                listAmounts = new string[amounts.Count()];

                for (int i = 0; i < amounts.Count(); i++) {
                    listAmounts[i] = $"{amounts.ElementAt(i).Value}{amounts.ElementAt(i).AmountCurrency}";
                }

                // Defaults both selections to the first entries so the form is complete without
                // any user input.
                selectedAmount = this.amounts.ElementAt(0);

                threshold = thresholdAmounts[0];

                RefreshUi();
            } catch (Exception ex) {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
            } finally {
                loader.Dismiss();
            }
        }

        void TvSimSelector_Click(object sender, System.EventArgs e) {
            // Runs when the SIM dialog returns. It switches the phone number used by the queries
            // and reloads both lists for that SIM.
            Action<UserSim> callback = (obj) => {
                selectedSim = obj;
                tvSimSelector.Text = selectedSim != null ? selectedSim.NickName : DefaultNumber;
                _phoneNumber = obj.PhoneNumber;
                GetThresholdList();
            };

            SimFastSelectorDialog
                .NewInstance(Activity, Resource.String.TopUpSimSelectorTitle, selectedSim, callback)
                .Show(FragmentManager, "SimFastSelectorDialog");
        }
        private void TvTopUpThresholdSelector_Click(object sender, System.EventArgs e) {
            // The dialog returns the formatted string, e.g. "5€". Amounts depend on the threshold,
            // so they are fetched again.
            Action<string> callback = (obj) => {
                threshold = obj;
                tvTopUpThresholdSelector.Text = threshold;

                CallAmounts();
            };

            ThresholdSelectorDialog
                .NewInstance(Activity, thresholdAmounts, Resource.String.TopUpThresholdSelectorTitle, callback)
                .Show(FragmentManager, "ThresholdSelectorDialog");
        }

        private void TvTopUpAmountSelector_Click(object sender, System.EventArgs e) {
            Action<RechargeAmount> callback = (obj) => {
                selectedAmount = obj;
                RefreshUi();
            };

            TopUpAmountFastSelectorDialog
                .NewInstance(Activity, amounts, Resource.String.TopUpAmountSelectorTitle, callback)
                .Show(FragmentManager, "TopUpAmountFastSelectorDialog");
        }

        /// <summary>
        /// Replaces the amount list for the newly chosen threshold and selects its first entry. It
        /// writes the amount label directly instead of going through RefreshUi.
        /// </summary>
        private async Task CallAmounts() {
            amounts = await RechargeAmountLogic.Instance.GetAsync(RechargeType.Automatic, _phoneNumber, threshold.Replace("€", ""));
            selectedAmount = amounts.FirstOrDefault();
            tvTopUpAmountSelector.Text = $"{selectedAmount.Value}{selectedAmount.AmountCurrency}";
        }

        private void BtnConfigure_Click(object sender, EventArgs e) {
            // The card comes from the fragment on the pager's current page, so whichever card the
            // user has swiped to is the one activated.
            ExecActiveAutomaticRecharge((adapter.GetItem(vwPager.CurrentItem) as CreditCardFragment).GetCreditCard());
        }

        private void ExecActiveAutomaticRecharge(CreditCardInfo creditCard) {
            // The phone is taken from selectedSim, not _phoneNumber. Checks run in order (phone,
            // card, amount), and the first one that fails shows a toast and stops.
            string phoneNumber = selectedSim != null ? selectedSim.PhoneNumber : DefaultNumber;

            if (string.IsNullOrWhiteSpace(phoneNumber)) {
                Toast.MakeText(Activity, Resource.String.TopUpConfigAssociationValidationSimRequired, ToastLength.Short).Show();
                return;
            } else
            if (creditCard == null) {
                Toast.MakeText(Activity, Resource.String.TopUpConfigAssociationValidationCreditCardRequired, ToastLength.Short).Show();
                return;
            } else
            if (selectedAmount == null) {
                Toast.MakeText(Activity, Resource.String.TopUpConfigAssociationValidationAmountRequired, ToastLength.Short).Show();
                return;
            }

            // The request carries plain numbers read back from the labels, e.g. "20€" becomes
            // "20". This overwrites selectedAmount.Value.
            selectedAmount.Value = tvTopUpAmountSelector.Text.Replace("€", "");
            threshold = tvTopUpThresholdSelector.Text.Replace("€", "");

            // Cancelled in the finally below whether the request and sync succeed or fail.
            var dialog = MyProgressDialog.CreateSimple(Activity);

            var req = ActiveAutomaticRecharge.Request.Create(
                phoneNumber,
                creditCard.ContractId,
                selectedAmount.Value,
                threshold.Replace("€", ""));

            RenlaRiaServices.ActiveAutomaticRecharge(req)
                .ContinueWith(async arg => {
                    try {
                        // Wait rethrows a failed request, so control reaches the catch and no
                        // synchronization runs.
                        arg.Wait();

                        // Synchronizes the automatic-config data only after the server has
                        // accepted the request, so the next page sees the new configuration.
                        await new Synchronizer((BaseRenlaRiaActivity)Activity, new TopUpAutomaticConfigsSync(Activity)).Start();

                        // The continuation runs off the UI thread, so the activity call and
                        // navigation are posted back to it.
                        Activity.RunOnUiThread(() => {
                            (Activity as ITopUpConfigurationActivity).SetCreditCard(creditCard);
                            GoToNextPage();
                        });
                    } catch (Exception ex) {
                        Activity.RunOnUiThread(() => {
                            ExceptionProvider.Instance.ProcessServerExpection(ex);
                        });
                    } finally {
                        dialog.Cancel();
                    }
                });
        }

        private void RefreshUi() {
            Activity.RunOnUiThread(() => {
                // While no threshold has been chosen, the first loaded threshold is shown.
                tvTopUpThresholdSelector.Text = threshold ?? thresholdAmounts.ElementAt(0);
                tvSimSelector.Text = selectedSim != null ? selectedSim.NickName : DefaultNumber;
                tvTopUpAmountSelector.Text = selectedAmount != null ? selectedAmount.AmountValue + selectedAmount.AmountCurrency : String.Empty;
            });
        }

        public override void OnResume() {
            base.OnResume();
        }

        /// <summary>
        /// Reloads the cards from storage and jumps to the last page. It is called after a
        /// registration so the new card appears in the pager.
        /// </summary>
        public void RefreshAdapter() {
            adapter.SetCreditCards(CreditCardLogic.Instance.Get());
            adapter.NotifyDataSetChanged();
            vwPager.SetCurrentItem(adapter.Count - 1, false);
        }

        /// <summary>
        /// An empty or whitespace payment code does nothing: no request is made and no dialog is
        /// created.
        /// </summary>
        public void CallbackCartaSi(Context context, string paymentCode) {
            if (!string.IsNullOrWhiteSpace(paymentCode)) {
                var dialog = MyProgressDialog.CreateSimple(context);

                var req = GetCreditCardRegistrationResult.Request.Create(paymentCode);
                RenlaRiaServices
                    .GetCreditCardRegisterResult(req)
                    .ContinueWith(arg => {
                        CreditCardInfo creditCard = null;

                        try {
                            // Result rethrows a failed request. creditCard then stays null, so the
                            // finally refreshes the pager but skips activation.
                            var response = arg.Result;
                            creditCard = CreditCardInfo.Create(response.CreditCard);
                            CreditCardLogic.Instance.Add(creditCard);
                        } catch (Exception ex) {
                            (context as Activity).RunOnUiThread(() => {
                                ExceptionProvider.Instance.ProcessServerExpection(ex);
                            });
                        } finally {
                            (context as Activity).RunOnUiThread(() => {
                                // Runs whether registration succeeded or failed. The pager refresh
                                // and dialog cancel always happen, and activation runs only for a
                                // card that was created and stored.
                                RefreshAdapter();
                                dialog.Cancel();

                                if (creditCard != null) {
                                    ExecActiveAutomaticRecharge(creditCard);
                                }
                            });
                        }
                    });
            }
        }

        /// <summary>
        /// Supplies the CreditCardFragment pages read by BtnConfigure_Click.
        /// </summary>
        private CreditCardsPagerAdapter adapter;

        /// <summary>
        /// The chosen amount. Its Value is overwritten from the label just before the activation
        /// request.
        /// </summary>
        private RechargeAmount selectedAmount;
        private IEnumerable<CreditCardInfo> creditCards;
        UserSim selectedSim;
        /// <summary>
        /// The amounts for the current threshold. They are shown in the amount dialog and replaced
        /// whenever the threshold or SIM changes.
        /// </summary>
        IEnumerable<RechargeAmount> amounts;

        /// <summary>
        /// Formatted "value+currency" strings from the first query. Index 0 is the default
        /// threshold.
        /// </summary>
        string[] thresholdAmounts;
        /// <summary>
        /// The chosen threshold. It may still carry the "€" suffix, which every use strips before
        /// sending.
        /// </summary>
        string threshold;
        string[] listAmounts;

        /// <summary>
        /// The number used for the threshold and amount queries. It is updated when a SIM is
        /// picked.
        /// </summary>
        private string _phoneNumber;

        Button btnConfigure;
        TextView tvSimSelector;
        TextView tvTopUpAmountSelector;
        TextView tvTopUpThresholdSelector;
        CirclePageIndicator pageIndicator;
        ViewPager vwPager;
    }
}
