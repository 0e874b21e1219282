/*
 * Lets the user pick a SIM and one of the stored credit cards, then activates fast recharge for
 * that number with the card's contract. Cards come from CreditCardLogic at creation and feed a
 * pager adapter, whose current page gives the chosen card. Configure runs ExecActiveFastRecharge,
 * which on success syncs fast-recharge configs, hands the card to the host
 * ITopUpConfigurationActivity and moves to the next page. As ICartaSiCallback, it receives the
 * payment code after card registration, stores the new card, reloads the pager and runs the same
 * activation with that card.
 */
using System;
using System.Collections.Generic;
using AndroidApp = Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.App;
using AndroidX.ViewPager.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Interfaces;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync.Concretes;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.CreditCard;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class TopUpFastConfigAssociatonFragment : ProgressChildFragment, ICartaSiCallback
    {
        private UserSim selectedSim;
        /// <summary>
        /// A snapshot taken in NewInstance; later changes appear only through RefreshAdapter.
        /// </summary>
        private IEnumerable<CreditCardInfo> creditCards;
        private CreditCardsPagerAdapter adapter;
        private Button btnConfigure;
        private TextView tvSimSelector;
        private CirclePageIndicator pageIndicator;
        private ViewPager vwPager;

        public static TopUpFastConfigAssociatonFragment NewInstance()
        {
            return new TopUpFastConfigAssociatonFragment {
                creditCards = CreditCardLogic.Instance.Get()
            };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Keeps a SIM already chosen on this instance; otherwise it starts from the inherited
            // SelectedSim.
            if (selectedSim == null)
            {
                selectedSim = SelectedSim;
            }

            adapter = new CreditCardsPagerAdapter(ChildFragmentManager, creditCards);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.fragment_topup_config_assoc_start, container, false);

            tvSimSelector = v.FindViewById<TextView>(Resource.Id.tvSimSelector);
            btnConfigure = v.FindViewById<Button>(Resource.Id.btnConfigure);

            vwPager = v.FindViewById<ViewPager>(Resource.Id.vwPager);
            pageIndicator = v.FindViewById<CirclePageIndicator>(Resource.Id.pageIndicator);

            SetupComponents();

            return v;
        }

        private void SetupComponents()
        {
            tvSimSelector.Click += TvSimSelector_Click;
            btnConfigure.Click += BtnConfigure_Click;

            vwPager.Adapter = adapter;
            pageIndicator.SetViewPager(vwPager);
            // Opens on the last item: with three cards, Count is 3 and page index 2 is shown.
            vwPager.SetCurrentItem(adapter.Count - 1, false);
        }

        private void TvSimSelector_Click(object sender, EventArgs e)
        {
            // Runs when the dialog returns a SIM, replacing the selection and updating the
            // selector's label.
            Action<UserSim> callback = (obj) =>
            {
                selectedSim = obj;
                RefreshUi();
            };

            SimFastSelectorDialog
                .NewInstance(Activity, Resource.String.phoneselector_title, selectedSim, callback)
                .Show(FragmentManager, nameof(SimFastSelectorDialog));
        }

        private void BtnConfigure_Click(object sender, EventArgs e)
        {
            // Reads the card from the page currently shown. A page holding no card yields null,
            // which ExecActiveFastRecharge rejects with a toast.
            ExecActiveFastRecharge((adapter.GetItem(vwPager.CurrentItem) as CreditCardFragment).GetCreditCard());
        }

        private void ExecActiveFastRecharge(CreditCardInfo creditCard)
        {
            // Falls back to DefaultNumber when no SIM is selected. A blank result stops here with
            // a toast, before any network call.
            string phoneNumber = selectedSim != null ? selectedSim.PhoneNumber : DefaultNumber;
            if (string.IsNullOrWhiteSpace(phoneNumber))
            {
                Toast.MakeText(Activity, Resource.String.toast_noselectedsim, ToastLength.Short).Show();
                return;
            }

            if (creditCard == null)
            {
                Toast.MakeText(Activity, Resource.String.toast_nocreditcard, ToastLength.Short).Show();
                return;
            }

            var dialog = MyProgressDialog.CreateSimple(Activity);

            RenlaRiaServices
                .ActiveFastRecharge(ActiveFastRecharge.Request.Create(phoneNumber, creditCard.ContractId))
                .ContinueWith(async arg =>
                {
                    try
                    {
                        // Wait rethrows a failed activation, wrapped in AggregateException, so the
                        // sync and page change run only after the server accepted it.
                        arg.Wait();

                        // The sync finishes before the page change, and a sync failure lands in
                        // the same catch.
                        await new TopUpFastConfigsSync(Activity)
                            .Execute();

                        Activity.RunOnUiThread(() => {
                            (Activity as ITopUpConfigurationActivity).SetCreditCard(creditCard);
                            GoToNextPage();
                        });
                        // The finally block still runs after this return and cancels the dialog.
                        return;
                    }
                    catch (Exception ex) {
                        Activity.RunOnUiThread(() => {
                            ExceptionProvider.Instance.ProcessServerExpection(ex);
                        });
                    }
                    finally {
                        dialog.Cancel();
                    }
                });
        }

        private void RefreshUi()
        {
            Activity.RunOnUiThread(() =>
            {
                tvSimSelector.Text = selectedSim != null ? selectedSim.NickName : DefaultNumber;
            });
        }

        public override void OnResume()
        {
            base.OnResume();
            RefreshUi();
        }

        /// <summary>
        /// Reloads the full list from CreditCardLogic and jumps to the last page without animation.
        /// </summary>
        public void RefreshAdapter()
        {
            adapter.SetCreditCards(CreditCardLogic.Instance.Get());
            adapter.NotifyDataSetChanged();
            vwPager.SetCurrentItem(adapter.Count - 1, false);
        }

        public void CallbackCartaSi(Context context, string paymentCode)
        {
            // A null or blank payment code does nothing: no dialog and no request.
            if (!string.IsNullOrWhiteSpace(paymentCode))
            {
                var dialog = MyProgressDialog.CreateSimple(context);
                var request = GetCreditCardRegistrationResult.Request.Create(paymentCode);
                RenlaRiaServices
                    .GetCreditCardRegisterResult(request)
                    .ContinueWith(arg =>
                    {
                        // Stays null if the request, the conversion or the store throws, and that
                        // skips the activation below.
                        CreditCardInfo creditCard = null;

                        try
                        {
                            var response = arg.Result;

                            creditCard = CreditCardInfo.Create(response.CreditCard);
                            CreditCardLogic.Instance.Add(creditCard);
                        }
                        catch (Exception ex)
                        {
                            Activity.RunOnUiThread(() => {
                                ExceptionProvider.Instance.ProcessServerExpection(ex);
                            });
                        }
                        finally
                        {
                            (context as AndroidApp.Activity).RunOnUiThread(() => {
                                // In the finally, the pager is reloaded and the dialog closed
                                // whether registration succeeded or failed.
                                RefreshAdapter();
                                dialog.Cancel();

                                if(creditCard != null) {
                                    // Uses the new card directly rather than the pager's current
                                    // page, with the selected SIM or DefaultNumber.
                                    ExecActiveFastRecharge(creditCard);
                                }
                            });
                        }
                    });
            }
        }
    }
}
