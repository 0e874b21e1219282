/*
 * Renders one app store category as a four-column grid of app icons, with each icon row followed
 * by a hidden description row that spans the full width. Column width and icon size are taken from
 * the screen width at construction. Tapping an app either opens its direct store link or toggles
 * its description below its row. The holder remembers the last opened description, so opening
 * another one closes it, even in a different row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UsersActivities.Holders
{
	public class AppStoreCategoryHolder : RecyclerView.ViewHolder
	{
		#region Private Properties

		private BaseUserActivity mActivity;
		private int RowElementWidth = 0;
		private int AppIconSize = 0;
		private StoreAppCategory data;

		private TextView tvCategoryTitle;
		private TableLayout tlCategoryElements;

		private ImageView lastVisibleIndicator = null;
		private View lastVisibleDetail = null;

		#endregion

		#region Constants

		private const int TOTAL_ELEMENTS_PER_ROW = 4;

		#endregion

		#region Ctor

		public AppStoreCategoryHolder(View itemView, BaseUserActivity mActivity) : base(itemView)
		{
			this.mActivity = mActivity;

			tvCategoryTitle = itemView.FindViewById<TextView>(Resource.Id.tv_category_title);
			tlCategoryElements = itemView.FindViewById<TableLayout>(Resource.Id.tl_category_elements);

			// Each cell takes a quarter of the screen width and each icon 60% of a cell; for
			// example, 1080 px gives 270 px cells and 162 px icons.
			RowElementWidth = DisplayHelper.GetDisplayWidth(mActivity) / TOTAL_ELEMENTS_PER_ROW;

			AppIconSize = Convert.ToInt32(RowElementWidth * 0.6);
		}

		#endregion

		#region Holder Management

		public void RefreshData(StoreAppCategory item, Activity context)
		{
			data = item;
			tvCategoryTitle.Text = item.Title;

			FillAppStoreElements(data.Apps);
		}

		#endregion

		#region AppStore

		private void FillAppStoreElements(IEnumerable<StoreApp> items)
		{
			// The holder is recycled, so rows from the previous category are cleared first.
			ResetAppStoreElements();

			// Full rows come first, then the leftover apps: with 10 apps there are two rows of 4
			// and a last row with items 8 and 9. When the count is a multiple of 4, the last row
			// is empty and becomes a row of four fillers; with no apps, that is the only row.
			int validRows = items.Count() / TOTAL_ELEMENTS_PER_ROW;
			IEnumerable<StoreApp> lastRowItems = items.Skip(Math.Max(0, items.Count() - items.Count() % TOTAL_ELEMENTS_PER_ROW));

			for (int i = 0; i < validRows; i++)
			{
				IEnumerable<StoreApp> nextRowItems = items.Skip(i * TOTAL_ELEMENTS_PER_ROW).Take(TOTAL_ELEMENTS_PER_ROW);
				AddAppStoreRow(nextRowItems);
			}

			AddAppStoreRow(lastRowItems);
		}

		private void ResetAppStoreElements()
		{
			tlCategoryElements.RemoveAllViews();
		}

		private void AddAppStoreRow(IEnumerable<StoreApp> items)
		{
			// The description row is built before the icons because each icon's tap handler
			// captures it. btnDownloadAction is set by the last tap that opened the description,
			// so the single download button opens that app's store page.
			View rowDescriptionView = null;
			Action btnDownloadAction = null;
			TextView tvDescription = null;

			TableRow tableRow = new TableRow(mActivity);
			tableRow.LayoutParameters = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			rowDescriptionView = LayoutInflater.From(mActivity).Inflate(Resource.Layout.user_store_app_desc, tableRow, false);
			rowDescriptionView.Visibility = ViewStates.Gone;

			Button btnDownload = rowDescriptionView.FindViewById<Button>(Resource.Id.btn_download);
			btnDownload.Click += (s, e) => { btnDownloadAction(); };

			tvDescription = rowDescriptionView.FindViewById<TextView>(Resource.Id.tv_description);

			tableRow.AddView(rowDescriptionView);
			// Inflating against tableRow without attaching gave the view TableRow layout params,
			// so this cast holds; a span of 4 stretches it under every column.
			var rowDescParams = (TableRow.LayoutParams)rowDescriptionView.LayoutParameters;
			rowDescParams.Span = TOTAL_ELEMENTS_PER_ROW;

			TableRow appIconRow = new TableRow(mActivity);
			appIconRow.LayoutParameters = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			foreach (var item in items)
			{
				View storeElement = LayoutInflater.From(mActivity).Inflate(Resource.Layout.user_store_app_element, appIconRow, false);

				LinearLayout layout = storeElement.FindViewById<LinearLayout>(Resource.Id.ll_element_container);
				TextView tvAppName = storeElement.FindViewById<TextView>(Resource.Id.tv_app_name);
				ImageView ivAppIcon = storeElement.FindViewById<ImageView>(Resource.Id.iv_app_icon);
				var ivAppIndicator = storeElement.FindViewById<ImageView>(Resource.Id.iv_app_indicator);

				tvAppName.Text = item.Name;
				tvAppName.Gravity = GravityFlags.Center;
				tvAppName.SetPadding(3, 0, 3, 0);

				ivAppIcon.LayoutParameters.Width = AppIconSize;
				ivAppIcon.LayoutParameters.Height = AppIconSize;

				// download image
				new DownloaderHelper.BitmapDownloaderTask(mActivity, ivAppIcon, item.Icon.Url, item.Icon.Timestamp, false).Execute();

				layout.LayoutParameters.Width = RowElementWidth;
				layout.SetGravity(GravityFlags.Center);

				layout.Click += (s, e) =>
				{
					if (item.OpenDirectLink)
					{
						Utility.OpenStore(item?.DirectLink);
					}
					else
					{
						// Whether the open description belongs to this app is judged by its text.
						// A hidden or different description closes the one opened before, shows
						// this one and points the download button at this app. Tapping the open
						// app again closes it and clears the remembered views.
						if (rowDescriptionView.Visibility == ViewStates.Gone || tvDescription.Text != item.Description)
						{
							// hide last visible indicator and all
							if (lastVisibleIndicator != null)
							{
								lastVisibleIndicator.Visibility = ViewStates.Invisible;
								lastVisibleDetail.Visibility = ViewStates.Gone;
							}

							lastVisibleIndicator = ivAppIndicator;
							lastVisibleDetail = rowDescriptionView;

							ivAppIndicator.Visibility = ViewStates.Visible;
							rowDescriptionView.Visibility = ViewStates.Visible;

							btnDownloadAction = () => { Utility.OpenStore(mActivity.ApplicationContext, item?.StoreLink); };

							tvDescription.Text = item.Description;
						}
						else
						{
							ivAppIndicator.Visibility = ViewStates.Invisible;
							rowDescriptionView.Visibility = ViewStates.Gone;

							lastVisibleIndicator = null;
							lastVisibleDetail = null;
						}
					}
				};

				appIconRow.AddView(storeElement);
			}

			if (items.Count() < TOTAL_ELEMENTS_PER_ROW)
			{
				// Short rows are padded with empty views of cell width so the cells keep their
				// column widths. The width is set after AddView because the filler only gets
				// layout params once it is added.
				for (int i = 0; i < TOTAL_ELEMENTS_PER_ROW - items.Count(); i++)
				{
					View filler = new View(mActivity);
					appIconRow.AddView(filler);
					filler.LayoutParameters.Width = RowElementWidth;
				}
			}

			// The icon row is added first and the description row second, so a description opens
			// just below its icons.
			tlCategoryElements.AddView(appIconRow);
			tlCategoryElements.AddView(tableRow);
		}

		#endregion
	}
}
