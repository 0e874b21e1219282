/*
 * Shows a dashboard section with a list of counters and footer buttons for one of three data sets:
 * Italy as the default, and USA or Swiss welcome offers. The choice between them is persisted
 * through WelcomeCountryOfferLogic flags. A host calls SetData to store all three sets and pick
 * the active one into mData. OnResume and the country flag buttons then call RefreshUi, which
 * applies every view change on the UI thread. Footer rows for expired promotions are built in
 * code, and a tapped info icon opens a detail dialog whose action goes back through MainActivity.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Dashboard.Fragments
{
    using System.Linq;

    using Android.OS;
    using Android.Views;
    using Android.Content;
    using Android.Widget;
    using Android.Graphics;

    using AndroidX.Fragment.App;
    using AndroidX.Core.Content;

    using RenlaRia.Common.Utils;
    using RenlaRia.Common.Handlers;
    using static RenlaRia.Common.Proxies.Dtos.Home.GetHomeInfo;
    using RenlaRia.Common.Proxies.Dtos.Shared;
    using RenlaRia.Common.BusinessLogic;
    using RenlaRia.Common.Enumerators;

    using RenlaRia.Client.Droid.MainApp.Abstracts;
    using RenlaRia.Client.Droid.MainApp.Utils;
    using RenlaRia.Client.Droid.MainApp.Dialogs;
    using RenlaRia.Client.Droid.MainApp.UserActivities;
    using RenlaRia.Client.Droid.MainApp.App.Dashboard.Adapters;
	using RenlaRia.Client.Droid.MainApp.App.Dashboard.Dialogs;
	

	public class DashboardCountersSectionFragment : BaseRenlaRiaFragment
    {
        /// <summary>
        /// Set by NewInstance, or by OnCreate from the attached activity when the fragment is
        /// created without the factory.
        /// </summary>
        private BaseRenlaRiaActivity mActivity;

        /// <summary>
        /// The data set currently displayed, always one of the three below; RefreshUi draws nothing
        /// while it is null.
        /// </summary>
        private FirstPageItem mData;

		private FirstPageItem mWelcomeUsaData;
		private FirstPageItem mWelcomeSwissData;
		private FirstPageItem mItalyData;

		/// <summary>
		/// Whether a welcome data set exists decides whether its flag button and the whole country
		/// bar are shown.
		/// </summary>
		private bool mWelcomeUsaDefined => mWelcomeUsaData != null;
		private bool mWelcomeSwissDefined => mWelcomeSwissData != null;

		/// <summary>
		/// Read from the persisted flags on every access, so they reflect the latest
		/// SetFlagForSelectedNumber call.
		/// </summary>
		private bool IsWelcomeUsaActive => WelcomeCountryOfferLogic.GetFlagForSelectedNumber(WelcomeCountryTypeEnum.Usa);
		private bool IsWelcomeSwissActive => WelcomeCountryOfferLogic.GetFlagForSelectedNumber(WelcomeCountryTypeEnum.Swiss);

        /// <summary>
        /// Created empty in SetupComponent and refilled on each RefreshUi.
        /// </summary>
        private DashboardCountersAdapter countersAdapter;

		/// <summary>
		/// Drives the bottom separator in RefreshUi; a bool field starts as false.
		/// </summary>
		private bool mAllowBottomSeparator;

		
		#region Injected Views

		private TextView tvTitle;
        private TextView tvSubtitle;
        private ListView lvCounters;


        private LinearLayout llNextPromo;

		private Button btnEarlyRenew;
        private Button btnOthersPromotions;
        private Button btnGigaGift;
		private Button btnShowItalyCounters;
		private Button btnShowUSACounters;
		private Button btnShowSwissCounters;

		private LinearLayout welcomeCountriesView;

		private View vFooterContainer;
		private View vButtonSeparator;

		private View vBottomSeparator;

		#endregion

		/// <summary>
		/// Only stores the activity reference; OnCreate restores it from Activity if the fragment
		/// is rebuilt without this factory.
		/// </summary>
		public static DashboardCountersSectionFragment NewInstance(BaseRenlaRiaActivity activity)
		{
			var fragment = new DashboardCountersSectionFragment {
				mActivity = activity
			};

			return fragment;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			if (mActivity == null)
				mActivity = Activity as BaseRenlaRiaActivity;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// attachToRoot is false because the caller of OnCreateView attaches the returned view
			// to the container.
			var rootView = inflater.Inflate(Resource.Layout.fragment_dashboard_counters_section2, container, false);

			tvTitle = rootView.FindViewById<TextView>(Resource.Id.tv_title);
			tvSubtitle = rootView.FindViewById<TextView>(Resource.Id.tv_subtitle);
			lvCounters = rootView.FindViewById<ListView>(Resource.Id.lv_counters);

			llNextPromo = rootView.FindViewById<LinearLayout>(Resource.Id.ll_next_promo);

			btnEarlyRenew = rootView.FindViewById<Button>(Resource.Id.btn_early_renew);
			btnOthersPromotions = rootView.FindViewById<Button>(Resource.Id.btn_others_promotion);
			btnGigaGift = rootView.FindViewById<Button>(Resource.Id.btn_regala_giga);
			btnShowItalyCounters = rootView.FindViewById<Button>(Resource.Id.btn_show_italy_conters);
			btnShowUSACounters = rootView.FindViewById<Button>(Resource.Id.btn_show_usa_conters);
			btnShowSwissCounters = rootView.FindViewById<Button>(Resource.Id.btn_show_swiss_conters);

			welcomeCountriesView = rootView.FindViewById<LinearLayout>(Resource.Id.welcome_countries_view);
			vButtonSeparator = rootView.FindViewById(Resource.Id.viewButtonsSeparator);

			vFooterContainer = rootView.FindViewById(Resource.Id.footer_container);
			vBottomSeparator = rootView.FindViewById(Resource.Id.v_bottom_separator);
			vFooterContainer = rootView.FindViewById(Resource.Id.footer_buttons_container);

			// SetupComponent uses the views looked up above, so it must run after them.
			SetupComponent();

			return rootView;
		}

		private void SetupComponent()
		{
			// An empty array gives the list a working adapter before any data has been set.
			countersAdapter = new DashboardCountersAdapter(mActivity, new DashboardCounter[] { });
			lvCounters.Adapter = countersAdapter;

			btnEarlyRenew.Click += (sender, e) =>
			{
				// The renewal dialog opens only when the current data set reports renewable
				// promotions.
				if (mData.HasRenewsNow)
				{
					var dialog = PromotionRenewSelectionDialog.NewInstance(mActivity, SelectedSim, mData.RenewablePromos);
					dialog.Show(Activity.SupportFragmentManager, "PromotionRenewSelectionDialog");
				}
			};

			btnOthersPromotions.Click += (sender, e) =>
			{
				// An analytics event is logged before navigating to the promotions screen.
				var analytics = InterfacesResolver.Resolve<IAnalyticsHandler>();
				analytics.AttPromoHome();
				var mainActivity = Activity as MainActivity;
				mainActivity.GoToAvailablePromotions();
			};

			btnGigaGift.Click += (sender, e) =>
			{
				var mainActivity = Activity as MainActivity;
				// With the null-conditional, nothing happens if the host is not a MainActivity.
				mainActivity?.GigaRegaloClicked();
			};

			// The Italy button maps to Default, which clears both welcome flags.
			btnShowItalyCounters.Click += (sender, e) =>
			{
				ShowWelcomeContriesCounters(WelcomeCountryTypeEnum.Default);
			};

			btnShowUSACounters.Click += (sender, e) =>
			{
				ShowWelcomeContriesCounters(WelcomeCountryTypeEnum.Usa);
			};

			btnShowSwissCounters.Click += (sender, e) =>
			{
				ShowWelcomeContriesCounters(WelcomeCountryTypeEnum.Swiss);
			};
		}

		/// <summary>
		/// Writes both flags so that at most one welcome country is stored as active, then swaps
		/// mData and redraws. For example, tapping USA sets Usa to true and Swiss to false and
		/// shows mWelcomeUsaData. If the chosen set is null, RefreshUi returns early and the views
		/// keep their previous content.
		/// </summary>
		private void ShowWelcomeContriesCounters(WelcomeCountryTypeEnum type)
		{
			switch(type)
			{
				case WelcomeCountryTypeEnum.Usa:
					WelcomeCountryOfferLogic.SetFlagForSelectedNumber(WelcomeCountryTypeEnum.Usa, true);
					WelcomeCountryOfferLogic.SetFlagForSelectedNumber(WelcomeCountryTypeEnum.Swiss, false);
					mData = mWelcomeUsaData;
					break;
				case WelcomeCountryTypeEnum.Swiss:
					WelcomeCountryOfferLogic.SetFlagForSelectedNumber(WelcomeCountryTypeEnum.Swiss, true);
					WelcomeCountryOfferLogic.SetFlagForSelectedNumber(WelcomeCountryTypeEnum.Usa, false);
					mData = mWelcomeSwissData;
					break;
				case WelcomeCountryTypeEnum.Default:
					WelcomeCountryOfferLogic.SetFlagForSelectedNumber(WelcomeCountryTypeEnum.Swiss, false);
					WelcomeCountryOfferLogic.SetFlagForSelectedNumber(WelcomeCountryTypeEnum.Usa, false);
					mData = mItalyData;
					break;
			}

			RefreshUi();
		}

		/// <summary>
		/// USA is checked first, so it wins if both flags are ever true; the Italy button gets its
		/// active drawable only when neither flag is set.
		/// </summary>
		private void refreshFlagsColor()
		{
			if (IsWelcomeUsaActive)
			{
				btnShowUSACounters.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.states_button_usa_background_active);
				btnShowItalyCounters.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.states_button_flag_italy);
				btnShowSwissCounters.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.states_button_swiss_background);
				return;
			}
			else if (IsWelcomeSwissActive)
			{
				btnShowUSACounters.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.states_button_usa_background);
				btnShowItalyCounters.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.states_button_flag_italy);
				btnShowSwissCounters.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.states_button_swiss_background_active);
				return;
			}
	
			btnShowUSACounters.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.states_button_usa_background);
			btnShowItalyCounters.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.states_button_flag_italy_active);
			btnShowSwissCounters.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.states_button_swiss_background);
		}

		/// <summary>
		/// Returns early when detached or without data. Otherwise all view writes are wrapped in
		/// one action run through RunOnUiThread, which runs it at once on the UI thread or posts it
		/// from any other thread.
		/// </summary>
		private void RefreshUi()
		{
			if (Activity == null || mData == null)
				return;

			var blockAction = new System.Action(() =>
			{
				tvTitle.Text = mData.Title;
				tvSubtitle.Text = mData.Subtitle;

				if (!string.IsNullOrEmpty(mData.LabelButtonRegalaGiga))
				{
					btnGigaGift.Text = mData.LabelButtonRegalaGiga;
				}

				// Rebuilds the expired-promotion footer rows from the current data set.
				HandleExpiredPromotions();

				// The adapter receives a fresh array copy of the counters, followed by a change
				// notification so the list redraws.
				countersAdapter.SetData(Activity, mData.Counters.ToArray());
				countersAdapter.NotifyDataSetChanged();

				EvaluateButtonsVisibility();
				
				vBottomSeparator.Visibility = mAllowBottomSeparator ? ViewStates.Visible : ViewStates.Gone;

				refreshFlagsColor();
				// Without any welcome data set, the whole country bar is hidden and only the Italy
				// counters are reachable.
				btnShowUSACounters.Visibility = mWelcomeUsaDefined ? ViewStates.Visible : ViewStates.Gone;
				btnShowSwissCounters.Visibility = mWelcomeSwissDefined ? ViewStates.Visible : ViewStates.Gone;
				welcomeCountriesView.Visibility = mWelcomeUsaDefined || mWelcomeSwissDefined ? ViewStates.Visible : ViewStates.Gone;
			});
			Activity.RunOnUiThread(blockAction);
		}

		/// <summary>
		/// Clears the footer container, then adds one RelativeLayout row per label. A spacer goes
		/// before each row that shows a link, except the first, which is found by comparison with
		/// First(). Example: labels A, B (with link), C (no link) produce A, spacer, B, C.
		/// </summary>
		private void HandleExpiredPromotions()
		{
			llNextPromo?.RemoveAllViews();

			var labels = mData?.FooterStatusLabelList;
			if (labels == null)
			{
				return;
            }

			foreach (var promo in labels)
			{
				if(promo != labels.First() && promo.ShowLink)
				{
					AddSeparator();
                }

				var row = new RelativeLayout(Activity);
				HandleRow(promo, row);
				llNextPromo.AddView(row);
            }
           
		}

		private void AddSeparator()
		{
			var line = new View(Activity);
			// A blank, full-width view 20 pixels high used only as vertical spacing.
			var lineParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 20);
			line.LayoutParameters = lineParams;
			llNextPromo.AddView(line);

		}

		/// <summary>
		/// Builds one footer row. The text joins LabelHome and DetailSubtitle, and string
		/// concatenation turns null parts into empty text. Rows with a link get underlined text
		/// that opens the detail dialog when tapped, plus the info icon on the right.
		/// </summary>
		private void HandleRow(FooterStatusLabel promo, RelativeLayout row)
		{
			if (Activity == null)
				return;

			var label = new TextView(Activity);

			// -2 is the WRAP_CONTENT size for both width and height.
			var labelParams = new RelativeLayout.LayoutParams(-2, -2);

			label.Text = promo?.LabelHome + promo?.DetailSubtitle;
			label.SetTextColor(Color.ParseColor(GetString(Resource.Color.green_d5584e)));
			row.AddView(label);

			if (promo != null && promo.ShowLink)
			{

				// The 65-pixel right margin keeps the text clear of the 50-pixel icon aligned to
				// the row's right edge.
				labelParams.SetMargins(0, 0, 65, 0);
				label.PaintFlags = PaintFlags.UnderlineText;
				label.Click += (sender, e) =>
				{
					OpenDialogExpiredPromoInfo(promo);
				};

				ShowIconInfo(promo, row);
			}

			// Applied after the margin is set, so linked rows get the margin and plain rows keep
			// zero margins.
			label.LayoutParameters = labelParams;
		}

		/// <summary>
		/// Adds a bold, underlined text link aligned to the right of the row, which opens the same
		/// detail dialog as the icon.
		/// </summary>
		private void ShowLabelInfo(FooterStatusLabel promo, RelativeLayout row)
		{
			var linkInfoButton = new TextView(Activity);
			var linkInfoButtonParams = new RelativeLayout.LayoutParams(-2, -2);
			linkInfoButtonParams.AddRule(LayoutRules.AlignParentRight);
			linkInfoButton.LayoutParameters = linkInfoButtonParams;

			linkInfoButton.Text = promo?.LabelLink;
            linkInfoButton.PaintFlags = PaintFlags.UnderlineText;
			linkInfoButton.SetTypeface(null, TypefaceStyle.Bold);
			linkInfoButton.SetTextColor(Color.ParseColor(GetString(Resource.Color.green_d5584e)));
			linkInfoButton.Click += (sender, e) =>
			{
				OpenDialogExpiredPromoInfo(promo);
			};

			row.AddView(linkInfoButton);
		}

		/// <summary>
		/// Adds a 50x50 pixel info button, aligned right and centred vertically, which opens the
		/// detail dialog for the same promotion.
		/// </summary>
		private void ShowIconInfo(FooterStatusLabel promo, RelativeLayout row)
		{
			var linkInfoButton = new Button(Activity);
			var linkInfoButtonParams = new RelativeLayout.LayoutParams(50, 50);
			linkInfoButtonParams.AddRule(LayoutRules.AlignParentRight);
			linkInfoButtonParams.AddRule(LayoutRules.CenterVertical);

			linkInfoButton.LayoutParameters = linkInfoButtonParams;

			linkInfoButton.SetBackgroundResource(Resource.Drawable.ic_info_img_green);
			
			linkInfoButton.Click += (sender, e) =>
			{
				OpenDialogExpiredPromoInfo(promo);
			};

			row.AddView(linkInfoButton);
		}

		/// <summary>
		/// Opens the detail dialog with the promotion's detail fields, each null when promo is
		/// null. The local Action is the dialog's button callback: it asks MainActivity to open the
		/// section named by DetailButtonActionType.
		/// </summary>
		private void OpenDialogExpiredPromoInfo(FooterStatusLabel promo)
		{
			if (mActivity == null)
				return;

			DashboardExpiredPromoDialog
				.Create(mActivity, Action, promo?.DetailTitle, promo?.DetailSubtitle, promo?.DetailBody,
					promo?.DetailButtonTitle).Show(mActivity.SupportFragmentManager, "DashboardExpiredPromoDialog");

			void Action()
			{
				var mainActivity = (MainActivity)mActivity;
				mainActivity?.OpenSectionFromInternalAction(promo?.DetailButtonActionType);
			}
		}

		/// <summary>
		/// The local functions run in order and share allHidden, so the footer container's
		/// visibility depends on the first two steps. No renewal and no other promotions leave
		/// allHidden true, and the footer is hidden. No renewal but other promotions reset it to
		/// false. When a renewal exists, allHidden stays false. The gift button never affects it.
		/// </summary>
		private void EvaluateButtonsVisibility()
		{
			var allHidden = false;

			SetVisibilityValueForHasRenewNow();
			SetVisibilityValueForHasOtherPromo();
			SetVisibilityValueForHasRenewNowAndMoreThanOnePromo();
			SetVisibilityValueForGigaRegalo();
			SetVisibilityValueForVFooterContainer();

			void SetVisibilityValueForVFooterContainer()
			{
				vFooterContainer.Visibility = allHidden ? ViewStates.Gone : ViewStates.Visible;
			}
			void SetVisibilityValueForHasRenewNow()
			{
				if (mData.HasRenewsNow)
				{
					btnEarlyRenew.Visibility = ViewStates.Visible;
				}
				else
				{
					btnEarlyRenew.Visibility = ViewStates.Gone;
					allHidden = true;
				}
			}

			void SetVisibilityValueForHasOtherPromo()
			{
				if (mData.HasOtherPromotions)
				{
					btnOthersPromotions.Visibility = ViewStates.Visible;
					if (allHidden)
					{
						allHidden = false;
					}
				}
				else
				{
					btnOthersPromotions.Visibility = ViewStates.Gone;
				}
			}

			// The separator between the two buttons shows only when both the renewal and
			// other-promotions buttons are visible.
			void SetVisibilityValueForHasRenewNowAndMoreThanOnePromo()
			{
				if (mData.HasRenewsNow && mData.HasOtherPromotions)
				{
					vButtonSeparator.Visibility = ViewStates.Visible;
				}
				else
				{
					vButtonSeparator.Visibility = ViewStates.Gone;
				}
			}

			void SetVisibilityValueForGigaRegalo()
			{
				if (!mData.IsShowButtonRegalaGiga)
				{
					btnGigaGift.Visibility = ViewStates.Gone;
				}
				else
				{
					btnGigaGift.Visibility = ViewStates.Visible;
				}
			}
		}

		/// <summary>
		/// Redrawing on resume applies data given through SetData before the views existed or while
		/// the fragment was paused.
		/// </summary>
		public override void OnResume()
		{
			base.OnResume();

			RefreshUi();
		}

		/// <summary>
		/// Stores all three sets and chooses what to show: USA if its flag is set and its data
		/// exists, otherwise Swiss under the same test, otherwise Italy. For example, a set USA
		/// flag with null USA data falls through to the Swiss check and then to Italy. The UI is
		/// not refreshed here; the choice appears on the next RefreshUi.
		/// </summary>
		public void SetData(FirstPageItem italyData, FirstPageItem welcomeUsaData, FirstPageItem welcomeSwissData)
		{
			mItalyData = italyData;
			mWelcomeUsaData = welcomeUsaData;
			mWelcomeSwissData = welcomeSwissData;

			if (IsWelcomeUsaActive && welcomeUsaData != null)
			{
				mData = welcomeUsaData;
				return;
			}
			if (IsWelcomeSwissActive && welcomeSwissData != null)
			{
				mData = welcomeSwissData;
				return;
			}

			mData = italyData;
		}
	}
}
