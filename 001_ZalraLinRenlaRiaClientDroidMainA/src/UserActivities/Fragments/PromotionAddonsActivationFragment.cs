/*
 * Shows one channel's add-ons from a promotion response and lets the user pick an enabled add-on,
 * confirm it, and activate it for the user's SIM. Any alternative promotions are listed below in
 * their own container. The factory methods set the fields directly. OnCreate replaces them from
 * the saved Bundle when the fragment is recreated, and OnCreateView then builds the UI from them
 * in SetupComponents. Activation runs as a task whose continuation hides the loader and, on
 * success, calls the callback, shows a toast and sends a broadcast.
 */
#region

using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.YourPromotions;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Models;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions.GetAddOns;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

#endregion

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
  public class PromotionAddonsActivationFragment : BaseRenlaRiaFragment
  {
    /// <summary>
    /// Bundle keys written in OnSaveInstanceState and read back in OnCreate; both sides must use
    /// the same constant.
    /// </summary>
    const string SAVED_INSTANCE_STATE_PROMOTION = "promotion";
    const string SAVED_INSTANCE_STATE_PHONE_NUMBER = "phone_number";
    const string SAVED_INSTANCE_STATE_ADDONS = "addons";
    const string SAVED_INSTANCE_STATE_ALTERNATIVES_PROMO = "alternatives_promo";

    private UserSim mUserSim;
    private PromotionQuantityByChannelDto mPromotion;
    private AvailableAddOnDto[] mAddOns;
    private AvailablePromotionDto[] mAlternativesPromo;
    private PromotionAddOnsActivationAdapter mAdapter;
    /// <summary>
    /// Optional callback invoked after a successful activation; it is not part of the saved state,
    /// so after recreation it is null and skipped.
    /// </summary>
    private Action mOnAddOnActive;

    public const string FragmentTag = "PromotionAddonsActivationFragment";

    public static PromotionAddonsActivationFragment NewInstance(UserSim userSim, Response response,
      string channelType, Action onAddOnActive)
    {
      // First throws if the response has no promotion quantity for channelType. With "sms", the
      // first sms quantity and only the sms add-ons are passed on, while the alternative
      // promotions are passed unfiltered.
      return NewInstance(userSim, response.PromotionQuantities.First(e => e.ChannelType == channelType),
        response.AddOns.Available.Where(e => e.ChannelType == channelType).ToArray(), response.AlternativePromo, onAddOnActive);
    }

    public static PromotionAddonsActivationFragment NewInstance(UserSim userSim,
      PromotionQuantityByChannelDto promotion, AvailableAddOnDto[] addOns, AvailablePromotionDto[] alternativesPromo, Action onAddOnActive)
    {
      // The data goes into fields rather than fragment arguments, so after recreation it comes
      // back only through OnSaveInstanceState and OnCreate.
      return new PromotionAddonsActivationFragment
      {
        mUserSim = userSim,
        mAddOns = addOns,
        mPromotion = promotion,
        mAlternativesPromo = alternativesPromo,
        mOnAddOnActive = onAddOnActive
      };
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
      if (savedInstanceState != null)
      {
        // The DTOs are restored from the Bundle with GetObj, using the same types PutObj wrote
        // them with.
        mPromotion = savedInstanceState.GetObj<PromotionQuantityByChannelDto>(SAVED_INSTANCE_STATE_PROMOTION);
        mAddOns = savedInstanceState.GetObj<AvailableAddOnDto[]>(SAVED_INSTANCE_STATE_ADDONS);
        mAlternativesPromo = savedInstanceState.GetObj<AvailablePromotionDto[]>(SAVED_INSTANCE_STATE_ALTERNATIVES_PROMO);

        // Only the phone number is saved, so the SIM is looked up again through UserSimLogic.
        this.mUserSim = UserSimLogic.Instance.GetByPhoneNumber(savedInstanceState.GetString(SAVED_INSTANCE_STATE_PHONE_NUMBER));
      }
      // Fields are restored before base.OnCreate, so they are already set by the time OnCreateView
      // calls SetupComponents.
      base.OnCreate(savedInstanceState);
    }

    private TextView tvHeader;
    private ListView lvAddons;
    private LinearLayout llAlternativePromoContainers;
    private LinearLayout lvAlternativePromo;
    private Button btnActiveAddon;

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
      Bundle savedInstanceState)
    {
      var view = inflater.Inflate(Resource.Layout.fragment_addon_promotionactivation, container, false);

      tvHeader = view.FindViewById<TextView>(Resource.Id.tvHeaderPromotionAdapterActivation);
      llAlternativePromoContainers = view.FindViewById<LinearLayout>(Resource.Id.llAlternativePromoContainers);
      lvAddons = view.FindViewById<ListView>(Resource.Id.lvAddonsPA);
      lvAlternativePromo = view.FindViewById<LinearLayout>(Resource.Id.llAlternativePromo);
      btnActiveAddon = view.FindViewById<Button>(Resource.Id.btnActiveAddon);

      // Wiring happens after every FindViewById, because SetupComponents uses all of these views.
      SetupComponents();

      return view;
    }

    private void SetupComponents()
    {
      mAdapter = new PromotionAddOnsActivationAdapter(Activity, mAddOns);
      lvAddons.Adapter = mAdapter;

      // With no alternative promotions, the whole container, including anything around the list,
      // is hidden instead of being left empty.
      if (mAlternativesPromo.Length == 0)
      {
        llAlternativePromoContainers.Visibility = ViewStates.Gone;
      }
      else
      {
        RefreshAlternativePromo(lvAlternativePromo, mAlternativesPromo);
      }

      // The header text depends on the channel string, and the voice channel arrives as "voce".
      // Any other value throws and stops the view from being created.
      switch (mPromotion.ChannelType)
      {
        case "sms":
          tvHeader.Text = GetString(Resource.String.sms_promo_header);
          break;

        case "voce":
          tvHeader.Text = GetString(Resource.String.voice_promo_header);
          break;

        case "internet":
          tvHeader.Text = GetString(Resource.String.internet_promo_header);
          break;
        default:
          throw new NotImplementedException($"PromotionAddOnsActivationDialog.SetupComponents not implemente for {mPromotion.ChannelType}.");

      }

      // Handlers are attached to the views of this inflation, which are new each time OnCreateView
      // runs.
      lvAddons.ItemClick += LvAddonsItemClick;
      btnActiveAddon.Click += BtnActiveAddon_Click;
    }

    private void LvAddonsItemClick(object sender, AdapterView.ItemClickEventArgs e)
    {
      // Taps on disabled add-ons are ignored. The selection lives in the adapter, and
      // NotifyDataSetChanged redraws the rows so the new selection is shown.
      if (mAdapter[e.Position].IsEnabled)
      {
        mAdapter.SetSelectedAddOn(mAdapter[e.Position]);
        mAdapter.NotifyDataSetChanged();
      }
    }

    private void BtnActiveAddon_Click(object sender, EventArgs e)
    {
      // Without a selection the user only sees a toast, and no dialog opens.
      if (mAdapter.SelectedAddOn == null)
      {
        ToastHandler.ShowToast(Resource.String.no_addon_selected, ToastLength.Short);
        return;
      }

      var confirmDialog = new ConfirmationDialog.Builder(Context)
                                           .SetButtonText(Resource.String.confirm_button_text)
                                           .SetBody(Resource.String.addons_confirmation_text_body)
                                           .SetTitle(Resource.String.addons_confirmation_text_title)
                                           .SetBodyPosition(ConfirmationDialog.MessagePosition.Center)
                                           .SetBodyAlignment(ConfirmationDialog.MessageAlignment.Center)
                                           .Create();
      // The action runs only when the user confirms. The loader is shown before the asynchronous
      // activation starts and is hidden in the continuation's finally block.
      confirmDialog.SetButtonAction(() =>
      {
        Utility.ShowLoader(true, RequireActivity());
        AvailableAddonLogic.Instance.ExecAddonActivation(mUserSim.PhoneNumber, mAdapter.SelectedAddOn.Id, mAdapter.SelectedAddOn.ChannelType)
                                    .ContinueWith(arg =>
                                    {
                                      try
                                      {
                                        // Wait rethrows a failed or cancelled activation as an
                                        // exception, so server errors reach the catch block and
                                        // skip the success path.
                                        arg.Wait();
                                        // The continuation may run off the UI thread, so
                                        // dismissing the dialog, the toast and the broadcast are
                                        // posted to the UI thread.
                                        Activity.RunOnUiThread(() =>
                                        {
                                          confirmDialog.Dismiss();
                                          if (mOnAddOnActive != null)
                                          {
                                            mOnAddOnActive();
                                          }
                                          ToastHandler.ShowToast(Resource.String.addon_successfull_activation);
                                          // Other components can listen for this broadcast action
                                          // to react to the activation.
                                          var intent = new Intent("renlaria.content.intent.ADDONS_SUCCESSFULL_ACTIVATION");
                                          Context.SendBroadcast(intent);
                                        });
                                      }
                                      catch (Exception err)
                                      {
                                        ExceptionProvider.Instance.ProcessServerExpection(err);
                                      }
                                      finally
                                      {
                                        // The loader is hidden on both success and failure. This
                                        // may happen before the posted success block has run.
                                        Utility.ShowLoader(false, RequireActivity());
                                      }
                                    });
      });
      // The tag identifies the dialog in the activity's support fragment manager.
      confirmDialog.Show(Activity.SupportFragmentManager, "ConfirmationDialog");
    }

    private void RefreshAlternativePromo(LinearLayout view, AvailablePromotionDto[] promotions)
    {
      // Existing children are removed first, so calling this again replaces the list instead of
      // appending duplicates.
      view.RemoveAllViews();
      for (var i = 0; i < promotions.Length; ++i)
      {
        AddAlternativePromotion(view, promotions[i]);
      }
    }

    private void AddAlternativePromotion(LinearLayout view, AvailablePromotionDto promotion)
    {
      // Each alternative promotion gets its own inflated row, which is attached to the container
      // afterwards.
      var promoView = LayoutInflater.FromContext(Context).Inflate(Resource.Layout.promotion_adapterpromotion, null);

      promoView.FindViewById<TextView>(Resource.Id.tvItemPromotionAdapterName).Text = promotion.Title;
      promoView.FindViewById<TextView>(Resource.Id.tvItemPromotionAdapterPrice).Text = promotion.Cost.Value;
      promoView.FindViewById<TextView>(Resource.Id.tvItemPromotionAdapterCurrency).Text = promotion.Cost.Currency;
      // The row's tariffs are shown in a nested list through their own adapter.
      promoView.FindViewById<Android.Widget.ListView>(Resource.Id.lvItemPromotionAdapterPrices).Adapter =
        new YourPromotionsDetailsAdapter(Activity, promotion.Tariffs);

      view.AddView(promoView);
    }

    public override void OnSaveInstanceState(Bundle outState)
    {
      outState.PutObj<PromotionQuantityByChannelDto>(SAVED_INSTANCE_STATE_PROMOTION, mPromotion);
      // Only the phone number of the SIM is stored, which matches the lookup in OnCreate.
      outState.PutString(SAVED_INSTANCE_STATE_PHONE_NUMBER, mUserSim.PhoneNumber);
      outState.PutObj<AvailableAddOnDto[]>(SAVED_INSTANCE_STATE_ADDONS, mAddOns);
      outState.PutObj<AvailablePromotionDto[]>(SAVED_INSTANCE_STATE_ALTERNATIVES_PROMO, mAlternativesPromo);

      base.OnSaveInstanceState(outState);
    }
  }
}
