/*
 * Shows a chat prompt card inside the BaseRenlaRiaDialog frame, made of a rounded white container
 * and a green image header, sized to 80% of the screen width. OnCreateView looks up the views,
 * creates a ChatAlertPresenter bound to this dialog as its IChatAlertView, then styles and wires
 * everything. Tapping the card asks the presenter to open the chatbot. OpenWebView, part of
 * IChatAlertView, hands off to chatViewDisplayer and closes the dialog. Both close paths notify
 * the optional dismiss listener after Dismiss.
 */
using Android.Content;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Functionality.ChatAlert;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using System;
using static Android.Graphics.Drawables.GradientDrawable;
using static ZalraLin.RenlaRia.Common.Functionality.ChatAlert.IChatAlertView;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using Android.Graphics.Drawables;
using Android.Graphics;
using static AndroidX.ConstraintLayout.Widget.ConstraintLayout;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class ChatAlert_NotUsed : BaseRenlaRiaDialog, IChatAlertView
    {
        public const string DialogTag = "ChatAlert";

        LinearLayout linearLayoutContainerChat;
        RelativeLayout relativeLayoutContainerImageChat;
        ImageView chatImageView;
        ImageView icCloseChat;

        /// <summary>
        /// This field is static, so every instance shares it. It holds the chat image's intrinsic
        /// width and serves as the corner radius for both background helpers, so it must be set
        /// before they run.
        /// </summary>
        public static int widhtImageChat;

        /// <summary>
        /// Optional. Both close paths use a null-conditional call, so leaving it unset only skips
        /// the notification.
        /// </summary>
        IDismissListener dismissListener;

        ChatAlertPresenter presenter;

        protected override int ContentLayoutId => Resource.Layout.subview_chat_alert;
        protected override string Title => "";
        protected override RenlaRiaThemeEnum DialogTheme => RenlaRiaThemeEnum.Dark;

        public string category { get; set; }

        /// <summary>
        /// Must be assigned before OpenWebView runs, because it is dereferenced there without a
        /// null check.
        /// </summary>
        public IChatViewDisplayer chatViewDisplayer { get; set; }

        public static ChatAlert_NotUsed NewInstance(Context context)
        {            
            var fragment = new ChatAlert_NotUsed(context)
            {
            };
            return fragment;
        }

        public ChatAlert_NotUsed(Context context) : base(context)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            linearLayoutContainerChat = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutContainerChat);
            relativeLayoutContainerImageChat = view.FindViewById<RelativeLayout>(Resource.Id.relativeLayoutContainerImageChat);
            chatImageView = view.FindViewById<ImageView>(Resource.Id.chatImageView);
            icCloseChat = view.FindViewById<ImageView>(Resource.Id.ivCloseChat);

            // Created after the views are found and before SetupComponents wires the click that
            // calls into it.
            presenter = new ChatAlertPresenter(this);

            SetupComponents();

            return view;
        }

        private void SetupComponents()
        {
            // Integer arithmetic multiplies before it divides: a 1080-pixel display gives 1080 *
            // 80 / 100 = 864.
            int width = DisplayHelper.GetDisplayWidth(Activity) * 80 / 100;
            // Read before the two background helpers below, which use this static value as their
            // radius.
            widhtImageChat = chatImageView.Drawable.IntrinsicWidth;

            SetCorneRadiusLinearLayoutContainer(linearLayoutContainerChat, (int)Color.White);
            SetCorneRadiusRelativeLayoutContainerImageChat(relativeLayoutContainerImageChat, Resource.Color.white);
            linearLayoutContainerChat.LayoutParameters.Width = width;

            // Hides the base dialog's own close icon; icCloseChat takes its role.
            this.ivClose.Visibility = ViewStates.Gone;

            icCloseChat.Click += iconClose_Click;
            linearLayoutContainerChat.Click += openChatWebView_Click;

            // With Cancelable off, back press and outside taps do not close the dialog. Only the
            // close icon or OpenWebView do.
            Cancelable = false;
        }

        /// <summary>
        /// Builds a rectangle GradientDrawable whose four corners all use widhtImageChat as both x
        /// and y radius. For example, a 120-pixel image gives 120-pixel rounded corners all round.
        /// </summary>
        public static void SetCorneRadiusLinearLayoutContainer(View linearLayout,int backgroundColor)
        {
            GradientDrawable drawable = new GradientDrawable();
            drawable.SetShape(ShapeType.Rectangle);
            // SetCornerRadii takes eight values: an x/y pair for top-left, top-right, bottom-right
            // and bottom-left, in that order.
            drawable.SetCornerRadii(new float[] { widhtImageChat, widhtImageChat, widhtImageChat, widhtImageChat, widhtImageChat, widhtImageChat, widhtImageChat, widhtImageChat });
            drawable.SetColor(backgroundColor);
            linearLayout.Background = drawable;
        }

        public static void SetCorneRadiusRelativeLayoutContainerImageChat(View relativeLayout,int backgroundColor)
        {
            GradientDrawable drawable = new GradientDrawable();
            drawable.SetShape(ShapeType.Rectangle);
            // The last pair is zero, so the bottom-left corner stays square while the other three
            // are rounded.
            drawable.SetCornerRadii(new float[] { widhtImageChat, widhtImageChat, widhtImageChat, widhtImageChat, widhtImageChat, widhtImageChat, 0f, 0f }) ;
            // The fill color here is fixed at RGB(77,152,63).
            drawable.SetColor((int)Color.Rgb(77,152,63));
            relativeLayout.Background = drawable;
        }

        private void iconClose_Click(object sender, EventArgs e)
        {         
            // Dismisses first and then notifies, so the listener runs once the dialog is already
            // closing.
            Dismiss();
            dismissListener?.DismissDialogEvent();
        }

        private void openChatWebView_Click(object sender, EventArgs e)
        {
            presenter.OpenChatbot();
        }

        public override void Dismiss()
        {
            base.Dismiss();
        }

        public override void OnViewCreated(View view,Bundle savedInstanceState)
        {
            base.OnViewCreated(view,savedInstanceState);
        }
        public void SetDismissListener(IDismissListener dismissListener)
        {
            this.dismissListener = dismissListener;
        }

        public void OpenWebView(string url)
        {
            // Hands off to the displayer first, then closes and notifies in the same order as the
            // close icon.
            chatViewDisplayer.DisplayChatWebview();
            Dismiss();
            dismissListener?.DismissDialogEvent();
        }
    }
}
