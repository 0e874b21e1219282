/*
 * Shows one traffic-cost channel section: a title plus a list of channel details, optionally
 * leaving out the channels that have no cost.
 */
using System.Linq;

using AndroidX.RecyclerView.Widget;

using Android.Views;
using Android.Widget;

using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

using Android.App;

using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UsersActivities.Holders
{
	public class TrafficCostsChannelSectionHolder : RecyclerView.ViewHolder
	{
		public TextView tvTitle { get; private set; }
		public BasedOnChildrenListView lvDetails { get; private set; }

		private TrafficCostsChannelSection data;

		public TrafficCostsChannelSectionHolder(View itemView) : base(itemView)
		{
			tvTitle = itemView.FindViewById<TextView>(Resource.Id.tv_title);
			lvDetails = itemView.FindViewById<BasedOnChildrenListView>(Resource.Id.lv_details);
		}

		/// <summary>
		/// Must run before the two-argument RefreshData, which reads the stored section; hasNoData
		/// is passed on as its hasNoCost flag.
		/// </summary>
		public void RefreshData(TrafficCostsChannelSection item, Activity context, bool hasNoData)
		{
			data = item;

			tvTitle.Text = item.Title;

			RefreshData(context, hasNoData);
		}

		/// <summary>
		/// When hasNoCost is true every detail is listed; otherwise details flagged HasNoCost are
		/// dropped. Each call replaces the old adapter with a new one.
		/// </summary>
		public void RefreshData(Activity context, bool hasNoCost)
		{
			// get correct channel
			var channels = hasNoCost ? data.Details : data.Details.Where(e => !e.HasNoCost)
				.ToArray();

			// show channel adjusted
			lvDetails.Adapter = new TrafficCostsChannelDetailsAdapter(context, channels);
		}
	}
}
