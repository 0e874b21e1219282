/*
 * Asks the user to confirm activation of a promotion on a given SIM, showing its title, its HTML
 * description and any incompatible promotions. Confirming requires the conditions checkbox, then
 * calls AvailablePromotionLogic with the SIM's phone number and the promotion id and title. On
 * success it sends a broadcast, runs the optional success callback and dismisses. In every outcome
 * it refreshes mainChild and hides the loader. The IPromotionsView members offer a second path in
 * which a presenter reports progress, success, errors and page updates back to this dialog.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Functionality.Promotions.MVP;
using ZalraLin.RenlaRia.Common.Functionality.Promotions;
using ZalraLin.RenlaRia.Common.Models;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions.GetAvailablePromotions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class PromotionActivationDialog : BaseRenlaRiaDialog, IPromotionsView
    {
        public const string DialogTag = nameof(PromotionActivationDialog);

        /// <summary>
        /// The promotion must be set before the view or the Title is built, because both read its
        /// properties without a null check.
        /// </summary>
        private AvailablePromotionDto mPromotion;
        private UserSim mSim;
        /// <summary>
        /// Optional. It runs on the UI thread after a successful confirm, and directly from
        /// AfterActivationActions.
        /// </summary>
        private Action mOnSuccessfullActivation;
        private Action<IPromotionsView, RequestActivePromotion> proceedWithActivation;

        /// <summary>
        /// Assigned by the caller. When it is set, its data is reloaded after activation finishes
        /// and in UpdatePage.
        /// </summary>
        public AvailablePromotionsFragment mainChild;

        protected override int ContentLayoutId => Resource.Layout.dialog_promotion_activation;

        /// <summary>
        /// When the promotion has incompatible promos, the title switches to the activation title.
        /// Otherwise the details subtitle is used.
        /// </summary>
        protected override string Title
        {
            get
            {
                if (mPromotion.HasIncompatiblePromos)
                {
                    return GetString(Resource.String.activation_title);
                }
                return GetString(Resource.String.promotiondetails_subtitle);
            }
        }

        protected override RenlaRiaThemeEnum DialogTheme => RenlaRiaThemeEnum.Dark;

        public static PromotionActivationDialog NewInstance(Context context, AvailablePromotionDto promotion,
            UserSim sim, Action<IPromotionsView, RequestActivePromotion> proceedWithActivation = null,
            Action onSuccessfullActivation = null)
        {
            return new PromotionActivationDialog(context)
            {
                mPromotion = promotion,
                mSim = sim,
                mOnSuccessfullActivation = onSuccessfullActivation,
                proceedWithActivation = proceedWithActivation
            };
        }

        public PromotionActivationDialog(Context context) : base(context)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            tvPromotionName = view.FindViewById<TextView>(Resource.Id.tvPromotionName);
            tvPromotionDescription = view.FindViewById<TextView>(Resource.Id.tvPromotionDescription);
            btnConfirm = view.FindViewById<Button>(Resource.Id.btnConfirm);
            tvReadConditionsAndDetails = view.FindViewById<TextView>(Resource.Id.tvReadConditionsAndDetails);
            lvIncompatiblePromos = view.FindViewById<ListView>(Resource.Id.lvIncompatiblePromos);
            vIncompatiblePromosContainer = view.FindViewById(Resource.Id.incompatiblePromosContainer);
            cbConditionAcceptance = view.FindViewById<CheckBox>(Resource.Id.cbConditionAcceptance);

            // vContent comes from the base dialog. Placing it below the toolbar stops the content
            // from overlapping the toolbar.
            RelativeLayout.LayoutParams llp = (RelativeLayout.LayoutParams)vContent.LayoutParameters;
            llp.AddRule(LayoutRules.Below, Resource.Id.vToolbar);
            vContent.LayoutParameters = llp;

            SetupComponents();

            return view;
        }

        private void SetupComponents()
        {
            tvPromotionName.Text = mPromotion.Title;
            tvPromotionDescription.TextFormatted = GeneralTools.FromHtml(mPromotion.Description);
            tvReadConditionsAndDetails.PaintFlags |= PaintFlags.UnderlineText;

            // Inside PromotionDetailsActivity the details are already on screen, so the link only
            // closes the dialog. Elsewhere it opens that activity with the promotion id and phone
            // number as extras, then closes.
            tvReadConditionsAndDetails.Click += (sender, e) =>
            {
                if (Activity is PromotionDetailsActivity)
                {
                    Dismiss();
                }
                else
                {
                    Intent intent = new Intent(Activity, typeof(PromotionDetailsActivity));
                    intent.PutExtra("EXTRA_KEY_PROMOTION_ID", mPromotion?.Id);
                    intent.PutExtra("EXTRA_KEY_PHONE_NUMBER", mSim?.PhoneNumber);
                    StartActivity(intent);
                }
                Dismiss();
            };

            // Each incompatible promo becomes a bulleted line. For example, the name "X" is shown
            // as "• X". When there are none, the whole container is hidden, not left empty.
            if (mPromotion.HasIncompatiblePromos)
            {
                lvIncompatiblePromos.Adapter = new ArrayAdapter<string>(context, Resource.Layout.listview_text_template, Resource.Id.tv_title,
                    mPromotion.IncompatiblePromos.Select((IncompatiblePromoDto e) => "• " + e.Name).ToArray());
                vIncompatiblePromosContainer.Visibility = ViewStates.Visible;
            } else
            {
                vIncompatiblePromosContainer.Visibility = ViewStates.Gone;
            }

            btnConfirm.Click += (sender, e) => {
                // Without the accepted checkbox, only a toast is shown and no request is sent.
                if (!cbConditionAcceptance.Checked)
                {
                    ToastHandler.ShowToast(Resource.String.activation_accept_conditions_request, ToastLength.Short);
                    return;
                }
                Utility.ShowLoader(true, null);
                // The continuation may run off the UI thread, which is why every view or dialog
                // call below is wrapped in RunOnUiThread.
                AvailablePromotionLogic.Instance.ExecPromotionActivation(mSim?.PhoneNumber, mPromotion?.Id, mPromotion?.Title).ContinueWith(delegate (Task<bool> obj)
                {
                    try
                    {
                        // Wait rethrows a faulted task's exception wrapped in an
                        // AggregateException, so a failure jumps to the catch before the
                        // broadcast. A completed task counts as success whatever bool it holds.
                        obj.Wait();

                        Intent intent = new Intent("renlaria.content.intent.PROMOTION_SUCCESSFULL_ACTIVATION");
                        context.SendBroadcast(intent);

                        Activity.RunOnUiThread(() =>
                        {
                            if (mOnSuccessfullActivation != null)
                            {
                                mOnSuccessfullActivation();
                            }
                            Dismiss();
                        });
                    }
                    catch (Exception ex)
                    {
                        Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
                    }
                    finally
                    {
                        // Runs after success and after failure alike, so the loader shown at the
                        // start is always hidden and the list is reloaded.
                        Activity.RunOnUiThread(() =>
                        {
                            mainChild?.RefreshDataWithLoader(0);
                            Utility.ShowLoader(false, null);
                        });
                    }
                });
            };
        }

        private void BtnBackToHomePage_Click(object sender, EventArgs e)
        {
            Dismiss();
        }

        private TextView tvPromotionName;
        private TextView tvPromotionDescription;
        private TextView tvReadConditionsAndDetails;
        private CheckBox cbConditionAcceptance;
        private View vIncompatiblePromosContainer;
        private ListView lvIncompatiblePromos;
        private Button btnConfirm;

        private IDismissListener dismissListener;

        /// <summary>
        /// Tells the attached listener after the base dismissal. Every close path in this dialog
        /// goes through here.
        /// </summary>
        public override void Dismiss()
        {
            base.Dismiss();

            dismissListener?.DismissDialogEvent();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        /// <summary>
        /// Stops the listener's timer as soon as it is attached. Dismissal is reported later
        /// through Dismiss.
        /// </summary>
        public void SetDismissListener(IDismissListener dismissListener)
        {
            this.dismissListener = dismissListener;

            if (dismissListener != null)
            {
                dismissListener.StopTimerEvent();
            }
        }

        /// <summary>
        /// Unlike the confirm path, which passes null, this ties the loader to the hosting
        /// activity.
        /// </summary>
        public void ShowProgressLoader(bool isVisible)
        {
            Utility.ShowLoader(isVisible, RequireActivity());
        }

        /// <summary>
        /// Sends the same success broadcast as the confirm path and runs the callback, but doesn't
        /// dismiss or refresh. UpdatePage does those.
        /// </summary>
        public void AfterActivationActions()
        {
            context.SendBroadcast(new Intent("renlaria.content.intent.PROMOTION_SUCCESSFULL_ACTIVATION"));
            if (mOnSuccessfullActivation != null)
            {
                mOnSuccessfullActivation();
            }
        }

        /// <summary>
        /// Errors reported through the view interface only go to the console and aren't shown to
        /// the user.
        /// </summary>
        public void ShowError(string message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// May be called off the UI thread, so the refresh and dismissal are posted to it.
        /// </summary>
        public void UpdatePage(Response response)
        {
            Activity.RunOnUiThread(() =>
            {
                mainChild?.RefreshDataWithLoader(0);

                Dismiss();
            });
        }
    }
}
