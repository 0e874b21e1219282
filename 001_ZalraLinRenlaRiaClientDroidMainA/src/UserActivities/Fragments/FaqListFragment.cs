/*
 * Holds three FAQ fragments. FaqListFragment creates its FaqListAdapter in OnCreate, then on each
 * view creation fetches the FAQ list from RenlaRiaServices on a background task, shows a loader
 * until the request ends and pushes the result into the adapter on the UI thread.
 * FaqDetailGenericFragment renders one HTML text. FaqDetailByPlatformFragment builds one button
 * per platform with expandable HTML text, where opening one row collapses the row opened before
 * it. Each fragment saves its data under the "data" key and reads it back in OnCreate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using AndroidColor = Android.Graphics.Color;
using static ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators.RenlaRiaThemeEnum;
using Java.Lang;
using Color = Android.Graphics.Color;
using static AndroidX.Core.Content.ContextCompat;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class FaqListFragment : BaseRenlaRiaFragment
    {
        IEnumerable<FaqElementDto> list;
        FaqListAdapter adapter;
        /// <summary>
        /// Copied to the adapter only when the adapter is created in OnCreate, so later changes do
        /// not reach it.
        /// </summary>
        public bool _isBack = false;
        public string _urlBack;

        LinearLayout mLoader;
        ListView     lvFaq;

        protected override RenlaRiaThemeEnum Theme => RenlaRiaThemeEnum.Light;
        const string SAVED_INSTANCE_STATE_DATA = "data";

        /// <summary>
        /// Starts with an empty list so the adapter can be built before the fetch completes; the
        /// back URL comes from ChatAlertTrigger.SetUrlChat.
        /// </summary>
        public static FaqListFragment NewInstance()
        {
            return new FaqListFragment()
            {
                list = new List<FaqElementDto>(),
                _urlBack = ChatAlertTrigger.SetUrlChat(""),
            };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // Restored before the adapter is built below, so a recreated fragment starts from the
            // saved list.
            if (savedInstanceState != null)
            {
                list = savedInstanceState.GetObj<IEnumerable<FaqElementDto>>(SAVED_INSTANCE_STATE_DATA);
            }

            base.OnCreate(savedInstanceState);

            // The adapter is created once per instance from an array snapshot of the list at that
            // moment.
            if (adapter == null)
            {
                adapter          = new FaqListAdapter(Activity as BaseUserActivity, list.ToArray());
                adapter.isBack   = _isBack;
                adapter.urlBack  = _urlBack;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_faq, container, false);

            lvFaq = view.FindViewById<ListView>(Resource.Id.lv_faq);
            mLoader = view.FindViewById<LinearLayout>(Resource.Id.loader);
            SetupComponents();
            // Each view creation triggers a fresh fetch, and the loader view must already be found
            // because the fetch toggles it.
            RefreshDataWithLoader();
            return view;
        }

        void SetupComponents() 
        {
            lvFaq.Adapter = adapter;
        }

        /// <summary>
        /// The loader is shown on the calling thread, then the fetch runs on a thread-pool task
        /// that is not awaited, so OnCreateView returns at once.
        /// </summary>
        private void RefreshDataWithLoader()
        {
            mLoader.Visibility = ViewStates.Visible;
            Task.Run(async () =>
            {
                 await RefreshData();
            });
        }

        /// <summary>
        /// A non-null response replaces the list and refreshes the adapter; a null response keeps
        /// the old list. Exceptions go to ExceptionProvider on the UI thread, and the finally block
        /// hides the loader in every case.
        /// </summary>
        async Task RefreshData() {
            try
            {
                var data = await RenlaRiaServices.GetFaq();

                if ( data!= null )
                {
                    list = data.List;

                    RefreshUi();
                }

            }
            catch (System.Exception exception)
            {
                Activity.RunOnUiThread(() =>
                {
                    ExceptionProvider.Instance.ProcessServerExpection(exception);
                });
            }
            finally
            {
                Activity.RunOnUiThread(() =>
                {
                    mLoader.Visibility = ViewStates.Gone;
                });
            }
        }

        /// <summary>
        /// Passes a new array copy to the adapter and notifies the ListView; both are posted to the
        /// UI thread because RefreshData finishes on a background thread.
        /// </summary>
        void RefreshUi()
        {
            Activity.RunOnUiThread(() =>
            {
                if (list != null)
                {
                    adapter.SetData(list.ToArray());
                    adapter.NotifyDataSetChanged();
                }
            });
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// The saved list is what OnCreate restores before building the adapter.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutObj(SAVED_INSTANCE_STATE_DATA, list);
            base.OnSaveInstanceState(outState);
        }
    }

    /// <summary>
    /// Shows a single FAQ answer by parsing data.Text as HTML into one TextView; the data comes
    /// from NewInstance or, after recreation, from the bundle.
    /// </summary>
    public class FaqDetailGenericFragment : BaseRenlaRiaFragment
    {
        const string SAVED_INSTANCE_STATE_DATA = "data";

        FaqContentDetailDto data;
        TextView tvText;

        public static FaqDetailGenericFragment NewInstance(FaqContentDetailDto data)
        {
            return new FaqDetailGenericFragment()
            {
                data = data
            };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            if (savedInstanceState != null)
            {
                data = savedInstanceState.GetObj<FaqContentDetailDto>(SAVED_INSTANCE_STATE_DATA);
            }

            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_faq_item, container, false);

            tvText = view.FindViewById<TextView>(Resource.Id.tv_text);
            // Relies on data having been set by NewInstance or restored in OnCreate.
            tvText.TextFormatted = GeneralTools.FromHtml(data.Text);

            return view;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutObj(SAVED_INSTANCE_STATE_DATA, data);
            base.OnSaveInstanceState(outState);
        }
    }

    /// <summary>
    /// Shows a description and one expandable row per platform, each with its own HTML answer.
    /// </summary>
    public class FaqDetailByPlatformFragment : BaseRenlaRiaFragment
    {
        const string SAVED_INSTANCE_STATE_DATA = "data";

        FaqContentDetailByPlatformDto data;
        /// <summary>
        /// Track the currently expanded answer and its button so a tap on another row can collapse
        /// it and restore its style.
        /// </summary>
        TextView lastSelectedText = null;
        Button lastSelectedButton = null;
        LinearLayout lvDetails;
        TextView tvDetailsDescroption;

        public static FaqDetailByPlatformFragment NewInstance(FaqContentDetailByPlatformDto data)
        {
            return new FaqDetailByPlatformFragment()
            {
                data = data
            };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            if (savedInstanceState != null)
            {
                data = savedInstanceState.GetObj<FaqContentDetailByPlatformDto>(SAVED_INSTANCE_STATE_DATA);
            }

            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_faq_detail, container, false);

            this.lvDetails = view.FindViewById<LinearLayout>(Resource.Id.lv_details);
            this.tvDetailsDescroption = view.FindViewById<TextView>(Resource.Id.tv_details_descroption);

            SetupComponents();

            return view;
        }
        void SetupComponents()
        {
        }
        /// <summary>
        /// The rows are rebuilt on every resume; AddItems clears the container first, so rows do
        /// not pile up.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            RefreshUi();
        }

        void RefreshUi()
        {
            Activity.RunOnUiThread(() =>
            {
                AddItems(lvDetails,data.Items.ToArray());
                tvDetailsDescroption.Text = data.Description;
            });
        }

        /// <summary>
        /// Clears the container, then for each item inflates a row holding a platform button and
        /// its HTML text. A null array leaves the container empty.
        /// </summary>
        public void AddItems(LinearLayout container, FaqContentDetailByPlatformItemDto[] items)
        {
            container.RemoveAllViews();

            if (items != null)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    FaqContentDetailByPlatformItemDto item = items[i];

                    //add button
                    View btnView = LayoutInflater.From(this.Activity).Inflate(Resource.Layout.external_item_faq_selector, null);

                    var btnPlatform = btnView.FindViewById<Button>(Resource.Id.btn_platform);
                    btnPlatform.Text = item.PlatformName;

                    var tvText = btnView.FindViewById<TextView>(Resource.Id.tv_text);
                    tvText.TextFormatted = GeneralTools.FromHtml(item.Text);

                    // First collapses the previously opened row if it is a different one, then
                    // toggles this row between expanded (selected background and text colour) and
                    // collapsed. Example: with A open, tapping B collapses A and opens B; tapping
                    // B again collapses B, and B stays recorded as the last row.
                    btnPlatform.Click += (object sender, EventArgs e) =>
                    {
                        if (this.lastSelectedText != null && tvText != this.lastSelectedText)
                        {
                            this.lastSelectedText.Visibility = ViewStates.Gone;
                            this.lastSelectedButton.SetBackgroundResource(Resource.Drawable.buttons_primary_white);
                            this.lastSelectedButton.SetTextColor(new AndroidColor(GetColor(Activity, Resource.Color.TextView_Body)));
                        }


                        if (tvText.Visibility == ViewStates.Visible)
                        {
                            tvText.Visibility = ViewStates.Gone;
                            btnPlatform.SetBackgroundResource(Resource.Drawable.buttons_primary_white);
                            btnPlatform.SetTextColor(new AndroidColor(GetColor(Activity, Resource.Color.TextView_Body)));
                        }
                        else
                        {
                            tvText.Visibility = ViewStates.Visible;
                            btnPlatform.SetBackgroundResource(Resource.Drawable.buttons_primary_white_selected);
                            btnPlatform.SetTextColor(new AndroidColor(GetColor(Activity, Resource.Color.Button_YellowPrimary_Selected_Text)));
                        }

                        this.lastSelectedText = tvText;
                        this.lastSelectedButton = btnPlatform;
                    };

                    container.AddView(btnView);

                    // Spacers of 15 dp go only between rows, so three items get two spacers.
                    if (i != items.Length - 1)
                    {
                        var spacerView = new View(this.Activity)
                        {
                            LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, DisplayHelper.GetPixelsFromDPs(this.Activity, 15))
                        };

                        container.AddView(spacerView);
                    }
                }
            }
        }

        /// <summary>
        /// The saved data is restored in OnCreate before the view is rebuilt.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutObj(SAVED_INSTANCE_STATE_DATA, data);
            base.OnSaveInstanceState(outState);
        }
    } 
}
