/*
 * Binds a fixed array of UserSim entries to list rows that show the nick name and phone number.
 * The one row whose item equals the held selection gets a different background and text colour.
 * The selection starts as the value given to the constructor and is read and replaced through
 * GetSelectedSim and SetSelectedSim. Replacing it changes nothing on screen until the hosting list
 * redraws its rows.
 */
using Android.App;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Common.Models;
using System.Collections.Generic;
using System.Linq;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs.Adapters
{
    public class SimFastSelectorListAdapter : BaseAdapter<UserSim>
    {
        #region Private fields

        private Activity context;
        private UserSim[] items;
        private UserSim selectedSim;

        #endregion

        #region Override properties
        public override int Count => items.Length;

        public override UserSim this[int position] => items[position];
        #endregion

        #region Constructor        

        public SimFastSelectorListAdapter(Activity context, IEnumerable<UserSim> items, UserSim startSelectedSim)
        {
            this.context = context;
            // ToArray copies the sequence once, so Count and indexing stay consistent even if the
            // source collection changes later.
            this.items = items.ToArray();
            this.selectedSim = startSelectedSim;
        }

        #endregion

        #region Methods

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            // convertView is a recycled row, so both branches below must set the background and
            // text colour, because a reused row still carries the previous item's text, colours
            // and background.
            if (view == null)
            {
                // no view to re-use, create new
                view = context.LayoutInflater.Inflate(Resource.Layout.SimFastAssocListItemRow, null);
            }

            UserSim item = items[position];

            TextView txtNickName = view.FindViewById<TextView>(Resource.Id.txtNickName);
            txtNickName.Text = item.NickName;

            TextView txtPhoneNumber = view.FindViewById<TextView>(Resource.Id.txtPhoneNumber);
            txtPhoneNumber.Text = item.PhoneNumber;

            Color selectedColor;
            if (item.Equals(selectedSim))
            {
                selectedColor = new Color(ContextCompat.GetColor(context, Resource.Color.primaryColor));
                view.SetBackgroundResource(Resource.Drawable.buttonShape);
            }
            else
            {
                selectedColor = new Color(ContextCompat.GetColor(context, Resource.Color.lilaMainColor));
                view.SetBackgroundResource(Resource.Color.versionColor);
            }

            txtPhoneNumber.SetTextColor(selectedColor);
            txtNickName.SetTextColor(selectedColor);

            return view;
        }

        public UserSim GetSelectedSim()
        {
            return selectedSim;
        }

        /// <summary>
        /// This only stores the new value. Rows already drawn keep their old highlight until the
        /// list asks GetView for them again, for example after NotifyDataSetChanged.
        /// </summary>
        public void SetSelectedSim(UserSim newSim)
        {
            selectedSim = newSim;
        }

        #endregion


    }
}
