/*
 * Shared base for the app's activities. OnCreate records the running instance, colors the status
 * bar, sets the window background, prepares the picture folders and creates the PermissionManager,
 * all before the framework's own setup. InitToolbarComponents binds the toolbar and a secondary
 * chat bar, and ShowChatToolbar swaps between the two. Touch dispatch restarts the chat alert
 * timer. Photo capture runs OpenImageIntent, then RequestCameraPermission, then
 * OpenIntentAfterPermission, which builds a chooser of camera apps plus the gallery whose result
 * returns with RQS_PICK_PICTURE. Google sign-in results arrive in OnActivityResult and go to
 * overridable completion and error hooks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;
using AndroidX.Core.Graphics;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Helpers;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Chat;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Login;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments.Interfaces;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Functionality.AppSemplified.MVP;
using ZalraLin.RenlaRia.Common.Functionality.ChatAlert;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using Java.IO;
using Java.Lang;
using Java.Util;
using ZXing;
using ZXing.Mobile;
using Environment = Android.OS.Environment;
using System.Linq;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts
{
    [Activity(Exported = false)]
    public abstract class BaseRenlaRiaActivity : AppCompatActivity, IAppSemplifiedView
    {
        /// <summary>
        /// Request codes passed to StartActivityForResult so results can be told apart. Within this
        /// class only RQS_GOOGLE_SIGN_IN, RQS_PICK_PICTURE and RQS_VIVOCHAT are used, and only the
        /// Google code is examined in OnActivityResult.
        /// </summary>
        public const int RQS_PICK_CONTACT = 1;
        public const int RQS_WEBVIEW_CALLBACK = 2;
        public const int RQS_PICK_PICTURE = 3;
        public const int RQS_MAIN_ACTIVITY_FRAGMENT_ID = 4;
        public const int RQS_INSIDE_BROWSER_CALLBACK = 5;
        public const int RQS_START_LOGIN = 7;
        public const int RQS_VIVOCHAT = 20;
        public const int RQS_START_PROMOTION_DETAILS_ACTIVITY_FROM_TYP = 22;
        public const int RQS_START_PUSH_NOTIFICATION_ACTIVITY = 30;
        public const int RQS_GIGA_SPESA_ACTIVATION = 31;
        public const int RQS_ESIM = 44;
        public const int RQS_START_RECHARGE_PAYMENT_ACTIVITY = 50;
        public const int RQS_GOOGLE_SIGN_IN = 9001;
        public const int RQS_FB_SIGN_IN = 64206;

        public const string JPEG_FILE_PREFIX = "IMG_";
        /// <summary>
        /// Extension given to every capture file that CreateImageFile creates; the name part comes
        /// from the caller, not from JPEG_FILE_PREFIX.
        /// </summary>
        public const string JPEG_FILE_SUFFIX = ".jpg";
        private const int MY_PERMISSIONS_REQUEST_SYSTEM_ALERT_WINDOW = 1;
        /// <summary>
        /// Folder name passed to the album directory factory in GetAlbumDir; also the default value
        /// of TAG.
        /// </summary>
        public const string ALBUM_FOLDER_NOME = "RenlaRia";
        /// <summary>
        /// Stored by OpenImageIntent and read by OpenIntentAfterPermission, which may run later
        /// from the permission callback, so it must stay set until then.
        /// </summary>
        public string _photoFilename;

        /// <summary>
        /// Static reference to the last activity whose OnCreate ran; each new activity overwrites
        /// it and nothing here clears it.
        /// </summary>
        public static BaseRenlaRiaActivity instance;

        /// <summary>
        /// When set, DispatchTouchEvent restarts its timer on user touches.
        /// </summary>
        public ChatAlertTrigger chatAlertTrigger;

        public IChatBack chatBack;
        public MainChildFragment fragment;

        protected AndroidX.AppCompat.Widget.Toolbar myToolbar;

        protected TextView myToolbarTitle;

        /// <summary>
        /// Created only by CreateDirectoryForPictures. GetAlbumDir and SetUpPhotoFile dereference
        /// it, so that call must have happened first.
        /// </summary>
        protected BaseRenlaRiaActivity.LastTakePictureInfo takePicureInfo;

        protected LinearLayout _containerIconClose;
        protected ImageView _openChatButton;
        protected RelativeLayout _toolbarChat;
        /// <summary>
        /// Chat bar state, replaced as a set by InitToolbarChat. ShowToolbarChat changes views only
        /// when _listenerMain is non-null, and only ShowChatToolbar supplies one (the activity
        /// itself).
        /// </summary>
        protected string _urlChat;
        protected IChatViewDisplayer _chatViewDisplayer;
        protected BaseRenlaRiaActivity _listenerMain;
        /// <summary>
        /// Read only in OnCreate, so IsDrawBackgroundVisible must be called before base.OnCreate to
        /// take effect. When false, the status bar color, window background and picture folders are
        /// all skipped, and takePicureInfo stays null.
        /// </summary>
        private bool IsDrawBackgroundToShow = true;
        /// <summary>
        /// When null, or when its start drawer is open, touches don't restart the chat alert timer.
        /// </summary>
        public MyDrawerLayout mDrawerLayout;
        public PermissionManager PermissionManager;

        protected abstract string ToolbarTitle { get; }
        public static BaseRenlaRiaActivity Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Each service property resolves from InterfacesResolver on every access instead of
        /// caching the instance.
        /// </summary>
        protected IPreferencesHandler PreferencesHandler => InterfacesResolver.Resolve<IPreferencesHandler>();
        protected ICredentialsHandler CredentialHandler => InterfacesResolver.Resolve<ICredentialsHandler>();
        protected IRenlaRiaServices RenlaRiaServices => InterfacesResolver.Resolve<IRenlaRiaServices>();
        protected IDeviceHandler DeviceHandler => InterfacesResolver.Resolve<IDeviceHandler>();
        /// <summary>
        /// Shows the fingerprint dialog through the support fragment manager, tagged with the
        /// dialog's class name.
        /// </summary>
        public void TryStartFingerPrintAuthentication(string message, SettingsFragment settings) => Dialogs.FingerprintManagerApiDialogFragment.NewInstance(message, settings).Show(SupportFragmentManager, nameof(Dialogs.FingerprintManagerApiDialogFragment));
        /// <summary>
        /// Casts the resolved IAnalyticsHandler to the concrete AnalyticsHandler; a different
        /// registered implementation would throw InvalidCastException.
        /// </summary>
        internal AnalyticsHandler AnalyticsHandler => (AnalyticsHandler)InterfacesResolver.Resolve<IAnalyticsHandler>();
        protected virtual int WindowBackgroundId => Resource.Drawable.app_background;
        protected virtual string TAG => BaseRenlaRiaActivity.ALBUM_FOLDER_NOME;
        protected virtual RenlaRiaThemeEnum ToolbarTheme => RenlaRiaThemeEnum.Light;
        public AndroidX.AppCompat.Widget.Toolbar Toolbar => myToolbar;
        protected virtual bool HasWindowsBackground { get { return true; } }
        /// <summary>
        /// Uses the bitmap ImageHelper already holds for WindowBackgroundId when there is one;
        /// otherwise builds it at the current display width and height.
        /// </summary>
        protected virtual BitmapDrawable WindowsBackground
        {
            get
            {
                BitmapDrawable backgroundBy;
                if (!ImageHelper.TryGetBackgroundBy(WindowBackgroundId, out backgroundBy))
                {
                    int displayWidth = DisplayHelper.GetDisplayWidth(this);
                    int displayHeight = DisplayHelper.GetDisplayHeight(this);
                    backgroundBy = ImageHelper.GetBackgroundBy((Android.Content.Context)this, WindowBackgroundId, displayWidth, displayHeight);
                }
                return backgroundBy;
            }
        }

        protected void IsDrawBackgroundVisible(bool isVisible)
        {
            IsDrawBackgroundToShow = isVisible;
        }

        /// <summary>
        /// Base handling runs first for every request. For the Google sign-in code, success passes
        /// the ID token, the literal social type "google" and the email to GoogleSigniCompletion;
        /// any failure goes to ShowSigniInError.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == RQS_GOOGLE_SIGN_IN)
            {
                var result = Android.Gms.Auth.Api.Auth.GoogleSignInApi.GetSignInResultFromIntent(data);
                if (result.IsSuccess)
                {
                    GoogleSigniCompletion(result.SignInAccount.IdToken, "google", result.SignInAccount.Email);
                }
                else
                {
                    ShowSigniInError();
                }
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Set first, so Instance already points to this activity during the rest of creation.
            instance = this;

            if (IsDrawBackgroundToShow)
            {

                // Status bar coloring needs API 21. The system bar background flag must be on and
                // translucency off for SetStatusBarColor to apply.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                    Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                    Window.SetStatusBarColor(new Android.Graphics.Color(ContextCompat.GetColor(this, Resource.Color.renlaria_blue)));
                }

                if (HasWindowsBackground)
                {
                    Window.SetBackgroundDrawable(WindowsBackground);
                }

                // Creates takePicureInfo, on which the photo methods depend.
                CreateDirectoryForPictures();

            }


            // Created before base.OnCreate, so code running during or after the base call can use
            // it.
            PermissionManager = new PermissionManager(this);

            base.OnCreate(savedInstanceState);
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Initializes the scanner with the application, limits it to the one requested format and
        /// awaits a single scan. The callback receives the decoded text, or null when Scan returns
        /// no result.
        /// </summary>
        protected async Task ScanBarcode(BarcodeFormat format, Action<string> callback)
        {
            MobileBarcodeScanner.Initialize(this.Application);
            MobileBarcodeScanner scanner = new MobileBarcodeScanner();

            MobileBarcodeScanningOptions options = new MobileBarcodeScanningOptions() { PossibleFormats = new List<BarcodeFormat> { format } };
            ZXing.Result result = await scanner.Scan(options);

            callback.Invoke(result?.Text);
        }

        /// <summary>
        /// Java's CreateTempFile puts a unique number between the name and the .jpg suffix, so
        /// "visit" gives something like visit12345.jpg. The name must have at least three
        /// characters or Java throws IllegalArgumentException.
        /// </summary>
        private Java.IO.File CreateImageFile(string filename)
        {
            string mFileName = filename;

            Java.IO.File mAlbumStorageDir = GetAlbumDir();

            Java.IO.File mImageFile = Java.IO.File.CreateTempFile(mFileName, BaseRenlaRiaActivity.JPEG_FILE_SUFFIX, mAlbumStorageDir);

            return mImageFile;
        }

        /// <summary>
        /// Stores the new file's path in takePicureInfo, which outlives this call; an IOException
        /// from file creation reaches the caller.
        /// </summary>
        private Java.IO.File SetUpPhotoFile(string filename)
        {
            Java.IO.File mImageFile = CreateImageFile(filename);
            takePicureInfo.mCurrentPhotoPath = mImageFile.AbsolutePath;
            return mImageFile;
        }

        /// <summary>
        /// Returns null when external storage is not mounted, or when the album folder can neither
        /// be created nor already exists. Mkdirs also returns false for a folder that already
        /// exists, so the Exists check decides whether that is a real failure.
        /// </summary>
        protected Java.IO.File GetAlbumDir()
        {
            Java.IO.File dir = null;
            if (Android.OS.Environment.ExternalStorageState == Android.OS.Environment.MediaMounted)
            {
                dir = takePicureInfo.mAlbumStorageDirFactory.GetAlbumStorageDir(BaseRenlaRiaActivity.ALBUM_FOLDER_NOME);
                if (dir != null && !dir.Mkdirs())
                    if (!dir.Exists())
                    {
                        System.Console.WriteLine("failed to create directory");
                        return null;
                    }
            }
            else
            {
                System.Console.WriteLine("External storage is not mounted READ/WRITE.");
            }

            return dir;
        }

        /// <summary>
        /// Starts the capture flow; the chooser is built only once camera permission is granted.
        /// </summary>
        protected void OpenImageIntent(string fileName)
        {
            _photoFilename = fileName;
            RequestCameraPermission();
        }
        /// <summary>
        /// Reads a pending deep link from preferences and returns its section, or NONE when nothing
        /// is stored. A call not from login always clears the stored link. A call from login clears
        /// it only for APP_SIMPLIFIED; for example, from login with any other section the link
        /// stays and the next non-login call returns and clears it.
        /// </summary>
        public DeepLinkTypeEnum CheckAutoNavigation(bool isFromLogin = false)
        {
            string deepLink = InterfacesResolver.Resolve<IPreferencesHandler>().GetString("SHARED_PREF_DEEPLINK", null);
            if (!string.IsNullOrEmpty(deepLink))
            {
                var deeplinkResult = DeepLinkUtility.GetDeepLinkSection(deepLink);
                if ((isFromLogin && deeplinkResult == DeepLinkTypeEnum.APP_SIMPLIFIED) || !isFromLogin)
                {
                    InterfacesResolver.Resolve<IPreferencesHandler>().Set("SHARED_PREF_DEEPLINK", null);
                }
                return deeplinkResult;
            }
            return DeepLinkTypeEnum.NONE;
        }

        /// <summary>
        /// Builds one capture intent per installed camera app, each pinned to that app's component
        /// and given an output URI for the prepared file. These become extra entries beside a
        /// gallery pick in a chooser, and the result returns with RQS_PICK_PICTURE.
        /// </summary>
        public void OpenIntentAfterPermission()
        {
            Java.IO.File photoFile = null;
            try
            {
                photoFile = SetUpPhotoFile(_photoFilename);
            }
            catch (Java.IO.IOException ex)
            {
                // On IOException photoFile stays null, so every camera intent below carries a null
                // output URI; the picture folder state is rebuilt here.
                CreateDirectoryForPictures();
            }

            var imageIntents = new List<Intent>();
            var intent = new Intent(Android.Provider.MediaStore.ActionImageCapture);
            var listActivity = PackageManager.QueryIntentActivities(intent, 0);
            foreach (var res in listActivity)
            {
                var packageName = res.ActivityInfo.PackageName;
                var addIntent = new Intent(intent);
                addIntent.SetComponent(new ComponentName(res.ActivityInfo.PackageName, res.ActivityInfo.Name));
                addIntent.SetPackage(packageName);
                Android.Net.Uri outputFileUri = null;

                if (photoFile != null)
                {
                    if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.N)
                    {
                        addIntent.AddFlags(ActivityFlags.GrantReadUriPermission);
                        string providerName = ApplicationContext.PackageName + ".provider";
                        outputFileUri = AndroidX.Core.Content.FileProvider.GetUriForFile(this, providerName, photoFile);
                    }
                    else
                    {
                        outputFileUri = Android.Net.Uri.FromFile(photoFile);
                    }
                }

                addIntent.PutExtra(MediaStore.ExtraOutput, outputFileUri);

                imageIntents.Add(addIntent);
            }

            var galleryIntent = new Intent(Android.Content.Intent.ActionPick, Android.Provider.MediaStore.Images.Media.ExternalContentUri);
            Intent chooserIntent = Intent.CreateChooser(galleryIntent, GetString(Resource.String.select_source));
            // Camera intents appear in the chooser next to the gallery; with no camera app
            // installed, the chooser offers the gallery alone.
            chooserIntent.PutExtra(Android.Content.Intent.ExtraInitialIntents, imageIntents.ToArray());

            StartActivityForResult(chooserIntent, RQS_PICK_PICTURE);

        }


        /// <summary>
        /// Opens the picker at once when permission is already held. Otherwise
        /// OpenIntentAfterPermission runs from the PermissionManager callback, which
        /// OnRequestPermissionsResult feeds.
        /// </summary>
        public void RequestCameraPermission()
        {
            if (PermissionManager.CameraPermissionGranted)
            {
                OpenIntentAfterPermission();

            }
            else
            {
                PermissionManager.AskCameraPermission(
                () =>
                {

                    OpenIntentAfterPermission();
                });
            }
        }

        /// <summary>
        /// Looks views up by id, so it must run after the content view is set. Title, action bar
        /// and theme colors are applied only when the layout has my_toolbar; the chat fields are
        /// bound either way. The final InitToolbarChat passes no listener, so it only logs and
        /// leaves the chat bar as the layout defines it.
        /// </summary>
        protected virtual void InitToolbarComponents()
        {
            myToolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.my_toolbar);
            if (myToolbar != null)
            {
                myToolbarTitle = FindViewById<TextView>(Resource.Id.toolbarTitle);
                SetToolbarTitle(ToolbarTitle);

                SetSupportActionBar(myToolbar);
                SupportActionBar.SetDisplayShowTitleEnabled(false);
                SetToolbarBackground(ToolbarTheme);
                SetToolbarTitleColor(ToolbarTheme);
            }
            InitChatFields();
            InitToolbarChat(true);
        }

        /// <summary>
        /// Overwrites all three chat fields on each call; omitted arguments reset them to an empty
        /// URL and nulls.
        /// </summary>
        protected void InitToolbarChat(bool isShow, string urlChat = "", IChatViewDisplayer chatViewDisplayer = null, BaseRenlaRiaActivity listener = null)
        {
            _urlChat = urlChat;
            _chatViewDisplayer = chatViewDisplayer;
            _listenerMain = listener;
            ShowToolbarChat(isShow);
        }

        /// <summary>
        /// Only logs unless the chat bar exists and a listener was supplied. The chat bar gets full
        /// width and the toolbar's current height, and hiding it asks the listener to make its main
        /// toolbar visible again.
        /// </summary>
        public void ShowToolbarChat(bool isShow)
        {
            if (_toolbarChat != null && _listenerMain != null)
            {
                _toolbarChat.Visibility = isShow ? ViewStates.Visible : ViewStates.Gone;

                if (myToolbar != null)
                {
                    var layoutParamsTrigger =
                        new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent
                                                      , myToolbar.Height);
                    _toolbarChat.LayoutParameters = layoutParamsTrigger;  // set the same parameters as of the base layout
                }

                if (!isShow)
                {
                    _listenerMain.ResetToolbar();
                }
                _toolbarChat.Invalidate();
            }

            Android.Util.Log.Info("SHOW CHAT TOOLBAR:", isShow.ToString());
        }

        /// <summary>
        /// Requires myToolbar to have been found by InitToolbarComponents.
        /// </summary>
        public void ResetToolbar()
        {
            myToolbar.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Click handlers are attached only when both the close container and the open-chat button
        /// exist in the layout.
        /// </summary>
        private void InitChatFields()
        {
            _toolbarChat = FindViewById<RelativeLayout>(Resource.Id.toolbarChat);
            _containerIconClose = FindViewById<LinearLayout>(Resource.Id.containerIconClose);
            _openChatButton = FindViewById<ImageView>(Resource.Id.btOpenVivochatToolbar);

            if (_containerIconClose != null && _openChatButton != null)
            {
                _containerIconClose.Click += ToolbarChatClose;
                _openChatButton.Click += ToolbarChatCloseWebView_Click;
            }
        }

        private void ToolbarChatClose(object sender, EventArgs e)
        {
            ShowToolbarChat(false);
        }

        /// <summary>
        /// Acts only when a chat view displayer was supplied: it hides the chat bar, then opens the
        /// chat screen.
        /// </summary>
        private void ToolbarChatCloseWebView_Click(object sender, EventArgs e)
        {
            if (_chatViewDisplayer != null)
            {
                ShowToolbarChat(false);
                StartChatActivity(false);
            }
        }

        /// <summary>
        /// The flag handed to VivochaActivity is false whatever isBack is. The chat URL comes from
        /// UserSimLogic, not from _urlChat.
        /// </summary>
        private void StartChatActivity(bool isBack)
        {
            if (isBack)
            {
                isBack = false;
            }
            Intent intent = VivochaActivity.CreateIntentForSection(this, isBack, UserSimLogic.Instance.UrlChat, false, true);
            StartActivityForResult(intent, RQS_VIVOCHAT);
        }

        /// <summary>
        /// Default and Dark get the dark arrow, Light and DarkTYP the white one. Any other theme
        /// keeps the current indicator, and up navigation is enabled in every case.
        /// </summary>
        protected void AddBackToolbarIcon()
        {
            switch (ToolbarTheme)
            {
                case RenlaRiaThemeEnum.Default:
                    SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_left_arrow);
                    break;
                case RenlaRiaThemeEnum.Dark:
                    SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_left_arrow);
                    break;
                case RenlaRiaThemeEnum.Light:
                    SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_left_arrow_white);
                    break;
                case RenlaRiaThemeEnum.DarkTYP:
                    SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_left_arrow_white);
                    break;
            }
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
        }

        protected void RemoveBackToolbarIcon()
        {
            SupportActionBar.SetDisplayHomeAsUpEnabled(false);
        }

        protected void AddHomeToolbarIcon()
        {
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
        }

        /// <summary>
        /// Maps each listed theme to a background color; an unlisted theme leaves the background as
        /// it is. Combined with SetToolbarTitleColor, Light gives solitude text on renlaria_blue,
        /// while Default gives renlaria_blue text on bright_blue.
        /// </summary>
        public void SetToolbarBackground(RenlaRiaThemeEnum toolbarTheme)
        {
            switch (toolbarTheme)
            {
                case RenlaRiaThemeEnum.Default:
                    SetToolbarBackground(Resource.Color.bright_blue);
                    break;
                case RenlaRiaThemeEnum.Dark:
                    SetToolbarBackground(Resource.Color.solitude);
                    break;
                case RenlaRiaThemeEnum.Light:
                    SetToolbarBackground(Resource.Color.renlaria_blue);
                    break;
                case RenlaRiaThemeEnum.DarkTYP:
                    SetToolbarBackground(Resource.Color.solitude2);
                    break;
            }
        }

        protected void SetToolbarBackground(int resId)
        {
            myToolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(this, resId)));
        }

        /// <summary>
        /// Both title setters require myToolbarTitle, which InitToolbarComponents finds only when
        /// the layout has a toolbar.
        /// </summary>
        public void SetToolbarTitle(int resId)
        {
            myToolbarTitle.Text = GetString(resId);
        }

        public void SetToolbarTitle(string title)
        {
            myToolbarTitle.Text = title;
        }

        /// <summary>
        /// An unlisted theme leaves the title color unchanged; among the listed ones only Light
        /// uses solitude, the rest renlaria_blue.
        /// </summary>
        public void SetToolbarTitleColor(RenlaRiaThemeEnum toolbarTheme)
        {
            switch (toolbarTheme)
            {
                case RenlaRiaThemeEnum.Default:
                    SetToolbarTitleColor(Resource.Color.renlaria_blue);
                    break;
                case RenlaRiaThemeEnum.Dark:
                    SetToolbarTitleColor(Resource.Color.renlaria_blue);
                    break;
                case RenlaRiaThemeEnum.Light:
                    SetToolbarTitleColor(Resource.Color.solitude);
                    break;
                case RenlaRiaThemeEnum.DarkTYP:
                    SetToolbarTitleColor(Resource.Color.renlaria_blue);
                    break;
            }
        }

        protected void SetToolbarTitleColor(int resId)
        {
            myToolbarTitle.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(this, resId)));
        }

        /// <summary>
        /// The menu is cleared before inflating, so repeated calls don't stack duplicate items.
        /// </summary>
        protected virtual void SetActionBarOptions(IMenu menu, int resId)
        {
            menu.Clear();
            MenuInflater.Inflate(resId, menu);
        }

        /// <summary>
        /// Walks every Toolbar child and returns the last AppCompatImageButton found, or null when
        /// there is none.
        /// </summary>
        public View GetActionBarHomeView()
        {
            View cancelMenu = null;

            for (int i = 0; i < Toolbar.ChildCount; i++)
            {
                View child = Toolbar.GetChildAt(i);
                if (child is AppCompatImageButton)
                {
                    cancelMenu = child;
                }
            }

            return cancelMenu;
        }

        /// <summary>
        /// PermissionManager always sees the result first, even when the grants are empty. After
        /// that, empty results and request code 1 stop here; any other code continues to the base
        /// handler.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            var result = new PermissionResult
            {
                RC = requestCode,
                Permissions = permissions,
                GrantResults = grantResults
            };
            PermissionManager.OnPermissionResult(result);

            if (grantResults == null || grantResults.Length == 0)
                return;

            if (requestCode == 1)
            {
                return;
            }

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// Replaces takePicureInfo, which drops any stored photo path. Creates the app-private
        /// "images" folder if it is missing, plus an album directory factory bound to this
        /// activity.
        /// </summary>
        protected void CreateDirectoryForPictures()
        {

            takePicureInfo = new LastTakePictureInfo
            {
                _dir = GetDir("images", FileCreationMode.Private)
            };
            if (!takePicureInfo._dir.Exists())
            {
                takePicureInfo._dir.Mkdirs();
            }
            takePicureInfo.mAlbumStorageDirFactory = new BaseAlbumDirFactory(this);
        }

        /// <summary>
        /// Every touch is passed on unchanged. The chat alert timer also restarts, but only when a
        /// trigger and a drawer are both set and the start drawer is closed.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent ev)
        {

            if (chatAlertTrigger == null || mDrawerLayout == null || (mDrawerLayout != null && mDrawerLayout.IsDrawerOpen(AndroidX.Core.View.GravityCompat.Start)))
            {
                return base.DispatchTouchEvent(ev);
            }

            chatAlertTrigger.ResetTimer();

            return base.DispatchTouchEvent(ev);

        }

        /// <summary>
        /// Runs on the UI thread, so it can be called from background code. Registers this activity
        /// as listener, then shows the chat bar and hides the main toolbar, or the reverse.
        /// </summary>
        public void ShowChatToolbar(bool isShow, string urlChat = "", IChatViewDisplayer chatViewDisplayer = null)
        {
            RunOnUiThread(() =>
            {
                InitToolbarChat(isShow, urlChat, chatViewDisplayer, this);
                myToolbar.Visibility = isShow ? ViewStates.Gone : ViewStates.Visible;
                myToolbar.Invalidate();
            });
        }

        protected virtual bool AllowSemaphoreAlert => true;
        protected virtual void SetComponentsEvents() { }

        // Sign-in with Google: the Play services page answers through OnActivityResult (cancelled in the host).
        protected void ConfigGoogle() => StartActivityForResult(new Intent("com.google.android.gms.auth.GOOGLE_SIGN_IN"), RQS_GOOGLE_SIGN_IN);
        /// <summary>
        /// Empty by default; subclasses override it to receive the Google ID token, social type and
        /// email.
        /// </summary>
        public virtual void GoogleSigniCompletion(string token, string socialType, string email, string tokenVerifier = "") { }
        public virtual void ShowSigniInError() { }

        #region MVP View

        /// <summary>
        /// The positive button, labelled with Alert_cancel, logs out, opens LoginActivity and
        /// finishes this activity and those below it with the same affinity. The negative button,
        /// labelled Alert_ok, only closes the dialog.
        /// </summary>
        void IAppSemplifiedView.ShowAlertAccessDenied()
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);

            View customTitleView = LayoutInflater.From(this).Inflate(Resource.Layout.custom_dialog_title, null);
            TextView selectedToolbarText = customTitleView.FindViewById<TextView>(Resource.Id.cdt_title);
            selectedToolbarText.SetText(Resource.String.Error_Dialog_Login_Title);
            selectedToolbarText.SetAllCaps(true);
            alert  .SetCustomTitle(customTitleView)
                    .SetMessage(Resource.String.Login_Error_message_for_no_permission)
                    .SetPositiveButton(Resource.String.Alert_cancel, (sender1, e2) =>
                    {
                        AuthLogic.Instance.ExecuteLogout();
                        System.Console.WriteLine("GO TO LOGIN");
                        var intent = new Intent(this, typeof(LoginActivity));
                        StartActivity(intent);
                        FinishAffinity();
                        return;
                    })
                    .SetNegativeButton(Resource.String.Alert_ok, (sender2, e2) => {
                        return;
                    })
                    .Create()
                    .Show();

        }
        #endregion

        /// <summary>
        /// Mutable holder for capture state: the album directory factory, the last photo path and
        /// the private images folder.
        /// </summary>
        protected class LastTakePictureInfo
        {
            public AlbumStorageDirFactory mAlbumStorageDirFactory;
            public string mCurrentPhotoPath;
            public Java.IO.File _dir;
        }
    }
}
