/*
 * Base dialog fragment that wraps each subclass layout in a shared frame with a header, a title
 * and a close icon. OnCreate picks a no-title style from DialogTheme. OnCreateView inflates
 * base_dialog, adds the ContentLayoutId layout to the main container at full size, recolors the
 * header for light themes, wires the close icon and sets the title, then calls SetupDialog as the
 * subclass hook. Subclasses supply the theme, title and content layout through the abstract
 * properties.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using Java.Lang;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts
{
    public abstract class BaseRenlaRiaDialog : DialogFragment
    {
        /// <summary>
        /// Set only by the Context constructor; the color and background helpers fall back to the
        /// fragment's Context when it is null.
        /// </summary>
        protected Context context;
        protected RelativeLayout rlMainLayout;
        protected ImageView ivClose;
        protected TextView tvTitle;
        protected View vContent;
        protected View vHeaderContainer;

        protected string TAG => "RenlaRia";

        /// <summary>
        /// Read from UserSimLogic on every access.
        /// </summary>
        protected UserSim SelectedSim => UserSimLogic.Instance.SelectedSim;
        protected IPreferencesHandler PreferencesHandler => InterfacesResolver.Resolve<IPreferencesHandler>();
        protected IRenlaRiaServices RenlaRiaServices => InterfacesResolver.Resolve<IRenlaRiaServices>();

        protected abstract RenlaRiaThemeEnum DialogTheme { get; }
        protected abstract string Title { get; }
        protected abstract int ContentLayoutId { get; }

        // ##########################
        // ##### BASE DIALOG METHODS
        // ##########################

        public BaseRenlaRiaDialog(Context context) : base()
        {
            // Keeps the caller's context and makes the dialog cancelable.
            this.context = context;
            Cancelable = true;
        }

        /// <summary>
        /// Android uses the parameterless constructor when it re-creates fragments; in that case
        /// context stays null.
        /// </summary>
        public BaseRenlaRiaDialog() : base()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Dark and DarkTYP get their own styles; every other theme, including Light and
            // Default, uses the light style.
            switch (DialogTheme) {
                case RenlaRiaThemeEnum.Dark:
                    SetStyle(DialogFragment.StyleNoTitle, Resource.Style.DialogStyleDark);
                    break;
                case RenlaRiaThemeEnum.DarkTYP:
                    SetStyle(DialogFragment.StyleNoTitle, Resource.Style.DialogStyleDarkTYP);
                    break;
                default:
                    SetStyle(DialogFragment.StyleNoTitle, Resource.Style.DialogStyleLight);
                    break;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootDialog = inflater.Inflate(Resource.Layout.base_dialog, container, false);

            // findviewbyid delle view su base_dialog
            rlMainLayout = rootDialog.FindViewById<RelativeLayout>(Resource.Id.rlMainLayout);
            ivClose = rootDialog.FindViewById<ImageView>(Resource.Id.ivClose);
            tvTitle = rootDialog.FindViewById<TextView>(Resource.Id.tvTitle);
            vHeaderContainer = rootDialog.FindViewById<View>(Resource.Id.vHeaderContainer);

            // findviewbyid delle view di content
            vContent = inflater.Inflate(ContentLayoutId, container);

            // Only non-dark themes recolor the header to renlaria_blue and switch to the blue
            // close cross; dark themes keep what the layout defines.
            if (DialogTheme != RenlaRiaThemeEnum.Dark && DialogTheme != RenlaRiaThemeEnum.DarkTYP)
            {
                SetToolbarColor(Resource.Color.renlaria_blue);
                SetCloseIcon(Resource.Drawable.ic_closed_cross_blue);
            }

            rlMainLayout.AddView(vContent);
            vContent.LayoutParameters = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);

            // Title and close handling are in place before SetupDialog runs, so subclass overrides
            // can build on them.
            SetupComponents();
            SetupDialog();

            return rootDialog;
        }

        private void SetupComponents()
        {
            int statusBarHeight = 0;
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Lollipop)
            {
                statusBarHeight = DisplayHelper.GetStatusBarHeight(Resources); //Solo lollipop e superiori hanno uno status bar trasparente, quindi posso trasparire questo margine.
            }

            ivClose.Click += IvClose_Click;

            tvTitle.Text = Title;
        }

        protected virtual void SetupDialog() { }

        /// <summary>
        /// Sets the app background on the dialog window, reusing the cached bitmap when present or
        /// building one at the display size; Dialog must already exist.
        /// </summary>
        protected void SetWindowBackgroundImage(int resId)
        {
            BitmapDrawable background;
            if (!ImageHelper.TryGetBackgroundBy(Resource.Drawable.app_background, out background))
            {
                int width = DisplayHelper.GetDisplayWidth(Context as BaseRenlaRiaActivity);
                int height = DisplayHelper.GetDisplayHeight(Context as BaseRenlaRiaActivity);
                background = ImageHelper.GetBackgroundBy(context ?? Context, Resource.Drawable.app_background, width, height);
            }
            Dialog.Window.SetBackgroundDrawable(background);
        }

        private void IvClose_Click(object sender, EventArgs e)
        {
            Dismiss();
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Requires OnCreateView to have run so that vHeaderContainer is bound.
        /// </summary>
        protected void SetToolbarColor(int resId)
        {
            vHeaderContainer.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(context ?? Context, resId)));
        }

        protected void SetCloseIcon(int resId)
        {
            ivClose.SetImageResource(resId);
        }

        class DialogKeyListener : Java.Lang.Object, IDialogInterfaceOnKeyListener
        {
            /// <summary>
            /// Back closes the dialog and consumes the key; any other key is left for default
            /// handling.
            /// </summary>
            public bool OnKey(IDialogInterface dialog, [GeneratedEnum] Keycode keyCode, KeyEvent e)
            {
                if (Keycode.Back == keyCode)
                {
                    dialog.Dismiss();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
