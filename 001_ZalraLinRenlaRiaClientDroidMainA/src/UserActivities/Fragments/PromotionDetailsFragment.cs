/*
 * Shows the details of one promotion: an optional header image fetched in the background, the
 * title, an HTML description, the image labels, and a child activation-section fragment placed in
 * the flForm container. The promotion, SIM and flags arrive through NewInstance, or from the saved
 * Bundle after recreation. OnCreateView binds the views and attaches the child fragment. RefreshUi
 * then runs on OnResume and SetData, writes to those views, and passes the promotion on to the
 * child. The views must therefore be bound before any refresh.
 */
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Utils.Extensions;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using Square.Picasso;
using System;
using System.Linq;
using System.Net;
using Environment = System.Environment;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
	public class PromotionDetailsFragment : BaseRenlaRiaFragment
	{
		/// <summary>
		/// Bundle keys written by OnSaveInstanceState and read back in OnCreate; each write and
		/// read pair must use the same key.
		/// </summary>
		private const string SAVED_INSTANCE_STATE_PROMOTION = "promotion";
		private const string SAVED_INSTANCE_STATE_PHONE_NUMBER = "phone_number";
		private const string SAVED_INSTANCE_STATE_CAN_ACTIVE = "can_active";
		private const string SAVED_INSTANCE_STATE_SHOW_PICTURE = "show_picture";
		protected override RenlaRiaThemeEnum Theme => RenlaRiaThemeEnum.Light;
		/// <summary>
		/// Host activity used to post UI work. NewInstance sets it, and OnCreate replaces it with
		/// the current Activity when attached, so it follows the activity after recreation. While
		/// it is null, RefreshUi does nothing.
		/// </summary>
		private BaseRenlaRiaActivity mContext;
		private PromotionActivationSectionFragment promotionActivationSectionFragment;
		private AvailablePromotionDto mPromotion;
		/// <summary>
		/// Only this SIM's phone number is saved; on restore the SIM is looked up again through
		/// UserSimLogic.
		/// </summary>
		private UserSim mUserSim;
		private bool mCanActive;
		private bool mShowPicture;

		private ImageView ivPicture;
		private TextView tvImageLabels;
		private TextView tvPromotionName;
		private TextView tvPromotionDescription;
		private View vHeader;

		/// <summary>
		/// Sets the fields directly, with no arguments Bundle. After recreation, their values come
		/// only from what OnSaveInstanceState stored.
		/// </summary>
		public static PromotionDetailsFragment NewInstance(BaseRenlaRiaActivity context, AvailablePromotionDto promotion, UserSim userSim, bool canActive, bool showPicture = true)
		{
			return new PromotionDetailsFragment()
			{
				mContext = context,
				mPromotion = promotion,
				mCanActive = canActive,
				mShowPicture = showPicture,
				mUserSim = userSim
			};
		}

		public override void OnCreate(Bundle? savedInstanceState)
		{
			// Non-null only when the fragment is being recreated; the saved values then replace
			// whatever the fields held.
			if (savedInstanceState != null)
			{
				mPromotion = savedInstanceState.GetObj<AvailablePromotionDto>(SAVED_INSTANCE_STATE_PROMOTION);
				string phoneNumber = savedInstanceState.GetString(SAVED_INSTANCE_STATE_PHONE_NUMBER);
				mUserSim = UserSimLogic.Instance.GetByPhoneNumber(phoneNumber);
				mCanActive = savedInstanceState.GetBoolean(SAVED_INSTANCE_STATE_CAN_ACTIVE);
				mShowPicture = savedInstanceState.GetBoolean(SAVED_INSTANCE_STATE_SHOW_PICTURE);
			}
			if (Activity != null)
			{
				mContext = (BaseRenlaRiaActivity)Activity;
			}
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
		{
			// attachToRoot is false because the fragment manager adds the returned view to the
			// container itself.
			View view = inflater.Inflate(Resource.Layout.item_available_promotion_details, container, false);
			ivPicture = view.FindViewById<ImageView>(Resource.Id.ivPicture);
			tvImageLabels = view.FindViewById<TextView>(Resource.Id.tvImageLabels);
			tvPromotionName = view.FindViewById<TextView>(Resource.Id.tvPromotionName);
			tvPromotionDescription = view.FindViewById<TextView>(Resource.Id.tvPromotionDescription);
			vHeader = view.FindViewById(Resource.Id.vHeader);
			// Runs after the views are bound. The child fragment is built with the promotion and
			// SIM as they are now; later changes reach it through SetData in RefreshUi.
			SetupComponents();
			return view;
		}

		public void SetData(AvailablePromotionDto promotion, bool canActive)
		{
			mPromotion = promotion;
			mCanActive = canActive;
			RefreshUi();
		}

		private void SetupComponents()
		{
			promotionActivationSectionFragment = PromotionActivationSectionFragment.NewInstance(Activity, mPromotion, mUserSim);
			AddPromotionActivationSection();
		}

		/// <summary>
		/// Downloads the image synchronously with the session cookie and client headers attached,
		/// so it is called only from the background task in RefreshUi. It returns null when no
		/// bytes arrive, and also when BitmapFactory cannot decode them.
		/// </summary>
		private Bitmap GetImageBitmapFromUrl(string url)
		{
			Bitmap bmp = null;
			using (WebClient webClient = new WebClient())
			{
				webClient.Headers.Add("Cookie", CoopServicesHandler.F5CookieValue);
				webClient.Headers.Add("RENLARIA_V", "1");
				webClient.Headers.Add("RENLARIA_CHANNEL", "STANDARD");
				webClient.Headers.Add("RENLARIA_MODEL", CommonUtils.GetDeviceModel());
				webClient.Headers.Add("RENLARIA_SO", CommonUtils.GetPlatformName().ToString());
				webClient.Headers.Add("RENLARIA_DEVICE_ID", CommonUtils.GetUniqueIdentifier());
				byte[] imageBytes = webClient.DownloadData(url);
				if (imageBytes != null && imageBytes.Length > 0)
				{
					bmp = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
				}
			}
			return bmp;
		}

		/// <summary>
		/// Everything runs on the UI thread. The image work is moved to a background task, then
		/// comes back to the UI thread for Picasso.
		/// </summary>
		private void RefreshUi()
		{
			if (mPromotion != null && this.mContext != null)
			{
				mContext.RunOnUiThread(() =>
				{
					if (mShowPicture)
					{
						try
						{
							// Copies the fields into locals, so the background task uses this
							// call's promotion even if SetData swaps mPromotion before the
							// download ends.
							var promotion = mPromotion;
							var activity = Activity;
							var context = mContext;
							System.Threading.Tasks.Task.Run(() =>
							{
								try
								{
									var headerBitmap = GetImageBitmapFromUrl(promotion.ImageInfo.Url);
									// Saves the bitmap to a file named "header" plus the promotion
									// Id. Picasso then loads that file with no memory caching, so
									// a newer save under the same name is read again.
									ImageHelper.SaveBitmap(activity, headerBitmap, "header" + promotion.Id);
									context.RunOnUiThread(() =>
									{
										Picasso.With(context)
											.Load(ImageHelper.GetFileByBitmap(activity, "header" + promotion.Id))
											.MemoryPolicy(MemoryPolicy.NoCache, MemoryPolicy.NoStore)
											.Placeholder(Resource.Drawable.image_placeholder)
											.Transform(new ScaleByWidthTransformation(mContext, DisplayHelper.GetDisplayWidth(mContext)))
											.Into(ivPicture, () =>
											{
												//Success
												ivPicture.SetScaleType(ImageView.ScaleType.FitCenter);
											}, () =>
											{
											//Error
											ivPicture.SetScaleType(ImageView.ScaleType.CenterCrop);
											});
									});
								}
								catch (Exception) { }
							});
						}
						catch (Exception) { }
						// The header is shown at once with the placeholder, before the downloaded
						// image arrives.
						vHeader.Visibility = ViewStates.Visible;
					}
					else
					{
						vHeader.Visibility = ViewStates.Gone;
					}

					tvPromotionName.Text = mPromotion.Title;
					tvPromotionDescription.TextFormatted = GeneralTools.FromHtml(mPromotion.Description);
					// Puts each label on its own line in upper case, e.g. ["New", "5 GB"] becomes
					// "NEW" and "5 GB" on two lines.
					tvImageLabels.Text = String.Join(Environment.NewLine, mPromotion.ImageLabels).ToUpper();

					// Keeps the activation section on the same promotion as this view.
					promotionActivationSectionFragment.SetData(mPromotion);
				});
			}
		}

		private void AddPromotionActivationSection()
		{
			// Replace, rather than Add, means a repeated call swaps out any earlier child in
			// flForm instead of stacking another one.
			ChildFragmentManager.BeginTransaction()
				.Replace(Resource.Id.flForm, promotionActivationSectionFragment)
				.Commit();
		}

		public override void OnResume()
		{
			base.OnResume();
			RefreshUi();
		}

		public override void OnStop()
		{
			base.OnStop();
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			// Saves only the SIM's phone number (null if there is no SIM); OnCreate rebuilds the
			// SIM from it.
			outState.PutObj<AvailablePromotionDto>(SAVED_INSTANCE_STATE_PROMOTION, mPromotion);
			outState.PutString(SAVED_INSTANCE_STATE_PHONE_NUMBER, mUserSim?.PhoneNumber);
			outState.PutBoolean(SAVED_INSTANCE_STATE_CAN_ACTIVE, mCanActive);
			outState.PutBoolean(SAVED_INSTANCE_STATE_SHOW_PICTURE, mShowPicture);
			base.OnSaveInstanceState(outState);
		}
	}
}
