/*
 * Shows the external links of a generic pop-up as labels in a RecyclerView. The caller fills
 * Items, and the adapter reads that same list each time it counts or binds a row. Each row's label
 * shows the link's Label. Tapping the label passes the link's Url to Utility.OpenWebUrl.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GenericPopUp;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs.Adapters
{
    public class ExternalLinksAdapter : RecyclerView.Adapter
    {
        public List<GenericPopUpDto.ExternalLink> Items { get; } = new List<GenericPopUpDto.ExternalLink>();

        public override int ItemCount => Items.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new ExternalLinkHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_external_link, parent, false));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = Items[position];
            var label = holder.ItemView.FindViewById<TextView>(Resource.Id.itemExternalLink_tv_label);
            label.Text = item.Label;
            ((ExternalLinkHolder)holder).Item = item;
        }

        class ExternalLinkHolder : RecyclerView.ViewHolder
        {
            public GenericPopUpDto.ExternalLink Item;

            public ExternalLinkHolder(View itemView) : base(itemView)
            {
                // The handler is attached only once per holder and reads Item when the label is
                // tapped, so a recycled holder opens the link it is bound to now, not the one it
                // was first created for.
                itemView.FindViewById<TextView>(Resource.Id.itemExternalLink_tv_label).Click += (sender, e) => Utility.OpenWebUrl(Item.Url);
            }
        }
    }
}
