/*
 * Pairs one RechargeAmount, fixed at construction, with the public container and label views that
 * display it, which the code building the row fills in.
 */
using Android.Widget;
using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UsersActivities.Holders
{
    // One amount of the top-up amounts table.
    public class TopUpAmountHolder : Java.Lang.Object
    {
        public LinearLayout container;
        public TextView label;

        public RechargeAmount Data { get; }

        public TopUpAmountHolder(RechargeAmount data) => Data = data;
    }
}
