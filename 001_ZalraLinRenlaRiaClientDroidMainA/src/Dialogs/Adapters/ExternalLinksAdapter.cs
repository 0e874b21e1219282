using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GenericPopUp;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs.Adapters
{
    // The links under a confirmation dialog's body; a tap opens the link in the browser.
    public class ExternalLinksAdapter : RecyclerView.Adapter
    {
        public List<GenericPopUpDto.ExternalLink> Items { get; } = new List<GenericPopUpDto.ExternalLink>();

        public override int ItemCount => Items.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) => new Holder(new TextView(parent.Context));

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var link = Items[position];
            var view = (TextView)holder.ItemView;
            view.Text = link.Label;
            view.Click += (sender, e) => Utility.OpenWebUrl(link.Url);
        }

        private class Holder : RecyclerView.ViewHolder
        {
            public Holder(View itemView) : base(itemView) { }
        }
    }
}
