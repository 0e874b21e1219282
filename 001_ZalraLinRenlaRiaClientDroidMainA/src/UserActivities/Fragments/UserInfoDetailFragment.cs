/*
 * Shows the destination, contacts and registry data of the UserInfo returned by
 * UserInfoLogic.GetMe in three lists. Tapping a contact or the destination opens an editor dialog,
 * whose completion callback redraws all three lists on the UI thread. The adapters are built once
 * in OnCreate and reused by every view the fragment creates.
 */
using System;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Utils.Extensions;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class UserInfoDetailFragment : BaseRenlaRiaFragment
    {
        private const string SAVED_INSTANCE_STATE_DATA = "data";

        private UserInfo data;
        /// <summary>
        /// Loaded on first read and then cached; a null result is fetched again on the next read.
        /// </summary>
        private UserInfo Data
        {
            get
            {
                if (data == null)
                    data = UserInfoLogic.Instance.GetMe();
                return data;
            }
        }

        private TextView tvHeader;
        private ListView lvDestinations;
        private UserInfoDataAdapter<UserDestination> adapterDestinations;
        private ListView lvContacts;
        private UserInfoDataAdapter<UserContact> adapterContacts;
        private ListView lvRegistry;
        private UserInfoDataAdapter<UserRegistry> adapterRegistry;

        public static UserInfoDetailFragment NewInstance()
        {
            var userInfoDetailFragment = new UserInfoDetailFragment();
            return userInfoDetailFragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The destination is a single object, wrapped in a one-element array so it can use the
            // same list adapter as the others.
            adapterDestinations = new UserInfoDataAdapter<UserDestination>(Activity, new[] { Data.Destination }, true);
            // Contacts and Registry are enumerated only once, here. Later edits reach the lists
            // only through the items these arrays hold.
            adapterContacts = new UserInfoDataAdapter<UserContact>(Activity, Data.Contacts.ToArray(), true);
            adapterRegistry = new UserInfoDataAdapter<UserRegistry>(Activity, Data.Registry.ToArray(), false);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.user_info_detail_fragment, container, false);

            // The view is found as BasedOnChildrenListView but stored as ListView, and only
            // ListView members are used.
            lvContacts = view.FindViewById<BasedOnChildrenListView>(Resource.Id.lvContacts);
            lvContacts.Adapter = adapterContacts;
            lvContacts.ItemClick += (sender, e) =>
            {
                // e.Position indexes the contacts adapter directly, so the dialog edits the tapped
                // item.
                UserContactEditorDialog.NewInstance(Activity, adapterContacts[e.Position], () => RefreshUi())
                    .Show(FragmentManager, "UserContactEditorDialog");
            };

            lvRegistry = view.FindViewById<BasedOnChildrenListView>(Resource.Id.lvRegistry);
            lvRegistry.Adapter = adapterRegistry;

            lvDestinations = view.FindViewById<BasedOnChildrenListView>(Resource.Id.lvDestinations);
            lvDestinations.Adapter = adapterDestinations;
            lvDestinations.ItemClick += (sender, e) =>
            {
                // The destination list holds one item, so any tap edits Data.Destination, limited
                // to the fields in EditableDestinationFields.
                UserAddressEditorDialog.NewInstance(Activity, Data.EditableDestinationFields, Data.Destination, () => RefreshUi())
                    .Show(FragmentManager, "UserAddressEditorDialog");
            };

            tvHeader = view.FindViewById<TextView>(Resource.Id.tvHeader);
            tvHeader.Text = GetString(Resource.String.user_info_title).Capitalize(null);

            return view;
        }

        /// <summary>
        /// RunOnUiThread lets the dialog callbacks call this from any thread.
        /// </summary>
        private void RefreshUi()
        {
            Activity.RunOnUiThread(() =>
            {
                adapterRegistry.NotifyDataSetChanged();
                adapterContacts.NotifyDataSetChanged();
                adapterDestinations.NotifyDataSetChanged();
            });
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }
    }
}
