/*
 * Lists the user's SIMs in swipeable rows, letting the user mark a SIM as default or remove one.
 * GetView inflates a new row on every call and wires three handlers: opening one row's swipe
 * closes the other visible rows, the delete area asks for confirmation, and tapping the SIM icon
 * sets the default. Setting the default updates UserSimLogic and refreshes the widgets, then
 * leaves exactly one default in the local array. Deleting disassociates the SIM, resyncs the local
 * SIM data and the automatic recharge data, reloads the array and redraws.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidSwipeLayout;
using AndroidX.AppCompat.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Utils.Extensions;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters
{
    public class SettingsSimListAdapter : BaseAdapter<UserSim>
    {
        Android.App.Activity activity;
        UserSim[] items;
        /// <summary>
        /// These fields are overwritten on each GetView call, so they refer only to the views of
        /// the row bound most recently.
        /// </summary>
        LinearLayout cancellaLayout;
        SwipeLayout swipeLayout;
        ListView lvSim;

        public override int Count => items.Length;

        public override UserSim this[int position] => items[position];

        public SettingsSimListAdapter(Android.App.Activity activity, UserSim[] items, ListView lvSim)
        {
            this.activity = activity;
            this.items = items;
            this.lvSim = lvSim;
        }

        public override long GetItemId(int position)
        {
            return position;
        }


        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            // convertView is not reused; every bind inflates a new row, so the handlers attached
            // below start on a fresh view each time.
            view = activity.LayoutInflater.Inflate(Resource.Layout.SimListRow, null);

            UserSim item = items[position];

            view.FindViewById<TextView>(Resource.Id.cellTxtPhoneNumber).Text = item.PhoneNumber;
            view.FindViewById<TextView>(Resource.Id.cellTxtSimNickname).Text = item.NickName;
            cancellaLayout = view.FindViewById<LinearLayout>(Resource.Id.settings_card_network_container);

            swipeLayout = view.FindViewById<SwipeLayout>(Resource.Id.swipe_sim_layout);

            // With a single SIM, swiping is disabled, so that one row cannot be swiped open.
            if (items.Count() == 1)
            {
                swipeLayout.SwipeEnabled = false;
            }

            swipeLayout.Opening += (sender, e) =>
            {
                // Closes the swipe layout of every other visible child of the ListView, leaving
                // only this row open.
                int count = lvSim.ChildCount;
                for (int i = 0; i < count; i++)
                {
                    if (i != position)
                        lvSim.GetChildAt(i).FindViewById<SwipeLayout>(Resource.Id.swipe_sim_layout).Close();
                }
            };
            if (!cancellaLayout.HasOnClickListeners)
                cancellaLayout.Click += (sender, e) => AskToDeleteSim(item);

            ImageView imgCheckSelectedSim = view.FindViewById<ImageView>(Resource.Id.cellImgSelectSim);
            imgCheckSelectedSim.SetImageResource(item.IsDefault ? Resource.Drawable.ico_check_sim : Resource.Drawable.ico_sim_generic);
            // The handler awaits SetDefaultSim, which does nothing if the SIM is already the
            // default.
            imgCheckSelectedSim.Click += async (sender, e) => await SetDefaultSim(item);
            return view;
        }

        /// <summary>
        /// The SIM is marked default before the server call. After the call, whether it succeeds or
        /// not, the loop makes it the only default in the local array by matching PhoneNumber, then
        /// the list redraws.
        /// </summary>
        async Task SetDefaultSim(UserSim item)
        {
            if (!item.IsDefault)
            {
                item.IsDefault = true;
                try
                {
                    await UserSimLogic.Instance.UpdateDefaultSim(item, this.items);
                    GeneralTools.UpdateMyWidgets(activity);
                }
                catch (Exception ex)
                {
                }
                foreach (var sim in this.items)
                {
                    if (sim.PhoneNumber == item.PhoneNumber)
                    {
                        sim.IsDefault = true;
                    }
                    else if (sim.IsDefault)
                        sim.IsDefault = false;
                }
                NotifyDataSetChanged();
            }
        }

        void AskToDeleteSim(UserSim item)
        {
            // A new builder and dialog are made on each request. The positive button starts
            // DeleteSim without awaiting it; the negative button disposes the builder.
            var confirmDialog = new Android.App.AlertDialog.Builder(activity);

            var customTitleBox = LayoutInflater.From(activity).Inflate(Resource.Layout.simple_confirm_title, null);
            customTitleBox.FindViewById<TextView>(Resource.Id.box_desc).SetText(Resource.String.NumberWarningEliminationTitle);
            confirmDialog.SetCustomTitle(customTitleBox);

            confirmDialog.SetMessage(Resource.String.NumberWarningEliminationMessage);
            confirmDialog.SetPositiveButton(Resource.String.global_Eliminate, (senderOk, eOk) =>
            {
                DeleteSim(item.PhoneNumber);
            });
            confirmDialog.SetNegativeButton(Resource.String.global_Cancel, (senderNo, eNo) => { confirmDialog.Dispose(); });
            confirmDialog.Create().Show();
        }

        /// <summary>
        /// Steps run in order: disassociate on the server, resync local SIM data, then resync the
        /// automatic recharge configuration. Only after that is the array reloaded from
        /// UserSimLogic, the MainActivity header refreshed and the list redrawn.
        /// </summary>
        async Task DeleteSim(string phoneNumber)
        {
            Utility.ShowLoader(true, null, "", nameof(DeleteSim));
            try
            {
                await UserSimLogic.Instance.DisassociateSim(phoneNumber);
                await UserSimLogic.Instance.SyncLocalData();
                await RechargeAutomaticConfigLogic.Instance.SyncLocalDataAndUpdate();
                items = UserSimLogic.Instance.Get().ToArray();
                if (activity is MainActivity)
                {
                    (activity as MainActivity).RefreshHeader();
                }
                NotifyDataSetChanged();
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // The loader is hidden whether or not the steps above succeeded.
                Utility.ShowLoader(false, activity, "", nameof(DeleteSim));
            }
        }

        /// <summary>
        /// Replaces the array without redrawing; the caller must call NotifyDataSetChanged.
        /// </summary>
        public void SetData(UserSim[] data)
        {
            items = data;
        }
    }
}
