/*
 * Lists the phone numbers of the user's SIMs that are not yet associated and lets the user pick
 * one. Each OnResume calls RefreshDataWithLoader, which shows the loader and runs RefreshData on a
 * background task. RefreshData stores the server list in notAssociatedSim. If the list is empty,
 * it shows a dialog that closes the activity; otherwise RefreshUi rebuilds the adapter on the UI
 * thread. Tapping a row stores the number in the shared UserSimAssociationLogic instance and moves
 * to the next page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class NotAssociatedSimFragment : ProgressChildFragment
    {
        #region - Private fields

        /// <summary>
        /// Latest list returned by the server; written by RefreshData and read by RefreshUi to
        /// build the rows.
        /// </summary>
        private IEnumerable<UserSimNotAssociatedDto> notAssociatedSim;

        #endregion

        #region - Components

        private ListView lvSim;
        private View mLoader;

        #endregion


        #region - Constructor
        public static NotAssociatedSimFragment NewInstance()
        {
            return new NotAssociatedSimFragment();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        #endregion


        #region - Override

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.not_associated_sim_list_layout, container, false);
            lvSim = view.FindViewById<ListView>(Resource.Id.lvSim);
            mLoader = view.FindViewById(Resource.Id.mLoader);
            SetupComponents();
            return view;
        }

        #endregion


        #region - Private methods

        private void SetupComponents()
        {
            // Starts with an empty adapter so the list is usable before data arrives; RefreshUi
            // later replaces it, and the click handler always reads whichever adapter is current.
            lvSim.Adapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleListItem1, new string[0]);
            lvSim.ItemClick += (sender, e) => {
                var progressDialog = MyProgressDialog.CreateSimple(Activity);
                // Each row's text is the phone number itself, in server order: with rows ["A",
                // "B"], position 1 yields "B".
                var phoneNumber = (lvSim.Adapter as ArrayAdapter<string>).GetItem(e.Position);

                // The chosen number goes into the shared singleton before the page changes, so the
                // next step can read it there.
                UserSimAssociationLogic.Instance.SetPhoneNumber(phoneNumber);
                
                Activity.RunOnUiThread(() => {
                    GoToNextPage();
                });

                progressDialog.Dismiss();
            };
        }

        private void RefreshDataWithLoader()
        {
            Activity.RunOnUiThread(() =>
            {
                mLoader.Visibility = ViewStates.Visible;
            });

            // The server call runs on a thread-pool task that is not awaited, so OnResume returns
            // at once and UI work inside RefreshData has to go back through RunOnUiThread.
            Task.Run(async () =>
            {
                await RefreshData();
            });
        }

        private async Task RefreshData()
        {
            try
            {
                var response = (await RenlaRiaServices.GetSimNotAssociated());

                notAssociatedSim = response.List;

                // With no numbers, a dialog is shown instead of an empty list, and dismissing it
                // finishes the host activity; RefreshUi is not reached.
                if (notAssociatedSim.Count() <= 0)
                {
                    new ConfirmationDialog.Builder(Context)
                        .SetTitle(Resource.String.main_activity_link_sim_title)
                        .SetBody(Resource.String.dialog_no_sim)
                        .SetButtonText(Resource.String.continuous_alert_dismiss_button_label)
                        .SetDismissAction(() =>
                        {
                            Activity.Finish();
                        })
                        .Create().Show(Activity.SupportFragmentManager, nameof(ConfirmationDialog));
                    return;
                }

                RefreshUi();
                return;
            }
            catch (Exception ex)
            {
                // A failed call is reported through ExceptionProvider and then the activity is
                // closed, both on the UI thread.
                Activity.RunOnUiThread(() => {
                    ExceptionProvider.Instance.ProcessServerExpection(ex, null, true);
                    Activity.Finish();
                });
            }
            finally
            {
                // Runs after success, the empty case and failure alike, so the loader is hidden on
                // every path.
                Activity.RunOnUiThread(() =>
                {
                    mLoader.Visibility = ViewStates.Gone;
                });
            }

        }

        private void RefreshUi()
        {
            Activity.RunOnUiThread(() =>
            {
                // Replaces the whole adapter rather than updating it; each row shows only the
                // entry's PhoneNumber.
                lvSim.Adapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleListItem1, notAssociatedSim.Select(e => { return e.PhoneNumber; }).ToArray());
            });
        }
        #endregion

        public override void OnResume()
        {
            base.OnResume();
            // Refreshing on every resume means coming back to this screen queries the server
            // again.
            RefreshDataWithLoader();
        }
    }
}
