using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs.Adapters
{
    // The promotions that can be renewed now; a tap asks to confirm the renewal.
    public class PromotionRenewSelectionAdapter : BaseAdapter<ActivePromotionDto>
    {
        private readonly BaseRenlaRiaActivity activity;
        private readonly UserSim userSim;
        private readonly Action onComplete;
        private ActivePromotionDto[] items;

        public PromotionRenewSelectionAdapter(BaseRenlaRiaActivity activity, UserSim userSim, List<ActivePromotionDto> items, Action onComplete)
        {
            this.activity = activity;
            this.userSim = userSim;
            this.onComplete = onComplete;
            SetData(items.ToArray());
        }

        public void SetData(ActivePromotionDto[] items) => this.items = items ?? new ActivePromotionDto[0];

        public override int Count => items.Length;

        public override ActivePromotionDto this[int position] => items[position];

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            var view = convertView ?? activity.LayoutInflater.Inflate(Resource.Layout.promotion_renew_item, null);
            view.FindViewById<TextView>(Resource.Id.tvRenewTitle).Text = item.Title;
            view.FindViewById<TextView>(Resource.Id.tvRenewCost).Text = item.Cost?.Value + " " + item.Cost?.Currency;
            var button = view.FindViewById<Button>(Resource.Id.btRenew);
            button.Click += (sender, e) => PromotionRenewConfirmationDialog.Create(activity, userSim, item, onComplete)
                .Show(activity.SupportFragmentManager, ConfirmationDialog.DialogTag);
            return view;
        }
    }
}
