/*
 * Lets the user pick a promotion and a channel, then shows that channel's add-ons in a child
 * fragment. OnCreateView lists the promotion titles, showing the list only when there is more than
 * one, and selects a lone promotion at once. SelectPromotion loads the promotion's add-ons off the
 * UI thread and keeps them in mAddOns. Back on the UI thread it shows only the channel buttons
 * present in that response and opens the first such channel. ShowChannel hands mAddOns and the
 * channel to PromotionAddonsActivationFragment; that fragment's callback reloads the same
 * promotion and then notifies the opener.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    // Chooses the active promotion (when there are more) and the channel whose add-ons to buy,
    // then shows them in PromotionAddonsActivationFragment; reloads after a purchase and tells its opener.
    public class PromotionAddOnsSelectionFragment : BaseRenlaRiaFragment
    {
        /// <summary>
        /// Pairs each channel name the server reports with its button. SelectPromotion shows only
        /// the buttons whose name appears in the add-on response.
        /// </summary>
        private static readonly (string Channel, int ButtonId)[] Channels =
        {
            ("voce", Resource.Id.btnAddonsChannelVoice), ("sms", Resource.Id.btnAddonsChannelSms), ("internet", Resource.Id.btnAddonsChannelInternet)
        };

        private UserSim mUserSim;
        private ActivePromotionDto[] mPromotions;
        private string mChannelType;
        private Action mOnAddOnActive;
        private ActivePromotionDto mPromotion;
        private GetAddOns.Response mAddOns;
        private View mView;

        public static PromotionAddOnsSelectionFragment NewInstance(UserSim userSim, ActivePromotionDto[] promotions, string channelType, Action onAddOnActive = null)
        {
            // A null promotion array becomes empty, so OnCreateView can count and index it. With
            // no promotions the list is hidden and nothing loads.
            return new PromotionAddOnsSelectionFragment { mUserSim = userSim, mPromotions = promotions ?? new ActivePromotionDto[0], mChannelType = channelType, mOnAddOnActive = onAddOnActive };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            mView = inflater.Inflate(Resource.Layout.fragment_promotion_addons_selection, container, false);
            var lvPromotions = mView.FindViewById<ListView>(Resource.Id.lvAddonsPromotions);
            lvPromotions.Adapter = new ArrayAdapter<string>(Activity, Resource.Layout.listview_text_template, Resource.Id.tv_title, mPromotions.Select(p => p.Title).ToArray());
            lvPromotions.ItemClick += (sender, e) => SelectPromotion(mPromotions[e.Position]);
            // The list appears only when there is a choice to make. A single promotion is selected
            // directly below.
            lvPromotions.Visibility = mPromotions.Length > 1 ? ViewStates.Visible : ViewStates.Gone;
            foreach (var (channel, buttonId) in Channels)
            {
                mView.FindViewById<Button>(buttonId).Click += (sender, e) => ShowChannel(channel);
            }
            if (mPromotions.Length == 1)
            {
                SelectPromotion(mPromotions[0]);
            }
            return mView;
        }

        private void SelectPromotion(ActivePromotionDto promotion)
        {
            mPromotion = promotion;
            // The request runs on a worker thread, and views are touched only inside
            // RunOnUiThread. Activity?. skips the update when the fragment is no longer attached.
            Task.Run(async () =>
            {
                try
                {
                    mAddOns = await RenlaRiaServices.GetAddOns(GetAddOns.Request.Create(mUserSim.PhoneNumber, promotion.Id));
                    Activity?.RunOnUiThread(() =>
                    {
                        // These are the response's channel types in response order, narrowed to
                        // mChannelType when one was given. For example, a response with voce and
                        // internet and mChannelType "sms" gives an empty list, so all three
                        // buttons hide and no channel opens.
                        var channels = mAddOns.PromotionQuantities.Select(q => q.ChannelType).Where(c => mChannelType == null || c == mChannelType).ToList();
                        foreach (var (channel, buttonId) in Channels)
                        {
                            mView.FindViewById(buttonId).Visibility = channels.Contains(channel) ? ViewStates.Visible : ViewStates.Gone;
                        }
                        if (channels.Count > 0)
                        {
                            ShowChannel(channels[0]);
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Failures go to the shared server-error handler, on the UI thread.
                    Activity?.RunOnUiThread(() => ExceptionProvider.Instance.ProcessServerExpection(ex));
                }
            });
        }

        private void ShowChannel(string channelType)
        {
            // Replace keeps a single activation fragment in the container. After an add-on is
            // bought, its callback reselects mPromotion, which fetches fresh add-ons, redraws the
            // buttons and replaces this fragment again, and then calls mOnAddOnActive.
            ChildFragmentManager.BeginTransaction()
                .Replace(Resource.Id.flAddonsActivation, PromotionAddonsActivationFragment.NewInstance(mUserSim, mAddOns, channelType, () => { SelectPromotion(mPromotion); mOnAddOnActive?.Invoke(); }), PromotionAddonsActivationFragment.FragmentTag)
                .Commit();
        }
    }
}
