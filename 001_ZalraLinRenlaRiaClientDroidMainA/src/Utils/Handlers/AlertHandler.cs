/*
 * Shows user-facing messages on Android: AndroidX AlertDialog.Builder dialogs for confirmations
 * and custom choices, toasts for API errors and info, and a non-cancelable upgrade dialog
 * fragment. Every dialog uses the foreground activity from CrossCurrentActivity as its context and
 * inflates the custom_alert_title_text layout as its custom title. AlertOk and CustomAlert switch
 * to the UI thread with RunOnUiThread, and the toast methods post to the main looper, so they can
 * be called from background code. ErrorAlert, ShowUpgradeRequest and ShowApiAttention do their
 * work on the calling thread. One shared instance is reached through Instance.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Common.Handlers;
using Plugin.CurrentActivity;
using Button = Android.Widget.Button;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers
{
    class AlertHandler : IAlertHandler
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safe mode runs the factory once, on the first read
        /// of Instance, even if several threads read it at the same moment.
        /// </summary>
        static readonly Lazy<AlertHandler> instance =
                    new Lazy<AlertHandler>(() =>
                    {
                        return new AlertHandler();
                    });
        public static AlertHandler Instance { get { return instance.Value; } }

        /// <summary>
        /// Builds a one-button dialog but does not show it; callers call Show. The positive button
        /// runs callback when one is given and cancels the dialog itself when callback is null.
        /// </summary>
        AlertDialog.Builder SetupBasicAlert (string title, string body, Action callback)
        {
            // The parent is null because the view is handed to the builder as a custom title
            // rather than attached to an existing layout.
            View view = LayoutInflater.From(CrossCurrentActivity.Current.Activity).Inflate(Resource.Layout.custom_alert_title_text, null);
            TextView alertTitle = view.FindViewById<TextView>(Resource.Id.title);


            alertTitle.SetText(title, TextView.BufferType.Normal);

            var builder = new AlertDialog.Builder(CrossCurrentActivity.Current.Activity).SetCustomTitle(view)
            .SetMessage(body)
         .SetPositiveButton(Resource.String.OK_MESSAGE_ALERT, (senderAlert, args) => {
                if (callback != null)
                {
                    callback();
                }
                else
                {
                    ((Android.App.Dialog)senderAlert).Cancel();
                }
            });

            return builder;
        }
        /// <summary>
        /// Makes the click handler for button slot id. If actions has a non-null entry at that
        /// index, that entry is invoked; a null array or a null entry cancels the dialog instead.
        /// actions[id] is read directly, so a non-null actions array needs at least id + 1 entries.
        /// </summary>
        private EventHandler<DialogClickEventArgs> ClickButtonAlert(Action[] actions, int id)
        {
            return new EventHandler<DialogClickEventArgs>((senderAlert, args) => {
                if (actions != null && actions[id] != null)
                {
                    actions[id].Invoke();
                    return;
                }
                else
                {
                    ((Android.App.Dialog)senderAlert).Cancel();
                }
            });
        }
        /// <summary>
        /// With a null or empty title, the title falls back to the RenlaRiaAlertTitle string
        /// resource, upper-cased with ToUpper.
        /// </summary>
        public void AlertOk(string body, Action callback, string title = "")
        {
            CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
            {
                try
                {
                    if (string.IsNullOrEmpty(title))
                        title = CrossCurrentActivity.Current.Activity.GetString(Resource.String.RenlaRiaAlertTitle).ToUpper();

                    SetupBasicAlert(title, body, callback).Show();
                }
                catch (Exception ex)
                {

                }

            });
        }
        /// <summary>
        /// Builds the same dialog as AlertOk, but the default title is ApiGenericErrorMessageTitle
        /// without upper-casing. There is no thread switch here, so the caller must already be on
        /// the UI thread.
        /// </summary>
        public void ErrorAlert(string body, Action callback, string title = "")
        {
            try
            {
                if (string.IsNullOrEmpty(title))
                    title = CrossCurrentActivity.Current.Activity.GetString(Resource.String.ApiGenericErrorMessageTitle);

                SetupBasicAlert(title,body,callback).Show();
            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// Maps buttons to dialog slots by index: 0 is positive, 1 is negative and 2 is neutral,
        /// and each uses the actions entry at the same index through ClickButtonAlert. Entries
        /// after index 2 are ignored. Example: buttons {"Yes", "", "Later"} gives a positive Yes
        /// and a neutral Later, with no negative button.
        /// </summary>
        public void CustomAlert(string title, string body, Action[] actions, string[] buttons)
        {
            CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
            {

                // A null buttons array is replaced by two resource strings, so both a positive and
                // a negative button appear.
                if (buttons == null)
                    buttons = new string[] {
                        CrossCurrentActivity.Current.Activity.GetString(Resource.String.MessageAlertOKCancel),
                        CrossCurrentActivity.Current.Activity.GetString(Resource.String.ButtonGrantPermission)
                        };

                try
                {
                    View view = LayoutInflater.From(CrossCurrentActivity.Current.Activity).Inflate(Resource.Layout.custom_alert_title_text, null);
                    TextView alertTitle = view.FindViewById<TextView>(Resource.Id.title);
                    alertTitle.SetText(title, TextView.BufferType.Normal);

                    var builder = new AlertDialog.Builder(CrossCurrentActivity.Current.Activity).SetCustomTitle(view)
                    .SetMessage(body);

                    // The positive button is always added, so buttons needs at least one entry.
                    builder.SetPositiveButton(buttons[0], ClickButtonAlert(actions, 0));

                    // Slots 1 and 2 are added only when the array reaches them and the label is
                    // non-empty.
                    if ((buttons.Length > 1) && (!string.IsNullOrEmpty(buttons[1])))
                    {
                        builder.SetNegativeButton(buttons[1], ClickButtonAlert(actions, 1));
                    }
                    if ((buttons.Length > 2) && (!string.IsNullOrEmpty(buttons[2])))
                    {
                        builder.SetNeutralButton(buttons[2], ClickButtonAlert(actions, 2));
                    }

                    builder.Show();
                }
                catch (Exception ex)
                {

                }
            });
        }

        /// <summary>
        /// Posting to the main looper makes sure the toast is created on the UI thread, whatever
        /// thread the caller is on. The text is the generic error string resource.
        /// </summary>
        public void ShowApiError()
        {
            try
            {
                new Handler(Looper.MainLooper).Post(() =>
                {
                    ToastHandler.ShowToast(Resource.String.ApiGenericError, ToastLength.Long);
                });
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Does the same as the parameterless overload, but shows the given message instead of the
        /// resource text.
        /// </summary>
        public void ShowApiError(string message, AlertHandlerCloserDelegate closerDelegate = null)
        {
            try
            {
                new Handler(Looper.MainLooper).Post(() =>
                {
                    ToastHandler.ShowToast(message, ToastLength.Long);
                });
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// closerDelegate.ButtonTapped runs on the calling thread right after the toast is queued.
        /// It can therefore run before the toast is actually displayed.
        /// </summary>
        public void ShowApiInfo(string message, AlertHandlerCloserDelegate closerDelegate = null)
        {
            try
            {
                new Handler(Looper.MainLooper).Post(() =>
                {
                    ToastHandler.ShowToast(message, ToastLength.Long);
                });

                if (closerDelegate != null)
                    closerDelegate.ButtonTapped();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// The current activity must be a BaseRenlaRiaActivity, because its support fragment
        /// manager hosts the dialog fragment.
        /// </summary>
        public void ShowUpgradeRequest(string message)
        {
            var dialog = AppUpgradeRequiredDialog.NewInstance(CrossCurrentActivity.Current.Activity, message);

            // Setting Cancelable to false stops the back button and outside taps from dismissing
            // the upgrade dialog.
            dialog.Cancelable = false;
            // The tag lets the fragment manager find this dialog fragment again by name.
            dialog.Show((CrossCurrentActivity.Current.Activity as BaseRenlaRiaActivity).SupportFragmentManager, "AppUpgradeRequiredDialog");
        }

        public void ShowApiAttention(string message)
        {
            try
            {
                View view = LayoutInflater.From(CrossCurrentActivity.Current.Activity).Inflate(Resource.Layout.custom_alert_title_text, null);
                TextView alertTitle = view.FindViewById<TextView>(Resource.Id.title);
                // The title comes from a resource id here; the other dialogs take a title string.
                alertTitle.SetText(Resource.String.AppNameAndVersionNumberInfo);

                // The single button uses a literal label and only cancels the dialog.
                new AlertDialog.Builder(CrossCurrentActivity.Current.Activity).SetCustomTitle(view)
                    .SetMessage(message)
                    .SetPositiveButton("Chiudi", (senderAlert, args) =>
                    {
                        ((Android.App.Dialog)senderAlert).Cancel();
                    }).Show();
            }
            catch (Exception ex)
            {

            }
        }
    }
}
