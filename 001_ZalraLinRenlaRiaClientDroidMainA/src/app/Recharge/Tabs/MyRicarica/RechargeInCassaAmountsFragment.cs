/*
 * Shows the recharge amounts for a phone number as a three-column grid of tappable cells and
 * remembers which cell the user picked. On resume, a background task resolves the phone number and
 * fetches the amounts for the fragment's recharge type. It then hands them to RefreshUi, which
 * rebuilds the TableLayout on the UI thread and hides the loader. The grid is built from full rows
 * of three cells, each followed by a spacer row, then one partial row for any leftover amounts.
 * Tapping a cell moves the selected styling from the previous holder to the new one, stores it in
 * lastClickedAmount and tells the owning RechargeInCassaFragment that an amount is selected.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.Amounts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.MyRicarica
{
    public class RechargeInCassaAmountsFragment : BaseRenlaRiaFragment
    {
        #region FIELDS

        /// <summary>
        /// Column count of the grid; it drives the cell width, the row splitting, the span of the
        /// spacer row and which cells get a vertical separator.
        /// </summary>
        private const int TOTAL_ELEMENTS_PER_ROW = 3;

        /// <summary>
        /// Owning fragment, told through SetIsAmountSelected(true) each time a cell is tapped.
        /// </summary>
        private RechargeInCassaFragment _RechargeInCassaFragment;
        /// <summary>
        /// Context used to build rows and cells; set by NewInstance and replaced in OnCreate by the
        /// attached activity when there is one.
        /// </summary>
        private BaseUserActivity mActivity;

        private RechargeTypeEnum mRechargeType;
        /// <summary>
        /// Last fetched amounts, kept so ResetSelected can redraw without fetching again.
        /// </summary>
        private IEnumerable<RechargeAmount> mAmounts;

        private TableLayout tlAmounts;
        private LinearLayout mLoader;

        /// <summary>
        /// Pixel width of each cell and the width and height of its square label, recomputed from
        /// the table's measured width on every fill.
        /// </summary>
        private int RowElementWidth;
        private int CellVerticalSeparator;
        private int CellHorizonatlSeparator;

        /// <summary>
        /// Holder of the highlighted cell, or null when nothing has been tapped since creation or
        /// since the last DeleteLastClickedAmount.
        /// </summary>
        private RechargeAmountHolder lastClickedAmount;
        private string _phoneNumber;

        public Button btnPin;

        #endregion

        #region ACTIVITY

        /// <summary>
        /// Fragment instance creation
        /// </summary>
        /// <returns></returns>
        public static RechargeInCassaAmountsFragment NewInstance(MainActivity activity,
            RechargeInCassaFragment RechargeInCassaFragment)
        {
            // Fixes the type to cash desk, so instances built here never read the
            // automatic-recharge config in GetTelephoneNumber.
            return new RechargeInCassaAmountsFragment()
            {
                mRechargeType = RechargeTypeEnum.CashDesk,
                _RechargeInCassaFragment = RechargeInCassaFragment,
                mActivity = activity
            };
        }

        public RechargeInCassaAmountsFragment()
        {
            // Starts empty so that a ResetSelected before the first fetch draws an empty table
            // instead of failing on a null list in FillAmounts.
            mAmounts = new List<RechargeAmount>();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            if (Activity != null)
            {
                mActivity = Activity as BaseUserActivity;
            }

            // Both gaps are 18dp converted to pixels for the current display; they must be set
            // before FillAmounts divides the table width.
            CellVerticalSeparator = DisplayHelper.GetPixelsFromDPs(mActivity, 18);
            CellHorizonatlSeparator = DisplayHelper.GetPixelsFromDPs(mActivity, 18);

            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflate the layout for this fragment
            View view = inflater.Inflate(Resource.Layout.layout_recharge_amounts, container, false);

            tlAmounts = view.FindViewById<TableLayout>(Resource.Id.rechargeAmounts_tl_amounts);

            mLoader = view.FindViewById<LinearLayout>(Resource.Id.rechargeAmounts_ll_loader);

            return view;
        }

        #endregion

        #region DATA

        /// <summary>
        /// Metodo che viene chiamato per l'aggiornamento degli importi
        /// </summary>
        /// <returns></returns>
        public async Task RefreshAmounts()
        {
            // Resolves _phoneNumber first because the fetch below is keyed on it.
            GetTelephoneNumber();

            mAmounts = await RechargeAmountLogic.Instance.GetAsync(mRechargeType, _phoneNumber);

            RefreshUi(mAmounts);
        }

        /// <summary>
        /// Metodo che viene chiamato per l'aggiornamento della grafica. Chiamato da RefreshAmounts
        /// </summary>
        /// <param name="recharges"></param>
        public void RefreshUi(IEnumerable<RechargeAmount> recharges)
        {
            // Moves the rebuild to the UI thread because OnResume runs RefreshAmounts on a
            // thread-pool task; when the fragment is detached and Activity is null, nothing is
            // drawn and the loader stays visible.
            Activity?.RunOnUiThread(
                () =>
                {
                    FillAmounts(recharges);

                    mLoader.Visibility = ViewStates.Gone;
                });
        }

        private void GetTelephoneNumber()
        {
            IEnumerable<Common.Models.Interfaces.IBaseRecharge> configRecharge = null;

            // Only the automatic type reads the saved automatic-recharge config; for any other
            // type configRecharge stays null and the selected SIM's number is used.
            if (mRechargeType.Equals(RechargeTypeEnum.Automatic))
            {
                configRecharge = RechargeAutomaticConfigLogic.Instance.Get();
            }

            if (configRecharge != null && configRecharge.Count() > 0)
            {
                // Takes the first config entry and casts it to RechargeAutomaticConfig, which
                // throws if that entry is some other IBaseRecharge.
                RechargeAutomaticConfig recharge = (RechargeAutomaticConfig)configRecharge.ElementAt(0);
                _phoneNumber = recharge.PhoneNumber;
            }
            else
            {
                _phoneNumber = UserSimLogic.Instance.SelectedSim.PhoneNumber;
            }
        }

        /// <summary>
        /// Returns the tapped amount's data, or null when no cell has been tapped since the last
        /// reset.
        /// </summary>
        public RechargeAmount GetSelected()
        {
            if (lastClickedAmount == null)
            {
                return null;
            }

            return lastClickedAmount.Data;
        }

        public bool IsLastClickedAmountEmpty()
        {
            return lastClickedAmount == null;
        }

        private void FillAmounts(IEnumerable<RechargeAmount> items)
        {
            ResetRows();

            // Two vertical gaps sit between three cells, so they are removed before the split: a
            // 1080px table with 54px gaps gives (1080 - 108) / 3 = 324px per cell.
            RowElementWidth = ((tlAmounts.MeasuredWidth - CellVerticalSeparator * 2) / TOTAL_ELEMENTS_PER_ROW);

            // For 7 amounts this gives 7 / 3 = 2 full rows, and Skip(7 - 7 % 3 = 6) leaves the
            // seventh amount for a partial row; for 6 amounts the leftover is empty.
            int completeRowsCount = items.Count() / TOTAL_ELEMENTS_PER_ROW;
            IEnumerable<RechargeAmount> remainingItems = items.Skip(Math.Max(0, items.Count() - (items.Count() % TOTAL_ELEMENTS_PER_ROW)));

            for (int i = 0; i < completeRowsCount; i++)
            {
               
                    IEnumerable<RechargeAmount> rowItems = items.Skip(i * TOTAL_ELEMENTS_PER_ROW).Take(TOTAL_ELEMENTS_PER_ROW);

                    AddAmountsRow(rowItems);
                    // A spacer row follows every full row, including the last one, but none
                    // follows the partial row.
                    AddRowSeparator();
            }

            if (remainingItems.Count() > 0)
            {
                AddAmountsRow(remainingItems);
            }
        }

        #region STYLE

        private void ResetRows()
        {
            tlAmounts.RemoveAllViews();
        }

        private void AddRowSeparator()
        {
            // Create new table row
            TableRow tableRow = new TableRow(mActivity);
            tableRow.LayoutParameters = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

            View tableRowSeparator = new View(mActivity);
            TableRow.LayoutParams layoutParams = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, CellHorizonatlSeparator);
            // Spanning all three columns keeps the spacer row from adding or widening a column.
            layoutParams.Span = TOTAL_ELEMENTS_PER_ROW;
            tableRowSeparator.LayoutParameters = layoutParams;

            tableRow.AddView(tableRowSeparator);
            tlAmounts.AddView(tableRow);
        }

        private void AddAmountsRow(IEnumerable<RechargeAmount> items)
        {
            // Create new table row
            TableRow tableRow = new TableRow(mActivity);
            tableRow.LayoutParameters = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

            int addedItems = 0;
            foreach (RechargeAmount item in items)
            {
                addedItems++;

                View childView = LayoutInflater.From(mActivity).Inflate(Resource.Layout.item_recharge_amount, tableRow, false);

                RechargeAmountHolder holder = new RechargeAmountHolder(item);

                holder.container = childView.FindViewById<LinearLayout>(Resource.Id.itemRechargeAmount_ll_container);
                holder.label = childView.FindViewById<TextView>(Resource.Id.itemRechargeAmount_tv_label);

                holder.container.LayoutParameters.Width = RowElementWidth;

                // Value and currency are joined with no space, so 10 and EUR give 10EUR.
                holder.label.Text = item.AmountValue + item.AmountCurrency;
                holder.label.LayoutParameters.Width = RowElementWidth;
                holder.label.LayoutParameters.Height = RowElementWidth;

                childView.Click += (sender, e) =>
                {

                    // Restores the unselected background and the default text colour on the
                    // previously tapped cell before highlighting this one, so at most one cell
                    // looks selected.
                    if (lastClickedAmount != null)
                    {
                        lastClickedAmount.container.SetBackgroundResource(Resource.Drawable.layout_recharge_amount_unselected);

                        lastClickedAmount.label.SetTextColor(Color.ParseColor(GetString(Resource.Color.textColor)));
                    }

                    holder.container.SetBackgroundResource(Resource.Drawable.layout_recharge_amount_selected);

                    holder.label.SetTextColor(Color.ParseColor(GetString(Resource.Color.colorWhite)));

                    _RechargeInCassaFragment.SetIsAmountSelected(true);

                    lastClickedAmount = holder;
                };

                // Store all value-holders in the tag - it allows us later to reference the value-holder of the selected item
                childView.Tag = holder;

                tableRow.AddView(childView);

                // Adds a vertical gap after every cell except the third of a row, so in a partial
                // row of one or two cells a gap also follows the last cell.
                if (addedItems != TOTAL_ELEMENTS_PER_ROW)
                {
                    View separator = new View(mActivity);
                    TableRow.LayoutParams layoutParams = new TableRow.LayoutParams(CellVerticalSeparator, ViewGroup.LayoutParams.MatchParent);
                    separator.LayoutParameters = layoutParams;

                    tableRow.AddView(separator);
                }
            }

            // Add created row to the table
            tlAmounts.AddView(tableRow);
        }


        public void DeleteLastClickedAmount()
        {
            // Clears only the stored selection; the highlighted cell keeps its styling until the
            // grid is rebuilt.
            lastClickedAmount = null;
        }

        private void SetCustomText(Button btnPin)
        {
            // Needs at least three space-separated words, or the indexing below throws
            // IndexOutOfRangeException: the first two words go on separate lines and the third is
            // appended at twice the text size.
            string[] Yourstring = GetString(Resource.String.pin_cta_negative).Split(" ");
            SpannableStringBuilder TypefaceSpannable = new SpannableStringBuilder(Yourstring[0] + "\n" + Yourstring[1] + "\n");

            SpannableString TypefaceSpannable2 = new SpannableString(Yourstring[2]);
            TypefaceSpannable?.Append(TypefaceSpannable2, new RelativeSizeSpan(2f),
                                             SpanTypes.ExclusiveInclusive);

            btnPin.SetText(TypefaceSpannable, TextView.BufferType.Spannable);
        }

        #endregion

        public override void OnResume()
        {
            // The fetch runs on a task that is not awaited, so OnResume returns at once and the
            // grid is filled later through RefreshUi's UI-thread call.
            Task.Run(async () =>
            {
                await RefreshAmounts();
            });

            base.OnResume();
        }

        public void ResetSelected()
        {
            // Redraws the cached amounts, which rebuilds every cell in its unselected style;
            // clearing lastClickedAmount is left to DeleteLastClickedAmount.
            RefreshUi(mAmounts);
        }

        #endregion
    }
}
