/*
 * Binds an array of FAQ elements to a list and turns a tap on a row or on one of its nested child
 * rows into navigation. GetView inflates each numbered row, stores its position in the view's Tag
 * and rebuilds the row's children through AddChildren. Every row and child click goes through the
 * one itemClickAction delegate that SetupComponents builds. That delegate switches on ContentType:
 * detail types open FaqDetailActivity with the content as a string, external links open the in-app
 * browser, and actions go to HandleContentTypeAction. Actions that map to a screen call into
 * MainActivity when the host is one; the others run background work or start the chat screen.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Chat;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Exceptions.Messages;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Utils.Extensions;
using Xamarin.Essentials;
using static Android.Provider.Settings;
using DisplayMetrics = Android.Util.DisplayMetrics;
using View = Android.Views.View;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters
{
    /// <summary>
    /// Top-level items come from the array passed in; each item's Children are drawn inside its row
    /// rather than as separate list positions.
    /// </summary>
    public class FaqListAdapter : BaseAdapter<FaqElementDto>
    {
        BaseUserActivity activity;
        /// <summary>
        /// Set by GetMainActivity only when the host activity is a MainActivity, otherwise null;
        /// the action handlers use ?. or a null check on it, so under any other host those actions
        /// do not navigate.
        /// </summary>
        MainActivity mActivity;

        FaqElementDto[] items;

        /// <summary>
        /// Assigned during construction by SetupComponents; the click handlers attached in GetView
        /// and AddChildren invoke it when a row is tapped.
        /// </summary>
        Action<FaqElementDto> itemClickAction;

        /// <summary>
        /// Expression-bodied, so the service is resolved again on every access rather than cached.
        /// </summary>
        IRenlaRiaServices RenlaRiaServices => InterfacesResolver.Resolve<IRenlaRiaServices>();
        /// <summary>
        /// Read only by the chat action; that action resets the flag to false when it finds it set,
        /// and passes urlBack to the chat intent in both branches.
        /// </summary>
        public bool isBack = false;
        public string urlBack;

        /// <summary>
        /// Count and the indexer read the current array directly, so after SetData the list sees
        /// the new elements only once it is refreshed.
        /// </summary>
        public override int Count => items.Length;

        public override FaqElementDto this[int position] => items[position];


        /// <summary>
        /// mActivity is resolved before the click delegate is built; the delegate reads it later,
        /// when a row is tapped.
        /// </summary>
        public FaqListAdapter(BaseUserActivity context, FaqElementDto[] items)
        {
            this.activity = context;
            this.items = items;
            GetMainActivity();
            SetupComponents();
        }

        void GetMainActivity()
        {
            mActivity = null;
            if (this.activity is MainActivity)
            {
                mActivity = (MainActivity)this.activity;
            }
        }

        void SetupComponents()
        {
            itemClickAction = (obj) =>
            {
                // "header" and any unknown type fall to default and do nothing, which matches the
                // hidden arrow on header rows in GetView and AddChildren.
                switch (obj.ContentType)
                {
                    case "action":
                        HandleContentTypeAction(obj);
                        break;
                    case "detail":
                        // The intent is built and started on the UI thread; this case and
                        // "details_by_platform" differ only in the EXTRA_KEY_DETAIL_TYPE value.
                        activity.RunOnUiThread(() =>
                        {
                            var detailIntent = new Intent(activity, typeof(FaqDetailActivity));
                            detailIntent.PutExtra("EXTRA_KEY_DETAIL_TYPE", "generic");
                            // Content is sent in its Convert.ToString form, so FaqDetailActivity
                            // receives a string under EXTRA_KEY_DETAIL_OBJ.
                            detailIntent.PutExtra("EXTRA_KEY_DETAIL_OBJ", Convert.ToString(obj.Content));
                            detailIntent.PutExtra("EXTRA_TOOLBAR_TITLE", obj.Title);
                            activity.StartActivity(detailIntent);
                        });
                        break;
                    case "details_by_platform":
                        activity.RunOnUiThread(() =>
                        {
                            var detailIntent = new Intent(activity, typeof(FaqDetailActivity));
                            detailIntent.PutExtra("EXTRA_KEY_DETAIL_TYPE", "by_platform");
                            detailIntent.PutExtra("EXTRA_KEY_DETAIL_OBJ", Convert.ToString(obj.Content));
                            detailIntent.PutExtra("EXTRA_TOOLBAR_TITLE", obj.Title);
                            activity.StartActivity(detailIntent);
                        });
                        break;
                    case "ext_link":
                        // The URL is read from the content on the calling thread, before the
                        // UI-thread lambda captures it.
                        string url = obj.GetContent<FaqContentExtLinkDto>().Url;
                        activity.RunOnUiThread(() =>
                        {
                            var browserIntent = new Intent(activity, typeof(RenlaRiaBrowserActivity));
                            browserIntent.PutExtra("EXTRA_KEY_URL", url);
                            // Request code 5 identifies the browser's result when it comes back to
                            // the host activity's OnActivityResult.
                            activity.StartActivityForResult(browserIntent, 5);
                        });
                        break;
                    default:
                        break;
                }
            };
        }

        /// <summary>
        /// Resolves the action in two passes. The first switch gives navigation actions a
        /// non-negative dashboard code and navigates; an unmatched action leaves the code at -1 and
        /// goes on to the second switch. For example, "top_up" sets 1 and calls GoToRecharge, so
        /// the second pass is skipped, while "chat" keeps -1 and reaches the chat branch.
        /// </summary>
        void HandleContentTypeAction(FaqElementDto obj)
        {
            FaqContentActionDto baseObj = obj.GetContent<FaqContentActionDto>();
            int dashboard = -1;
            switch (baseObj.Action)
            {
                case "top_up":
                    dashboard = 1;
                    if (activity is MainActivity)
                        (activity as MainActivity).GoToRecharge();
                    break;
                case "traffic_costs":
                    dashboard = 5;
                    mActivity?.GoToTrafficAndCosts();
                    break;
                case "active_promotions":
                    dashboard = 2;
                    mActivity?.GoToActivePromotions();
                    break;
                case "available_promotions":
                    dashboard = 3;
                    break;
                case "settings":
                    dashboard = 6;
                    break;
                case "app_store":
                    dashboard = 4;
                    break;
                case "dashboard_active_promotions":
                    dashboard = 0;
                    if (mActivity != null)
                    {
                        // The start page is set before GoToDashboard, so the dashboard opens on
                        // page 1.
                        mActivity.dashboardStartPage = 1;
                        mActivity.GoToDashboard();
                    }
                    break;
                default:
                    dashboard = -1;
                    break;
            }

            // Reached only by actions with no case above; a name that matches none of the cases
            // below just shows and then hides the loader.
            if (dashboard == -1)
            {
                // This outer loader is hidden in finally as soon as the switch returns, which for
                // the background cases is before their task ends; those tasks show and hide the
                // loader again around their own work.
                Utility.ShowLoader(true, null, "", nameof(HandleContentTypeAction));
                try
                {
                    switch (baseObj.Action)
                    {
                        case "renew_internet_promotion":
                            // The task is not awaited, so its errors are handled inside it:
                            // failures go to ExceptionProvider, and the loader is hidden in its
                            // own finally.
                            Task.Run(async () =>
                            {
                                Utility.ShowLoader(true, this.activity, "", nameof(HandleContentTypeAction));
                                try
                                {
                                    // Only active promotions whose Buttons.ShowRenewsNow is set
                                    // are offered; when none qualify, a toast is shown instead of
                                    // the selection dialog.
                                    var activePromotions = (await activity.GetActivePromotions()).Where(e => e.Buttons.ShowRenewsNow);

                                    if (activePromotions.Count() > 0)
                                    {
                                        PromotionRenewSelectionDialog.NewInstance(this.activity, UserSimLogic.Instance.SelectedSim, activePromotions)
                                                                     .Show(activity.SupportFragmentManager, nameof(PromotionRenewSelectionDialog));
                                    }
                                    else
                                    {
                                        ToastHandler.ShowToast(ProductsMessages.ProductRejectAdditionBecauseNotPresent);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ExceptionProvider.Instance.ProcessServerExpection(ex);
                                }
                                finally
                                {
                                    Utility.ShowLoader(false, this.activity, "", nameof(HandleContentTypeAction));
                                }
                            });
                            break;
                        case "add_internet_packages":
                            {
                                Utility.ShowLoader(true, this.activity, "", nameof(HandleContentTypeAction));
                                Task.Run(async () =>
                                {
                                    // Requests packages for the "internet" channel; the loader
                                    // shown just before the task is hidden once the await
                                    // completes.
                                    await activity.AddPackagesByChannelType("internet");
                                    Utility.ShowLoader(false, this.activity, "", nameof(HandleContentTypeAction));
                                });
                                break;
                            }
                        case "chat":
                            {
                                if (isBack == true)
                                {
                                    isBack = false;
                                    // Request code 20 identifies the chat screen's result when it
                                    // comes back to the host activity.
                                    Intent newIntent = VivochaActivity.CreateIntentForSection(activity, false, urlBack, false, true);
                                    activity.StartActivityForResult(newIntent, 20);
                                }
                                else
                                {
                                    Intent newIntent = VivochaActivity.CreateIntentForSection(activity, isBack, urlBack, false, true);
                                    activity.StartActivityForResult(newIntent, 20);
                                }
                                break;
                            }
                    }
                }
                catch (Exception ex)
                {
                    return;
                }
                finally
                {
                    Utility.ShowLoader(false, null, "", nameof(HandleContentTypeAction));
                }
            }
        }

        /// <summary>
        /// The position is used as the id, so ids follow the array order and change when SetData
        /// replaces it.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            View view = convertView;
            if (view == null)
            {
                view = activity.LayoutInflater.Inflate(Resource.Layout.FaqItemRow, null);
                // The handler is attached only when a view is first inflated. It reads the
                // position from Tag, which every bind rewrites, so a recycled view always
                // dispatches the item it currently shows.
                view.Click += (sender, e) => itemClickAction(items[(int)((View)sender).Tag]);
            }

            FaqElementDto item = items[position];
            // Numbering is 1-based: position 0 shows "1." and position 4 shows "5.".
            int index = position + 1;
            view.FindViewById<TextView>(Resource.Id.txtNumber).Text = index + ".";

            view.FindViewById<TextView>(Resource.Id.cellTxtDescription).Text = item.Description;

            var imgArrow = view.FindViewById<ImageView>(Resource.Id.cellImgRowArrow);
            imgArrow.Visibility = item.ContentType == "header" ? ViewStates.Invisible : ViewStates.Visible;

            LinearLayout mainView = view.FindViewById<LinearLayout>(Resource.Id.faq_child_container);
            // Child rows are rebuilt on every bind, because AddChildren clears the container first
            // and a recycled view would otherwise keep the previous item's children.
            AddChildren(mainView, item.Children);
            view.Tag = position;

            return view;
        }

        /// <summary>
        /// Replaces the array without notifying the list; the caller must call NotifyDataSetChanged
        /// for the list to redraw.
        /// </summary>
        public void SetData(FaqElementDto[] elements)
        {
            items = elements;
        }

        /// <summary>
        /// Inflates one row per child and puts a 1 dp separator between consecutive children, with
        /// none after the last. With 3 children the container holds child, separator, child,
        /// separator, child. A null array leaves the container empty.
        /// </summary>
        public void AddChildren(LinearLayout container, FaqElementDto[] children)
        {
            container.RemoveAllViews();

            if (children != null)
            {
                for (int i = 0; i < children.Length; i++)
                {
                    FaqElementDto child = children[i];
                    View childView = LayoutInflater.From(activity).Inflate(Resource.Layout.faq_child_row, null);
                    childView.FindViewById<TextView>(Resource.Id.txtChildDescription).Text = child.Description;
                    var imgArrow = childView.FindViewById<ImageView>(Resource.Id.imgRowArrow);
                    imgArrow.Visibility = child.ContentType == "header" ? ViewStates.Invisible : ViewStates.Visible;

                    container.AddView(childView);

                    // Each child's handler captures its own element, so child taps do not use the
                    // Tag lookup that top-level rows use.
                    childView.Click += (sender, e) => itemClickAction(child);

                    if (i != children.Length - 1)
                    {
                        View separator = new View(activity);
                        separator.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, DisplayHelper.GetPixelsFromDPs(activity, 1));
                        container.AddView(separator);
                    }
                }
            }
        }
    }
}
