/*
 * Binds an array of UserSim entries to list rows and lets the user pick a new default SIM with
 * each row's checkbox. GetView shows the nickname and number, highlights the row equal to
 * UserSimLogic.Instance.SelectedSim, and attaches a fresh listener to the checkbox. Checking a box
 * marks that SIM default and calls UpdateDefaultSim with the adapter's current items. It may then
 * register a push token, reload the items from UserSimLogic and refresh widgets before invoking
 * the action with false. UpdateAdapter must supply items before the list asks for Count.
 */
using Android.App;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Firebase;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs.Adapters
{
    public class SimSelectorListAdapter : BaseAdapter<UserSim>
    {
        private readonly Activity context;
        private readonly Action<bool> Action;
        private UserSim[] items;

        public override int Count => items.Length;

        public override UserSim this[int position] => items[position];

        public SimSelectorListAdapter(Activity context, Action<bool> action)
        {
            this.context = context;
            Action = action;
        }

        public void UpdateAdapter(IEnumerable<UserSim> items)
        {
            // A null sequence keeps the previous array, but the list is still told to redraw.
            if (items != null)
                this.items = items.ToArray();
            NotifyDataSetChanged();
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.sim_selector_view_list_item, null);

            var item = this.items[position];
            var textName = view.FindViewById<TextView>(Resource.Id.sim_selector_name);
            textName.Text = item.NickName;
            var textNumber = view.FindViewById<TextView>(Resource.Id.sim_selector_number);
            textNumber.Text = item.PhoneNumber;

            var buttonLayout = view.FindViewById<LinearLayout>(Resource.Id.contact_layout);
            var imageSim = view.FindViewById<ImageView>(Resource.Id.image_sim_select_selector);

            if (item.Equals(UserSimLogic.Instance.SelectedSim))
            {
                textName.SetTypeface(null, TypefaceStyle.Bold);
                imageSim.Visibility = ViewStates.Visible;
                buttonLayout.SetBackgroundResource(Resource.Drawable.shadow_card_bk);
            }
            else
            {
                textName.SetTypeface(null, TypefaceStyle.Normal);
                imageSim.Visibility = ViewStates.Invisible;
                buttonLayout.SetBackgroundResource(Resource.Drawable.border_background);
            }

            var filterCheckbox = view.FindViewById<CheckBox>(Resource.Id.filter_checkbox);
            // The old listener is removed before Checked is set, so binding a recycled row does
            // not fire the previous row's handler and start an update.
            filterCheckbox.SetOnCheckedChangeListener(null);
            filterCheckbox.Checked = item.IsDefault;
            filterCheckbox.Focusable = false;
            // A default SIM's box cannot be clicked, so the user can never uncheck it.
            // Non-focusable keeps the checkbox from taking focus away from the row.
            filterCheckbox.Clickable = !item.IsDefault;
            filterCheckbox.SetOnCheckedChangeListener(new OnFavouriteCheckBoxChange(context, item, this));
            return view;
        }

        private class OnFavouriteCheckBoxChange : Java.Lang.Object, CompoundButton.IOnCheckedChangeListener
        {
            private readonly Activity activity;
            private readonly UserSim currSim;
            private SimSelectorListAdapter adapter;
            public OnFavouriteCheckBoxChange(Activity activity, UserSim currSim, SimSelectorListAdapter adapter)
            {
                this.currSim = currSim;
                this.adapter = adapter;
                this.activity = activity;
            }

            public async void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
            {
                // Unchecking is ignored. Only checking a box starts the default change.
                if (isChecked)
                {
                    currSim.IsDefault = true;
                    Utility.ShowLoader(true, activity);
                    try
                    {
                        await UserSimLogic.Instance.UpdateDefaultSim(currSim, adapter.items);
                        CallRegistrationPushNoticationToken();
                        // Items are replaced with freshly loaded objects, so the loop below
                        // matches by PhoneNumber rather than by reference. For example, if the
                        // reload still marks A as default and the user checked B, B becomes true
                        // and A becomes false.
                        adapter.UpdateAdapter(UserSimLogic.Instance.Get().ToArray());
                        GeneralTools.UpdateMyWidgets(activity);
                        foreach (var sim in adapter.items)
                        {
                            if (sim.PhoneNumber == currSim.PhoneNumber)
                            {
                                sim.IsDefault = true;
                                continue;
                            }
                            if (sim.IsDefault)
                                sim.IsDefault = false;
                        }
                        adapter.NotifyDataSetChanged();
                        // The callback runs only on success. If any step throws, the exception is
                        // swallowed, the callback is skipped and the loader is still hidden in
                        // finally.
                        adapter.Action(false);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        Utility.ShowLoader(false, activity);
                    }
                }
            }
            public void CallRegistrationPushNoticationToken()
            {
                PreferencesHandler prefs = new PreferencesHandler();
                // The key joins "default_number" with the stored "user_last_cf" value. If that
                // value is missing, concatenating null leaves just "default_number".
                string preferredNumber = prefs.GetString("default_number" + prefs.GetString("user_last_cf", null), null);
                // Registration runs only while the flag is set and Google Play Services is
                // available. The flag is cleared only after the registration call completes, so a
                // call that throws leaves it set.
                if (prefs.GetBoolean("call_service_for_save_firebase_token", false) && Utility.IsGmsAvailable(activity))
                    MyFirebaseInstance.GetToken(async token =>
                    {
                        await UserSimLogic.Instance.CallRegistrationPushNoticationToken(preferredNumber, token);
                        prefs.Set("call_service_for_save_firebase_token", false);
                    });
            }
        }
    }
}
