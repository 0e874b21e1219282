/*
 * Shows the recharge amounts for one recharge type as a grid of tappable cells, three per row, and
 * remembers which cell the user picked. OnResume starts a background fetch: RefreshAmounts
 * resolves the phone number, loads the amounts, and hands them to RefreshUi. RefreshUi rebuilds
 * the table on the UI thread and hides the loader. The grid alternates amount rows with spacer
 * rows and pads a short last row with blank views so its cells line up. A tap highlights one cell
 * and clears the previous one, and GetSelected returns that cell's amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UsersActivities.Holders;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UsersActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class TopUpAmountsFragment : BaseRenlaRiaFragment
    {
        /// <summary>
        /// Drives how the width is split, how many rows are built, where separators go and how many
        /// blank views pad the last row.
        /// </summary>
        private const int TOTAL_ELEMENTS_PER_ROW = 3;

        /// <summary>
        /// Context for every created view and for the dp conversion; set by NewInstance, or taken
        /// from Activity in OnCreate when the framework creates the fragment itself.
        /// </summary>
        private BaseUserActivity mActivity;

        private RechargeTypeEnum mRechargeType;

        /// <summary>
        /// Starts as an empty list so it is not null before the first fetch completes.
        /// </summary>
        private IEnumerable<RechargeAmount> mAmounts;

        private TableLayout tlAmounts;
        private LinearLayout mLoader;

        /// <summary>
        /// Pixel width of one amount cell, recomputed in FillAmounts from the table's measured
        /// width.
        /// </summary>
        private int RowElementWidth;
        private int CellVerticalSeparator;
        private int CellHorizonatlSeparator;

        /// <summary>
        /// Holder of the highlighted cell; null until the first tap, which makes GetSelected return
        /// null.
        /// </summary>
        private TopUpAmountHolder lastClickedAmount;
        /// <summary>
        /// Number sent with the amounts query; GetTelephoneNumber sets it before each fetch.
        /// </summary>
        private string _phoneNumber;

        public static TopUpAmountsFragment NewInstance(RechargeTypeEnum rechargeType, BaseUserActivity activity)
        {
            var fragment = new TopUpAmountsFragment()
            { mRechargeType = rechargeType, mActivity = activity };

            return fragment;
        }

        public TopUpAmountsFragment()
        {
            mAmounts = new List<RechargeAmount>();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            if (Activity != null)
            {
                mActivity = Activity as BaseUserActivity;
            }

            // Both gaps are 18 dp turned into pixels, so a density of 3 gives 54 px; this needs
            // mActivity for the display metrics, so it must come after the activity is resolved.
            CellVerticalSeparator = DisplayHelper.GetPixelsFromDPs(mActivity, 18);
            CellHorizonatlSeparator = DisplayHelper.GetPixelsFromDPs(mActivity, 18);

            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_top_up_amounts, container, false);

            tlAmounts = view.FindViewById<TableLayout>(Resource.Id.tlTopUpAmounts);
            mLoader = view.FindViewById<LinearLayout>(Resource.Id.llPermanenceLoading);
            return view;
        }

        /// <summary>
        /// Runs off the UI thread when started from OnResume, so all view work goes through
        /// RefreshUi.
        /// </summary>
        public async Task RefreshAmounts()
        {
            GetTelephoneNumber();

            mAmounts = await RechargeAmountLogic.Instance.GetAsync(mRechargeType, _phoneNumber, "");

            RefreshUi(mAmounts);
        }

        public void RefreshUi(IEnumerable<RechargeAmount> recharges)
        {
            // FillAmounts creates and attaches views, which must happen on the UI thread; the
            // loader is hidden only after the table is built.
            Activity.RunOnUiThread(() =>
            {
                FillAmounts(recharges);

                mLoader.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// Fast recharges read the saved fast configs and automatic ones read the automatic
        /// configs. The first config's number wins when one exists. Any other type, or no config,
        /// falls back to the selected SIM's number.
        /// </summary>
        private void GetTelephoneNumber()
        {
            var shouldCheckPermanenceState = false;

            IEnumerable<IBaseRecharge> baseRechargeConfigs = null;

            if(mRechargeType.Equals(RechargeTypeEnum.Fast))
            {
                baseRechargeConfigs = RechargeFastConfigLogic.Instance.Get();
                shouldCheckPermanenceState = true;
            }
            else if (mRechargeType.Equals(RechargeTypeEnum.Automatic))
            {
                baseRechargeConfigs = RechargeAutomaticConfigLogic.Instance.Get();
            }

            if (baseRechargeConfigs != null && baseRechargeConfigs.Count() > 0)
            {
                // The flag also records which config list was read, so it picks the matching cast.
                IBaseRecharge rechargeConfig = shouldCheckPermanenceState 
                    ? (RechargeFastConfig)baseRechargeConfigs.ElementAt(0)
                    : (RechargeAutomaticConfig)baseRechargeConfigs.ElementAt(0);

                _phoneNumber = rechargeConfig.PhoneNumber;

                return;
            }

            _phoneNumber = UserSimLogic.Instance.SelectedSim.PhoneNumber;
        }

        public RechargeAmount GetSelected()
        {
            if(lastClickedAmount == null)
            {
                return null;
            }

            return lastClickedAmount.Data;
        }

        private void FillAmounts(IEnumerable<RechargeAmount> items)
        {
            ResetRows();

            // Two inner gaps are taken out before dividing, for example (1080 - 54 * 2) / 3 = 324
            // px per cell. This relies on the table already having a measured width.
            RowElementWidth = (tlAmounts.MeasuredWidth - CellVerticalSeparator * 2) / TOTAL_ELEMENTS_PER_ROW;

            var rowsNumber = items.Count() / TOTAL_ELEMENTS_PER_ROW;

            // The remainder that does not fill a whole row; with 7 items, 7 % 3 = 1, so Skip(6)
            // leaves one item, and with 6 items it leaves none.
            var finalElements = items.Skip(Math.Max(0, items.Count() - items.Count() % TOTAL_ELEMENTS_PER_ROW));

            for (var i = 0; i < rowsNumber; i++)
            {
                var elements = items.Skip(i * TOTAL_ELEMENTS_PER_ROW).Take(TOTAL_ELEMENTS_PER_ROW);

                // With 7 items this builds rows of items 0-2 and 3-5, each followed by a spacer,
                // so the spacer also follows the last full row when no partial row comes after.
                AddAmountsRow(elements);
                AddRowSeparator();
            }

            if (finalElements.Count() > 0)
            {
                AddAmountsRow(finalElements);
            }
        }

        private void ResetRows()
        {
            tlAmounts.RemoveAllViews();
        }

        private void AddRowSeparator()
        {
            var tableRow = new TableRow(mActivity);
            tableRow.LayoutParameters = new TableLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.WrapContent);

            var separatorView = new View(mActivity);

            var layoutParams = new TableRow.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, CellHorizonatlSeparator);

            layoutParams.Span = TOTAL_ELEMENTS_PER_ROW;
            separatorView.LayoutParameters = layoutParams;
            
            tableRow.AddView(separatorView);

            tlAmounts.AddView(tableRow);
        }

        private void AddAmountsRow(IEnumerable<RechargeAmount> items)
        {
            var tableRow = new TableRow(mActivity);
            tableRow.LayoutParameters = new TableLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.WrapContent);

            var index = 0;

            // index is 1-based, so it equals TOTAL_ELEMENTS_PER_ROW only on a row's third cell.
            foreach (var el in items)
            {
                index += 1;

                // Passing tableRow as parent without attaching gives the inflated view
                // TableRow-style layout params; the view is added explicitly below.
                var container = LayoutInflater.From(mActivity).Inflate(Resource.Layout.listitem_top_up_amount, tableRow, false);

                var holder = new TopUpAmountHolder(el);

                holder.container = container.FindViewById<LinearLayout>(Resource.Id.llTopUpItemAmountContainer);
                holder.label = container.FindViewById<TextView>(Resource.Id.tvTopUpItemAmount);

                holder.container.LayoutParameters.Width = RowElementWidth;

                holder.label.Text = el.AmountValue + el.AmountCurrency;

                holder.label.LayoutParameters.Width = RowElementWidth;
                holder.label.LayoutParameters.Height = RowElementWidth;

                // Single selection: the earlier cell gets its normal background back before this
                // one is highlighted and stored.
                container.Click += (sender, e) =>
                {
                    if (lastClickedAmount != null)
                    {
                        lastClickedAmount.container.SetBackgroundResource(Resource.Drawable.shape_amount_item);
                    }

                    holder.container.SetBackgroundResource(Resource.Drawable.shape_amount_item_selected);

                    lastClickedAmount = holder;
                };

                container.Tag = holder;

                tableRow.AddView(container);

                // A gap follows every cell except the third, so a full row is cell, gap, cell,
                // gap, cell, and a one-item row is cell, gap.
                if (index != TOTAL_ELEMENTS_PER_ROW)
                {
                    var verticalSeparatorView = new View(mActivity);

                    var layoutParams = new TableRow.LayoutParams(CellVerticalSeparator, Android.Views.ViewGroup.LayoutParams.MatchParent);

                    verticalSeparatorView.LayoutParameters = layoutParams;

                    tableRow.AddView(verticalSeparatorView);
                }
            }

            // Pads a short row with blank views; for 1 item the loop adds 3 - 1 = 2 of them.
            for(var i = 0; i < TOTAL_ELEMENTS_PER_ROW - items.Count(); i++)
            {
                var element = new View(mActivity);

                // AddView comes first because it gives the blank view default layout params, which
                // the next line then changes.
                tableRow.AddView(element);
                element.LayoutParameters.Width = RowElementWidth;
            }

            tlAmounts.AddView(tableRow);
        }

        public override void OnResume()
        {
            base.OnResume();

            // The fetch runs on a pool thread so OnResume returns at once; a failure is logged and
            // only hides the loader.
            Task.Run(async () =>
            {
                try
                {
                    await RefreshAmounts();
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Error(nameof(TopUpAmountsFragment), ex.ToString());

                    // Activity may be null if the fragment was detached while the fetch ran.
                    Activity?.RunOnUiThread(() =>
                    {
                        mLoader.Visibility = ViewStates.Gone;
                    });
                }
            });
        }

    }
}
