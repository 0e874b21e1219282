/*
 * RecyclerView adapter for SIM migration states. UpdateAdapter replaces the whole list and redraws
 * every row. Each row shows the name with the SIM, the state name and the description.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.MIgration;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.SimEvolution.Adapters
{
    // The migration state of each SIM of the profile.
    public class SimStateListAdapter : RecyclerView.Adapter
    {
        private List<SimEvolutionState> items = new List<SimEvolutionState>();

        public void UpdateAdapter(List<SimEvolutionState> list)
        {
            // A null list becomes empty, so ItemCount and binding never work on null.
            items = list ?? new List<SimEvolutionState>();
            NotifyDataSetChanged();
        }

        public override int ItemCount => items.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) =>
            new Holder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.sim_state_item, parent, false));

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = items[position];
            // The name and SIM are joined with one space, so "Home" and "123" give "Home 123".
            holder.ItemView.FindViewById<TextView>(Resource.Id.tvSimStateName).Text = item.Name + " " + item.Sim;
            holder.ItemView.FindViewById<TextView>(Resource.Id.tvSimStateValue).Text = item.StateName;
            holder.ItemView.FindViewById<TextView>(Resource.Id.tvSimStateDescription).Text = item.Description;
        }

        /// <summary>
        /// The holder keeps no view references, so the three text views are looked up again on
        /// every bind.
        /// </summary>
        private class Holder : RecyclerView.ViewHolder
        {
            public Holder(View itemView) : base(itemView) { }
        }
    }
}
