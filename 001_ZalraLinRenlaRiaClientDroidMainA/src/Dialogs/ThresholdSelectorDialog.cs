/*
 * Offers a list of amount strings as thresholds and reports the tapped one both to a callback and
 * to a static field. NewInstance also saves the amounts and the title resource in Arguments, so a
 * rebuilt fragment can still list them. The callback is not saved, so it is null after recreation.
 */
using Android.App;
using Android.Content;
using AndroidX.Fragment.App;
using Android.OS;
using Android.Views;
using System;
using Android.Widget;
using System.Linq;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.Models;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class ThresholdSelectorDialog : DialogFragment
    {
        public const string DialogTag = nameof(ThresholdSelectorDialog);

        Activity context;
        private int resIdDescription;
        IEnumerable<string> amounts;
        Action<string> onCompleted;

        /// <summary>
        /// Static, so it is shared by every instance and kept after dismissal. It holds the last
        /// tapped amount.
        /// </summary>
        public static string tresholdSelected;
        

        public static ThresholdSelectorDialog NewInstance(Activity context, string[] amounts, int resIdDescription, Action<string> onCompleted)
        {
            var fragment = new ThresholdSelectorDialog(context)
            {
                context = context,
                amounts = amounts,
                resIdDescription = resIdDescription,
                onCompleted = onCompleted

            };
            var args = new Bundle();
            args.PutStringArray("amounts", amounts);
            args.PutInt("resIdDescription", resIdDescription);
            fragment.Arguments = args;
            return fragment;
        }

        public ThresholdSelectorDialog()
        {
        }

        public ThresholdSelectorDialog(Activity context)
        {
            this.context = context;
        }

      
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // The fields win; Arguments are read only when the amounts field is null, for example
            // after recreation through the parameterless constructor.
            if (amounts == null && Arguments != null)
            {
                amounts = Arguments.GetStringArray("amounts");
                resIdDescription = Arguments.GetInt("resIdDescription");
            }

            // Falls back to the hosting Activity when the context field was not set.
            var builder = new AlertDialog.Builder(context ?? Activity);

            var view = LayoutInflater.From(Activity).Inflate(Resource.Layout.subviews_recharge_bank_transfer_dropdown_menu, null);
            view.FindViewById<TextView>(Resource.Id.tvTitle).SetText(resIdDescription);

            builder.SetCustomTitle(view)
                .SetItems(
                    amounts.ToArray(),
                    (sender, e) =>
                    {

                        // The callback runs before the static field is updated, so code in the
                        // callback still sees the previous selection in tresholdSelected. The null
                        // check lets a rebuilt fragment without a callback still record the pick.
                        onCompleted?.Invoke(amounts.ElementAt(e.Which));
                        tresholdSelected = amounts.ElementAt(e.Which);

                       
                    });

            return builder.Create();
        }

        public override void Dismiss()
        {

            base.Dismiss();
                 
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view,savedInstanceState);
        }

    }
}
