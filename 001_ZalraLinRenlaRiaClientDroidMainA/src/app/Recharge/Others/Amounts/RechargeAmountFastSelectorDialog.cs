/*
 * Shows a list dialog of recharge amounts and passes the tapped one to a callback. NewInstance
 * fills the amounts, title string resource and callback before the fragment is shown. OnCreate
 * drops the dialog when no amounts are set, and OnCreateDialog builds an AlertDialog with an
 * inflated custom title and one row per amount. The fields are not written to the Bundle, so a
 * fragment rebuilt through the parameterless constructor has no amounts and is dismissed.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Common;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Models;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.Amounts
{
    public class RechargeAmountFastSelectorDialog : DialogFragment
    {
        public const string DialogTag = "RechargeAmountFastSelectorDialog";

        Activity context;
        int resIdDescription;
        System.Collections.Generic.IEnumerable<RechargeAmount> amounts;
        Action<RechargeAmount> onCompleted;

        public static RechargeAmountFastSelectorDialog NewInstance(Activity context, System.Collections.Generic.IEnumerable<RechargeAmount> amounts, int resIdDescription, Action<RechargeAmount> onCompleted)
        {
            var fragment = new RechargeAmountFastSelectorDialog(context)
            {
                context = context,
                amounts = amounts,
                resIdDescription = resIdDescription,
                onCompleted = onCompleted
            };
            return fragment;
        }

        public RechargeAmountFastSelectorDialog(Activity context)
        {
            this.context = context;
        }

        /// <summary>
        /// Android uses this constructor to recreate fragments; every field stays null here, and
        /// OnCreate handles that case.
        /// </summary>
        public RechargeAmountFastSelectorDialog()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // With no amounts, turning ShowsDialog off keeps OnCreateDialog from running, since it
            // would call Select on null. The fragment then removes itself.
            if (amounts == null)
            {
                ShowsDialog = false;
                DismissAllowingStateLoss();
            }
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            AlertDialog.Builder alertDialog = new AlertDialog.Builder(context);
            View DialogTitle = LayoutInflater.From(Activity).Inflate(Resource.Layout.layout_textview_title, null);
            DialogTitle.FindViewById<TextView>(Resource.Id.tvTitle).SetText(resIdDescription);
            
            alertDialog.SetCustomTitle(DialogTitle);
            // Each row is the value followed directly by the currency: a value of 10 with currency
            // "EUR" gives "10EUR". A null entry gives an empty row.
            alertDialog.SetItems(amounts.Select(e => $"{e?.AmountValue}{e?.AmountCurrency}")?.ToArray(), (sender, e) =>
            {
                // e.Which is the index of the tapped row. ElementAt maps it back through the same
                // sequence, so the order of amounts must not change while the dialog is open.
                onCompleted(amounts?.ElementAt(e.Which));
            });

            return alertDialog.Create();
        }

        public override void Dismiss()
        {
            base.Dismiss();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }
    }
}
