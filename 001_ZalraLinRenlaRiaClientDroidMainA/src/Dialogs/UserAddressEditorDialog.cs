/*
 * Edits a user's postal destination: street, street number and a street type chosen from a list
 * loaded through StreetTypeLogic. OnCreateView binds the views, wires the handlers and starts
 * loading street types. A loader stands in for the street-type field until the list arrives and a
 * default type is picked. The confirm button checks the inputs in a fixed order, writes them into
 * the matching destination fields and sends them through UserInfoLogic, and the dialog closes on
 * success. Dismiss also runs the callback given to NewInstance, and OnResume shows the
 * destination's current value.
 */
using Android.Content;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Utils;
using Square.Picasso;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Content.Res;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class UserAddressEditorDialog : BaseRenlaRiaDialog
    {
        public const string DialogTag = "UserAddressEditorDialog";

        /// <summary>
        /// The destination being edited; its Value is shown as the old value.
        /// </summary>
        UserDestination mDestintion;
        /// <summary>
        /// The destination's key/value fields; confirm changes them in place and passes them with
        /// the destination to the update.
        /// </summary>
        IEnumerable<UserDestinationField> mFields;
        Action mOnDismissDialog;

        public static UserAddressEditorDialog NewInstance(Context context, IEnumerable<UserDestinationField> fields, UserDestination destination, Action onDismissAction)
        {
            var dialog = new UserAddressEditorDialog(context)
            {
                mFields = fields,
                mDestintion = destination,
                mOnDismissDialog = onDismissAction,
            };

            return dialog;
        }

        public UserAddressEditorDialog(Context context) : base(context)
        {
        }

        protected override int ContentLayoutId => Resource.Layout.content_change_user_address;

        protected override string Title => GetString(Resource.String.profile_edit_destination_title);

        protected override RenlaRiaThemeEnum DialogTheme => RenlaRiaThemeEnum.Light;

        TextView tvOldValueHeader;
        TextView tvOldValue;

        View vStreetTypeLoader;
        Button btnConfirm;

        EditText etStreet;
        EditText etStreetNumber;
        EditText etStreetType;

        /// <summary>
        /// The chosen street type; null until the list loads or the user picks one.
        /// </summary>
        StreetType mStreetType;
        /// <summary>
        /// Cached street types; null means they have not loaded or the load returned nothing, and
        /// tapping the type field then reloads them.
        /// </summary>
        IEnumerable<StreetType> mStreetTypes;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = base.OnCreateView(inflater, container, savedInstanceState);

            tvOldValueHeader = v.FindViewById<TextView>(Resource.Id.tv_old_value_header);
            tvOldValue = v.FindViewById<TextView>(Resource.Id.tv_old_value);
            btnConfirm = v.FindViewById<Button>(Resource.Id.button_confirm);
            etStreet = v.FindViewById<EditText>(Resource.Id.editTextStreet);
            etStreetNumber = v.FindViewById<EditText>(Resource.Id.editTextStreetNumber);
            etStreetType = v.FindViewById<EditText>(Resource.Id.editTextStreetType);
            vStreetTypeLoader = v.FindViewById(Resource.Id.viewStreetTypesLoader);

            var param = (RelativeLayout.LayoutParams)vContent.LayoutParameters;
            param.AddRule(LayoutRules.Below, Resource.Id.lyt_header);
            vContent.LayoutParameters = param;

            SetupComponents();

            // Called once the views are bound, because it toggles the loader and the type field.
            RefreshStreetTypes();

            return v;
        }

        void SetupComponents()
        {
            tvOldValueHeader.Text = Activity.GetString(Resource.String.profile_edit_destination_old);

            btnConfirm.Click += (sender, e) =>
            {
                // The checks run in order and stop at the first failure with a toast: street type,
                // empty street, street format, empty number, number format. For example, a blank
                // street with a chosen type shows only the empty-street message.
                if(mStreetType == null)
                {
                    ToastHandler.ShowToast(Resource.String.profile_edit_street_type_entityP6);
                    return;
                }

                // Text is trimmed before every check, so a street of only spaces counts as empty.
                if (string.IsNullOrEmpty(etStreet.Text.Trim()))
                {
                    ToastHandler.ShowToast(Resource.String.profile_edit_street_enttyP7);
                    return;
                }

                if (!Validators.IsValidStreet(etStreet.Text.Trim()))
                {
                    ToastHandler.ShowToast(Resource.String.profile_edit_street_enttyP7_p);
                    return;
                }

                if (string.IsNullOrEmpty(etStreetNumber.Text.Trim()))
                {
                    ToastHandler.ShowToast(Resource.String.profile_edit_street_entityP8);
                    return;
                }

                if (!Validators.IsValidStreetNumber(etStreetNumber.Text.Trim()))
                {
                    ToastHandler.ShowToast(Resource.String.profile_edit_street_entityP8_p);
                    return;
                }

                // Writes only the fields keyed street, street_number and street_type; fields with
                // other keys keep their values, and nothing is added for a missing key.
                foreach (var field in mFields)
                {
                    switch (field.Key)
                    {
                        case "street":
                            field.Value = etStreet.Text.Trim();
                            break;
                        case "street_number":
                            field.Value = etStreetNumber.Text.Trim();
                            break;
                        case "street_type":
                            // Stores the type's Key, while the text field shows its Label.
                            field.Value = mStreetType.Key;
                            break;
                        default:
                            break;
                    }
                }

                var activity = RequireActivity(); // the dialog may be gone when the update ends
                Utility.ShowLoader(true, activity, "", nameof(SetupComponents));

                UserInfoLogic.Instance.UpdateDestination(mDestintion, mFields).ContinueWith(arg =>
                 {
                     try
                     {
                         // Wait rethrows a failed update, so Dismiss is skipped and the dialog
                         // stays open once the error is handled.
                         arg.Wait();
                         Dismiss();
                     }
                     catch (Exception ex)
                     {
                         ExceptionProvider.Instance.ProcessServerExpection(ex);
                     }
                     finally
                     {
                         // Hides the loader after success and failure alike, using the activity
                         // captured before the call.
                         Utility.ShowLoader(false, activity, "", nameof(SetupComponents));
                     }
                 });
            };

            etStreetType.Click += (sender, e) =>
            {
                // Opening the selector is wrapped in an action so it can run at once or after the
                // street types finish loading.
                Action dialogAction = () =>
                {
                    // Passes in the current choice and the cached list; the callback stores the
                    // pick and updates the field on the UI thread, leaving the text unchanged if
                    // the pick is null.
                    StreetTypesSelectorDialog.NewInstance(Activity, Resource.String.address_type, mStreetType, mStreetTypes, (type) =>
                    {
                        mStreetType = type;
                        Activity.RunOnUiThread(() =>
                        {
                            if (mStreetType != null)
                            {
                                etStreetType.Text = mStreetType.Label;
                            }
                        });
                    }).Show(FragmentManager, StreetTypesSelectorDialog.DialogTag);
                };

                // When the list is missing, the tap reloads it and opens the selector only after a
                // successful load; a load that returns null opens nothing.
                if (mStreetTypes == null)
                    RefreshStreetTypes(dialogAction);
                else
                    dialogAction();
            };
        }

        void BtnBackToHomePage_Click(object sender, System.EventArgs e)
        {
            Dismiss();
        }

        public void RefreshUi()
        {
            Activity.RunOnUiThread(() =>
            {
                tvOldValue.Text = mDestintion.Value;
            });
        }

        public override void OnResume()
        {
            base.OnResume();
            RefreshUi();
        }

        public override void Dismiss()
        {
            base.Dismiss();
            // Runs the caller's action after every dismissal, including the one after a successful
            // update.
            mOnDismissDialog();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        /// <summary>
        /// Loads the street types, picks a default when no type is chosen, shows the field again
        /// and then runs onCompleted on the UI thread.
        /// </summary>
        void RefreshStreetTypes(Action onCompleted = null)
        {
            vStreetTypeLoader.Visibility = ViewStates.Visible;
            etStreetType.Visibility = ViewStates.Gone;

            // The continuation may run off the UI thread, so every view change is posted through
            // RunOnUiThread.
            StreetTypeLogic.Instance.GetAsync().ContinueWith(arg =>
            {
                mStreetTypes = arg.Result;
                // On a null result the field is shown again and onCompleted is not run.
                if (mStreetTypes == null)
                {
                    Activity.RunOnUiThread(() =>
                    {
                        vStreetTypeLoader.Visibility = ViewStates.Gone;
                        etStreetType.Visibility = ViewStates.Visible;
                    });
                    return;
                }

                // Keeps a type that is already chosen across reloads. Otherwise it matches the
                // saved street_type value by key and falls back to the first type, so a saved
                // value with no matching key selects the first type in the list.
                if (mStreetType == null)
                {
                    var fieldStreetType = mFields.FirstOrDefault(e => e.Key == "street_type");
                    if(fieldStreetType != null)
                        mStreetType = mStreetTypes.FirstOrDefault(e => e.Key == fieldStreetType.Value);

                    if (mStreetType == null)
                        mStreetType = mStreetTypes.FirstOrDefault();
                }

                Activity.RunOnUiThread(() =>
                 {
                     vStreetTypeLoader.Visibility = ViewStates.Gone;
                     etStreetType.Visibility = ViewStates.Visible;

                     if(mStreetType != null)
                        etStreetType.Text = mStreetType.Label;

                    if (onCompleted != null)
                         onCompleted();
                 });
            });
        }
    }
}
