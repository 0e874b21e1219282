/*
 * Drives a settings screen. OnCreateView inflates the layout, stores its child views in fields and
 * hands off to SetupComponents. SetupComponents wires the click and checked handlers, shows or
 * hides the fingerprint rows, starts the social-account request, and then awaits a SIM sync before
 * attaching the SIM list adapter. Most toggles write straight to PreferencesHandler keys, and
 * RefreshUi reads those same keys back to redraw the home-page choice, the tour and tutorial
 * checkboxes, the SIM list, the credit cards and the version text. RefreshUi runs once the adapter
 * exists: at the end of setup, on every OnResume, and after a successful card removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Login;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Utils.Extensions;
using Android.Support.V4.Hardware.Fingerprint;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
	public class SettingsFragment : MainChildFragment
	{
		/// <summary>
		/// Created only after the SIM sync in GetSimList; RefreshUi depends on it, and OnResume
		/// treats null as setup not yet finished and skips the redraw.
		/// </summary>
		private SettingsSimListAdapter mSimListAdapeter;
		/// <summary>
		/// Filled by NewInstance with the user record fetched when the fragment is created.
		/// </summary>
		private UserInfo mUserInfo;

		private ListView lvNotificationsManagement;
		private View vNotificationsAddSim;
		private View vAlertAccessLogin;
		private View vAlertAccessOthersOperations;

		private View vShowTour;
		private TextView tvShowTour;
		private CheckBox cbShowTour;

		private View vShowTutorial;
		private TextView tvShowTutorial;
		private CheckBox cbShowTutorial;

		/// <summary>
		/// vCreditCardSection and llCreditCards look up the same view id; that section is hidden
		/// when there are no stored cards.
		/// </summary>
		private View vCreditCardSection;
		private LinearLayout llCreditCards;

		/// <summary>
		/// Container that AddCreditCards clears and refills with one inflated item per card on
		/// every refresh.
		/// </summary>
		private LinearLayout lvCreditCards;

		private View vSelectHomePageYourLine;
		private TextView tvSelectHomePageYourLine;
		private LinearLayout llSelectHomePageYourLine;
		private ImageView ivSelectHomePageYourLine;

		private View vSelectHomePageMainMenu;
		private TextView tvSelectHomePageMainMenu;
		private LinearLayout llSelectHomePageMainMenu;
		private ImageView ivSelectHomePageMainMenu;

		private LinearLayout llSocialLogin;
		private LinearLayout llSettingsPrivacy;

		private View separatorEnableFingerprint;
		private LinearLayout llEnableFingerprintMenu;
		private LinearLayout llEnableFingerprint;
		private Switch ivEnableFingeprintMenu;

		private TextView tvAppVersion;
		private TextView tvEnableFingerprint;

		/// <summary>
		/// Obtained on first setup; its hardware check is one of the two conditions for showing the
		/// fingerprint rows.
		/// </summary>
		private FingerprintManagerCompat fingerPrintManager;

		private FingerprintManagerApiDialogFragment _dialogFrag;

		private ProgressDialog loader;

		/// <summary>
		/// Most recent social account list from GetSocialList; its "standard" entry decides
		/// _isEnableStandard.
		/// </summary>
		private SocialAccountList.AccountList[] _socialList;

		private View vChangePassword;

		/// <summary>
		/// Chosen in OnCreate from the resolved environment address and opened by the privacy row.
		/// </summary>
		private string _privacyUrl;

		/// <summary>
		/// True only when the social list has an enabled entry with key "standard"; it stays false
		/// if that request fails, and it decides what the password row does.
		/// </summary>
		private bool _isEnableStandard;

		protected override Utils.Enumerators.RenlaRiaThemeEnum Theme
		{
			get { return Utils.Enumerators.RenlaRiaThemeEnum.Light; }
		}

		public override int TitleResId
		{
			get { return Resource.String.title_activity_settings; }
		}

		/// <summary>
		/// Fetches the current user synchronously and stores it on the new fragment before
		/// returning it.
		/// </summary>
		public static SettingsFragment NewInstance(Context context)
		{
			var userInfo = UserInfoLogic.Instance.GetMe();
			return new SettingsFragment { mUserInfo = userInfo };
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetUrlPrivacy();
		}
		/// <summary>
		/// An exact match with the test environment address selects the test privacy page; any
		/// other address selects the production page.
		/// </summary>
		private void SetUrlPrivacy()
		{
			if (InterfacesResolver.Resolve<IRenlaRiaAddressHelper>().EnviromentAddress.Equals("https://test.mobile-portal.example"))
			{
				_privacyUrl = "https://test.mobile-portal.example/r_app/privacy";
				return;
			}
			_privacyUrl = "https://mobile-portal.example/r_app/privacy";

		}
		/// <summary>
		/// Syncs the local SIM store first, so the adapter is built over a snapshot array of the
		/// synced SIMs rather than stale data.
		/// </summary>
		async Task GetSimList()
		{
			await UserSimLogic.Instance.SyncLocalData();
			mSimListAdapeter = new SettingsSimListAdapter(Activity, UserSimLogic.Instance.Get().ToArray(), lvNotificationsManagement);
		}

		/// <summary>
		/// Inflates without attaching to the container, because the fragment framework adds the
		/// returned view itself. Every field must be assigned before SetupComponents, which
		/// dereferences them.
		/// </summary>
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.settings_2_x, container, false);

			lvNotificationsManagement = view.FindViewById<ListView>(Resource.Id.lvNotificationsManagement);
			vNotificationsAddSim = view.FindViewById(Resource.Id.vNotificationsAddSim);

			vAlertAccessLogin = view.FindViewById(Resource.Id.vAlertAccessLogin);
			vAlertAccessOthersOperations = view.FindViewById(Resource.Id.vAlertAccessOthersOperations);

			vShowTour = view.FindViewById(Resource.Id.vShowTour);
			tvShowTour = view.FindViewById<TextView>(Resource.Id.tvShowTour);
			cbShowTour = view.FindViewById<CheckBox>(Resource.Id.cbShowTour);

			vShowTutorial = view.FindViewById(Resource.Id.vShowTutorial);
			tvShowTutorial = view.FindViewById<TextView>(Resource.Id.tvShowTutorial);
			cbShowTutorial = view.FindViewById<CheckBox>(Resource.Id.cbShowTutorial);

			vCreditCardSection = view.FindViewById(Resource.Id.vCreditCard);
			llCreditCards = view.FindViewById<LinearLayout>(Resource.Id.vCreditCard);
			lvCreditCards = view.FindViewById<LinearLayout>(Resource.Id.lvCreditCards);

			vSelectHomePageYourLine = view.FindViewById(Resource.Id.vSelectHomePageYourLine);
			tvSelectHomePageYourLine = view.FindViewById<TextView>(Resource.Id.tvSelectHomePageYourLine);
			llSelectHomePageYourLine = view.FindViewById<LinearLayout>(Resource.Id.llSelectHomePageYourLine);
			ivSelectHomePageYourLine = view.FindViewById<ImageView>(Resource.Id.ivSelectHomePageYourLine);

			vSelectHomePageMainMenu = view.FindViewById(Resource.Id.vSelectHomePageMainMenu);
			tvSelectHomePageMainMenu = view.FindViewById<TextView>(Resource.Id.tvSelectHomePageMainMenu);
			llSelectHomePageMainMenu = view.FindViewById<LinearLayout>(Resource.Id.llSelectHomePageMainMenu);
			ivSelectHomePageMainMenu = view.FindViewById<ImageView>(Resource.Id.ivSelectHomePageMainMenu);

			llSocialLogin = view.FindViewById<LinearLayout>(Resource.Id.llSocialLogin);
			llEnableFingerprint = view.FindViewById<LinearLayout>(Resource.Id.llEnableFingerprint);
			llEnableFingerprintMenu = view.FindViewById<LinearLayout>(Resource.Id.llEnableFingerprintMenu);

			ivEnableFingeprintMenu = view.FindViewById<Switch>(Resource.Id.ivEnableFingeprintMenu);
			tvEnableFingerprint = view.FindViewById<TextView>(Resource.Id.tvEnableFingerprint);
			separatorEnableFingerprint = view.FindViewById(Resource.Id.vViewId);

			tvAppVersion = view.FindViewById<TextView>(Resource.Id.tvAppVersion);
			vChangePassword = view.FindViewById<LinearLayout>(Resource.Id.llSocialLoginType);

			llSettingsPrivacy = view.FindViewById<LinearLayout>(Resource.Id.llSettingsPrivacy);
			// Started without awaiting, so the view is returned while the social list request and
			// the SIM sync are still in flight.
			SetupComponents();
			return view;
		}

		/// <summary>
		/// Listeners are attached before any await so the rows respond immediately. The GetSimList
		/// await comes last, so the adapter binding and RefreshUi wait for the sync.
		/// </summary>
		async Task SetupComponents()
		{
			vNotificationsAddSim.Click += VNotificationsAddSim_Click;
			vAlertAccessOthersOperations.Click += (sender, e) => StartAlertAccessActivity(AlertTypeEnum.OtherOperations);
			vAlertAccessLogin.Click += (sender, e) => StartAlertAccessActivity(AlertTypeEnum.Login);

			// Tapping anywhere on the row flips the checkbox, which raises CheckedChange and
			// persists the setting.
			vShowTour.Click += (sender, e) =>
			{
				cbShowTour.Checked = !cbShowTour.Checked;
			};
			tvShowTour.Text = GetString(Resource.String.tour_settings_guide).Capitalize();
			cbShowTour.CheckedChange += CbShowTour_CheckedChange;

			vShowTutorial.Click += (sender, e) =>
			{
				cbShowTutorial.Checked = !cbShowTutorial.Checked;
			};
			tvShowTutorial.Text = GetString(Resource.String.tutorial_settings_guide).Capitalize();
			cbShowTutorial.CheckedChange += CbShowTutorial_CheckedChange;

			vSelectHomePageYourLine.Click += VSelectHomePageYourLine_Click;

			vSelectHomePageMainMenu.Click += VSelectHomePageMainMenu_Click;
			llSettingsPrivacy.Click += LlSettingsPrivacy_Click;
			if (fingerPrintManager == null)
			{
				fingerPrintManager = FingerprintManagerCompat.From(Activity);
			}
			// Fingerprint rows appear only when remember-me was stored and the device reports
			// fingerprint hardware. The switch state comes from the saved enable_fingerprint flag.
			if (PreferencesHandler.GetBoolean("login_remember_me", false) && fingerPrintManager.IsHardwareDetected)
			{
				llEnableFingerprint.Visibility = ViewStates.Visible;
				tvEnableFingerprint.Visibility = ViewStates.Visible;
				llEnableFingerprintMenu.Visibility = ViewStates.Visible;
				ivEnableFingeprintMenu.Visibility = ViewStates.Visible;
				separatorEnableFingerprint.Visibility = ViewStates.Visible;

				ivEnableFingeprintMenu.Checked = PreferencesHandler.GetBoolean("enable_fingerprint", false);
				// Click fires only on user taps, so the assignments to Checked elsewhere in this
				// class do not re-enter EnableFingerprint_Click.
				ivEnableFingeprintMenu.Click += EnableFingerprint_Click;

			}
			else
			{
				llEnableFingerprint.Visibility = ViewStates.Gone;
				tvEnableFingerprint.Visibility = ViewStates.Gone;
				llEnableFingerprintMenu.Visibility = ViewStates.Gone;
				ivEnableFingeprintMenu.Visibility = ViewStates.Gone;
				separatorEnableFingerprint.Visibility = ViewStates.Gone;
			}


			// Not awaited; it runs its own loader and error handling while setup continues to the
			// SIM sync.
			GetSocialList();

			vChangePassword.Click += VChangePassword_Click;

			llSocialLogin.Click += LLSocialLogin_Click;

			await GetSimList();
			// RefreshUi dereferences the adapter, so binding and the first redraw happen only once
			// it exists.
			if (mSimListAdapeter != null)
			{
				lvNotificationsManagement.Adapter = mSimListAdapeter;

				RefreshUi();
			}
		}

		/// <summary>
		/// The enum is sent as its int value under the "alert_type" extra.
		/// </summary>
		private void StartAlertAccessActivity(AlertTypeEnum alertType)
		{
			Intent alertAccessActivity = new Intent(Activity, typeof(AccessAlertManagementActivity));

			alertAccessActivity.PutExtra("alert_type", (int)alertType);

			StartActivity(alertAccessActivity);
		}
		void VNotificationsAddSim_Click(object sender, EventArgs e)
		{
			var addNewSimAssociation = new Intent(Activity, typeof(NewSimAssociationActivity));

			StartActivity(addNewSimAssociation);
		}
		/// <summary>
		/// The stored flag is the inverse of the checkbox: checked means show, so
		/// skip_app_tour_guide is saved as false.
		/// </summary>
		void CbShowTour_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			PreferencesHandler.Set("skip_app_tour_guide", !e.IsChecked);
		}

		/// <summary>
		/// Same inversion as the tour setting: a checked box saves skip_app_tutorial as false.
		/// </summary>
		void CbShowTutorial_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			PreferencesHandler.Set("skip_app_tutorial", !e.IsChecked);
		}

		/// <summary>
		/// Saves the choice first, then highlights the "your line" button and dims the main-menu
		/// button.
		/// </summary>
		void VSelectHomePageYourLine_Click(object sender, EventArgs e)
		{
			PreferencesHandler.Set("start_with_menu", false);
			SelectYourLineAsHomePage();
		}

		void VSelectHomePageMainMenu_Click(object sender, EventArgs e)
		{
			PreferencesHandler.Set("start_with_menu", true);
			SelectMenuAsHomePage();
		}
		void LlSettingsPrivacy_Click(object sender, EventArgs e)
		{
			var privacyIntent = new Intent(Intent.ActionView);
			privacyIntent.SetData(Android.Net.Uri.Parse(_privacyUrl));
			Activity.StartActivity(privacyIntent);
		}

		/// <summary>
		/// Turning fingerprint login off takes effect at once. Turning it on never sets the flag
		/// here: the switch is reset and authentication starts with this fragment, and the flag
		/// becomes true only through SetChange.
		/// </summary>
		void EnableFingerprint_Click(object sender, EventArgs e)
		{
			if (PreferencesHandler.GetBoolean("enable_fingerprint", false))
			{
				PreferencesHandler.Set("enable_fingerprint", false);
				ivEnableFingeprintMenu.Checked = false;
			}
			else
			{
				// The switch has already toggled itself by the time Click fires, so it is forced
				// back off until authentication completes.
				ivEnableFingeprintMenu.Checked = false;
				ivEnableFingeprintMenu.Invalidate();

				BaseRenlaRiaActivity.Instance.TryStartFingerPrintAuthentication(GetString(Resource.String.find_yourself_scan_for_enable), this);
			}
		}
		void LLSocialLogin_Click(object sender, EventArgs e)
		{
			CheckSocial();
		}
		/// <summary>
		/// Fetches the social account list again on each tap instead of reusing _socialList, then
		/// passes it to the account settings screen as an object extra.
		/// </summary>
		async Task CheckSocial()
		{
			try
			{
				loader = MyProgressDialog.CreateSimple(Activity);
				var socialList = (await AuthLogic.Instance.GetSocialAccountList()).List;
				loader.Dismiss();
				Intent settingsAccount = new Intent(Activity, typeof(SocialLoginSettingsAccountActivity));
				settingsAccount.PutObjExtra("socialList", socialList);
				StartActivity(settingsAccount);
			}
			catch (Exception serviceEx)
			{
				loader.Dismiss();
				Activity.RunOnUiThread(() =>
				{
					ExceptionProvider.Instance.ProcessServerExpection(serviceEx, showErrorMessage: true);
				});
			}
		}
		/// <summary>
		/// Fills _socialList and _isEnableStandard. On success it makes the password row visible;
		/// on failure the row keeps its layout visibility and the error is shown.
		/// </summary>
		async Task GetSocialList()
		{
			try
			{
				loader = MyProgressDialog.CreateSimple(Activity);
				var response = await AuthLogic.Instance.GetSocialAccountList();
				_socialList = response.List;
				// Example: if the list has another key enabled and "standard" disabled, the lookup
				// finds "standard" but Enable is false, so the flag is false. With no "standard"
				// entry, FirstOrDefault returns null and the flag is also false.
				var standard = _socialList.Where(q => q.Key.Equals("standard")).FirstOrDefault();
				_isEnableStandard = standard != null && standard.Enable;
				vChangePassword.Visibility = ViewStates.Visible;
				loader.Dismiss();
			}
			catch (Exception serviceEx)
			{
				loader.Dismiss();
				Activity.RunOnUiThread(() =>
				{
					ExceptionProvider.Instance.ProcessServerExpection(serviceEx, showErrorMessage: true);
				});
			}
		}

		/// <summary>
		/// The only place in this class that sets enable_fingerprint to true; it also checks the
		/// switch to match.
		/// </summary>
		public void SetChange()
		{
			PreferencesHandler.Set("enable_fingerprint", true);
			ivEnableFingeprintMenu.Checked = true;
		}
		/// <summary>
		/// An enabled standard login opens the password change screen. Otherwise an information
		/// dialog shows the password_recover_social message under a custom header.
		/// </summary>
		void VChangePassword_Click(object sender, System.EventArgs e)
		{
			if (_isEnableStandard)
			{
				Intent selectedIntent = new Intent(Activity, typeof(UserPasswordChangeActivity));
				StartActivity(selectedIntent);
			}
			else
			{
				Activity.RunOnUiThread(() =>
				{
					Android.Support.V7.App.AlertDialog.Builder infoDialog = new Android.Support.V7.App.AlertDialog.Builder(Activity);
					var header = LayoutInflater.From(Activity).Inflate(Resource.Layout.custom_dialog_header, null);
					var headerText = header.FindViewById<TextView>(Resource.Id.textview);
					headerText.Text = GetString(Resource.String.password);
					infoDialog.SetCustomTitle(header);
					infoDialog.SetMessage(GetString(Resource.String.password_recover_social));
					infoDialog.SetPositiveButton(Resource.String.Ok, (sender1, e1) =>
					{
						// The OK handler disposes the builder; the positive button closes the
						// dialog itself.
						infoDialog.Dispose();
					});
					infoDialog.Create().Show();
				});
			}
		}
		/// <summary>
		/// Exactly one home-page option shows its check icon and primary background. The other
		/// becomes Invisible, which keeps its space in the layout, and gets the secondary
		/// background.
		/// </summary>
		void SelectYourLineAsHomePage()
		{
			ivSelectHomePageYourLine.Visibility = ViewStates.Visible;
			llSelectHomePageYourLine.SetBackgroundResource(Resource.Drawable.button_primary_background);

			ivSelectHomePageMainMenu.Visibility = ViewStates.Invisible;
			llSelectHomePageMainMenu.SetBackgroundResource(Resource.Drawable.button_secondary_background);
		}

		void SelectMenuAsHomePage()
		{
			ivSelectHomePageMainMenu.Visibility = ViewStates.Visible;
			llSelectHomePageMainMenu.SetBackgroundResource(Resource.Drawable.button_primary_background);

			ivSelectHomePageYourLine.Visibility = ViewStates.Invisible;
			llSelectHomePageYourLine.SetBackgroundResource(Resource.Drawable.button_secondary_background);
		}

		/// <summary>
		/// Redraws on every return to the screen, picking up SIMs, cards or settings changed in
		/// activities started from here.
		/// </summary>
		public override void OnResume()
		{
			base.OnResume();

			if (mSimListAdapeter != null)
			{
				RefreshUi();
			}
		}
		/// <summary>
		/// Posts to the UI thread because the card-removal continuation also calls this, and it may
		/// run off the main thread.
		/// </summary>
		void RefreshUi()
		{
			Activity.RunOnUiThread(() =>
			{
				if (PreferencesHandler.GetBoolean("start_with_menu", false))
				{
					SelectMenuAsHomePage();
				}
				else
				{
					SelectYourLineAsHomePage();
				}
				mSimListAdapeter.SetData(UserSimLogic.Instance.Get().ToArray());
                mSimListAdapeter.NotifyDataSetChanged();
				// A default of true means a missing preference shows the box unchecked. Setting
				// Checked raises CheckedChange, which writes the same value back.
				cbShowTutorial.Checked = !PreferencesHandler.GetBoolean("skip_app_tutorial", true);
				cbShowTour.Checked = !PreferencesHandler.GetBoolean("skip_app_tour_guide", true);

				// A count of zero hides the whole section. The list is still rebuilt, so views of
				// removed cards are cleared.
				var creditCards = CreditCardLogic.Instance.Get();

				if (creditCards.Count() <= 0)
				{
					vCreditCardSection.Visibility = ViewStates.Gone;
				}
				else
				{
					vCreditCardSection.Visibility = ViewStates.Visible;
				}

				AddCreditCards(lvCreditCards, creditCards);
				// Shown as version, a dot, then build; for example, version 2.3 and build 41 give
				// 2.3.41.
				tvAppVersion.Text = InterfacesResolver.Resolve<IDeviceHandler>().GetAppVersion() + '.' + InterfacesResolver.Resolve<IDeviceHandler>().GetAppBuild();
			});
		}

		/// <summary>
		/// Clears the container, then inflates one item per card and puts a separator before every
		/// card except the first. Three cards give card, separator, card, separator, card.
		/// </summary>
		private void AddCreditCards(LinearLayout mainView, IEnumerable<CreditCardInfo> creditCards)
		{
			mainView.RemoveAllViews();

			var firstElement = true;

			foreach (var creditCard in creditCards)
			{
				if (!firstElement)
				{
					var separator = new View(Activity);
					// A width of -1 is MATCH_PARENT; the height is 2 dp converted to pixels for
					// the screen density.
					separator.LayoutParameters = new LinearLayout.LayoutParams(-1, DisplayHelper.GetPixelsFromDPs(Activity, 2));
					separator.SetBackgroundResource(Resource.Drawable.gradient_divider);

					mainView.AddView(separator);
				}
				else
				{
					firstElement = false;
				}

				var vItem = LayoutInflater.From(Activity).Inflate(Resource.Layout.settings_credit_card_list_item, null);

				var vMainContainer = vItem.FindViewById<View>(Resource.Id.vMainContainer);
				var ivCreditCard = vItem.FindViewById<ImageView>(Resource.Id.ivCreditCard);
				var tvCode = vItem.FindViewById<TextView>(Resource.Id.tvCode);
				var tvExpiration = vItem.FindViewById<TextView>(Resource.Id.tvExpiration);
				var tvAccountholder = vItem.FindViewById<TextView>(Resource.Id.tvAccountholder);

				var vHeader = vItem.FindViewById<View>(Resource.Id.vHeader);
				var vDelete = vItem.FindViewById<ImageButton>(Resource.Id.vDelete);

				// Cards linked to fast or automatic recharge configurations cannot be deleted
				// here; the user gets an informational dialog and the handler returns.
				vDelete.Click += (sender, e) =>
				{
					if (creditCard.HasRechargeAutomaticConfigs || creditCard.HasRechargeFastConfigs)
					{
						new ConfirmationDialog.Builder(Context)
							.SetTitle(Resource.String.credit_card_configuration_alert_title)
							.SetBody(Resource.String.credit_card_configuration_alert_message)
							.SetButtonText(Resource.String.ok_maiusc)
							.SetBodyPosition((int)GravityFlags.CenterHorizontal)
							.Create()
							.Show(((AndroidX.Fragment.App.FragmentActivity)Activity).SupportFragmentManager, "ConfirmationDialog");

						return;
					}

					var dialog = new ConfirmationDialog.Builder(Context)
						.SetTitle(Resource.String.credit_card_configuration_alert_title)
						.SetBody(Resource.String.credit_card_delete_alert_message)
						.SetButtonText(Resource.String.Ok)
						.SetBodyPosition((int)GravityFlags.CenterHorizontal)
						.Create();

					// On confirm, a removing loader shows and the card is removed asynchronously.
					// The screen refreshes only when removal returns true, and both dialogs close
					// on the UI thread in either case.
					Action buttonAction = () =>
					{
						var progressDialog = MyProgressDialog.CreateSimple(Context, Resource.String.removing);

						CreditCardLogic.Instance.RemoveAsync(creditCard).ContinueWith(arg =>
						{
							if (arg.Result)
							{
								RefreshUi();
							}

							Activity.RunOnUiThread(() =>
							{
								progressDialog.Dismiss();
								dialog.Dismiss();
							});
						});
					};

					dialog.SetButtonAction(buttonAction);
					dialog.Show(((AndroidX.Fragment.App.FragmentActivity)Activity).SupportFragmentManager, "ConfirmationDialog");
				};

				var vConfigurationSection = vItem.FindViewById(Resource.Id.vConfigurationSection);
				var llFastRecharge = vItem.FindViewById<LinearLayout>(Resource.Id.llFastRecharge);
				var vFastRechargeSeparator = vItem.FindViewById(Resource.Id.vFastRechargeSeparator);
				var vAutomaticRechargeSeparator = vItem.FindViewById(Resource.Id.vAutomaticRechargeSeparator);
				var llAutomaticRecharge = vItem.FindViewById<LinearLayout>(Resource.Id.llAutomaticRecharge);

				// After each layout pass, the container height is set to the card image's current
				// height so the two stay aligned.
				vMainContainer.ViewTreeObserver.GlobalLayout += (sender, e) =>
				{
					var layout = vMainContainer.LayoutParameters;

					if (layout != null)
					{
						layout.Height = ivCreditCard.Height;
						vMainContainer.LayoutParameters = layout;
					}
				};

				// When both config counts are zero, the header and the configuration section are
				// hidden.
				var fastRechargeConfigFlags = creditCard.RechargeFastConfigs.EnumCount();
				var automaticRechargeConfigFlags = creditCard.RechargeAutomaticConfigs.EnumCount();

				if (fastRechargeConfigFlags == 0 && automaticRechargeConfigFlags == 0)
				{
					vHeader.Visibility = ViewStates.Gone;
					vConfigurationSection.Visibility = ViewStates.Gone;
				}
				else
				{
					vHeader.Visibility = ViewStates.Visible;
					vConfigurationSection.Visibility = ViewStates.Visible;
				}

				tvCode.Text = creditCard.Code;
				tvExpiration.Text = creditCard.Expiration;
				tvAccountholder.Text = creditCard.Accountholder;

				// Each configured recharge kind lists its SIMs; a kind without configs hides only
				// its own separator.
				if (creditCard.HasRechargeFastConfigs)
				{
					AddFastRechargesConfigNumbers(llFastRecharge, creditCard.RechargeFastConfigs.Select(e => e.Sim));
				}
				else
				{
					vFastRechargeSeparator.Visibility = ViewStates.Gone;
				}

				if (creditCard.HasRechargeAutomaticConfigs)
				{
					AddAutomaticRechargesConfigNumbers(llAutomaticRecharge, creditCard.RechargeAutomaticConfigs.Select(e => e.Sim));
				}
				else
				{
					vAutomaticRechargeSeparator.Visibility = ViewStates.Gone;
				}

				mainView.AddView(vItem);
			}
		}

		/// <summary>
		/// Rebuilds the fast-recharge container with one nickname and phone-number row per SIM,
		/// skipping null entries.
		/// </summary>
		private void AddFastRechargesConfigNumbers(LinearLayout mainView, IEnumerable<UserSim> sims)
		{
			mainView.RemoveAllViews();

			foreach (var sim in sims)
			{
				if (sim == null)
					continue;

				var vSimElement = LayoutInflater.From(Activity).Inflate(Resource.Layout.settings_credit_card_list_sim_element, null);

				vSimElement.FindViewById<TextView>(Resource.Id.tvSimNickname).Text = sim.NickName;
				vSimElement.FindViewById<TextView>(Resource.Id.tvSimPhoneNumber).Text = sim.PhoneNumber;

				mainView.AddView(vSimElement);
			}
		}

		/// <summary>
		/// Builds the same rows as the fast-recharge list, here for the automatic-recharge
		/// container.
		/// </summary>
		private void AddAutomaticRechargesConfigNumbers(LinearLayout mainView, IEnumerable<UserSim> sims)
		{
			mainView.RemoveAllViews();

			foreach (var sim in sims)
			{
				if (sim == null)
					continue;

				var vSimElement = LayoutInflater.From(Activity).Inflate(Resource.Layout.settings_credit_card_list_sim_element, null);

				vSimElement.FindViewById<TextView>(Resource.Id.tvSimNickname).Text = sim.NickName;
				vSimElement.FindViewById<TextView>(Resource.Id.tvSimPhoneNumber).Text = sim.PhoneNumber;

				mainView.AddView(vSimElement);
			}
		}
	}
}
