/*
 * Shows a titled list of street types and returns the tapped one through a callback. The short
 * NewInstance overload loads the types from StreetTypeLogic and delegates to the full one, which
 * keeps everything in fields only. A fragment rebuilt without those fields dismisses itself in
 * OnCreateDialog.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class StreetTypesSelectorDialog : DialogFragment
    {
        public const string DialogTag = nameof(StreetTypesSelectorDialog);

        private Activity mContext;
        private int resIdDescription;
        private IEnumerable<StreetType> mStreetTypes;
        private StreetType mCurStreetType;
        private Action<StreetType> mOnCompleted;

        public static StreetTypesSelectorDialog NewInstance(Activity context, int resIdDescription, StreetType curStreetType, Action<StreetType> onCompleted)
        {
            // Fetches the list from StreetTypeLogic.Instance when NewInstance is called and passes
            // it on to the full overload.
            return NewInstance(context, resIdDescription, curStreetType, StreetTypeLogic.Instance.Get(), onCompleted);
        }

        public static StreetTypesSelectorDialog NewInstance(Activity context, int resIdDescription, StreetType curStreetType, IEnumerable<StreetType> simList, Action<StreetType> onCompleted)
        {
            var fragment = new StreetTypesSelectorDialog(context)
            {
                mContext = context,
                mStreetTypes = simList,
                resIdDescription = resIdDescription,
                mOnCompleted = onCompleted,
                mCurStreetType = curStreetType
            };
            return fragment;
        }

        public StreetTypesSelectorDialog()
        {
        }

        private StreetTypesSelectorDialog(Activity context)
        {
            this.mContext = context;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Only the list and callback are checked. mContext is also kept only in a field, and
            // the builder below uses it.
            if (mStreetTypes == null || mOnCompleted == null)
            {
                DismissAllowingStateLoss();
                return base.OnCreateDialog(savedInstanceState);
            }

            var builder = new AlertDialog.Builder(mContext);

            var view = LayoutInflater.From(Activity).Inflate(Resource.Layout.subviews_recharge_bank_transfer_dropdown_menu, null);
            // The title comes from the resource id passed to NewInstance.
            view.FindViewById<TextView>(Resource.Id.tvTitle).SetText(resIdDescription);

            builder
                .SetCustomTitle(view)
                .SetItems(
                    mStreetTypes.Select(el => el.Label).ToArray(),
                    (sender, e) =>
                    {
                        // Stored before the callback runs, so the field already holds the pick.
                        // Tapping row 0 stores and sends the first street type.
                        mCurStreetType = mStreetTypes.ElementAt(e.Which);
                        mOnCompleted.Invoke(mCurStreetType);
                    });


            return builder.Create();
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
