/*
 * Shows a tour-guide overlay that highlights one on-screen view, and the user cannot cancel it. A
 * screenshot of the target view is drawn into an image container placed over the view's window
 * position, and a description container is laid out beside it on the side the model asks for.
 * SetupComponents hooks three GlobalLayout handlers, and these run again on every layout pass, so
 * positions follow later layout changes. The isAdded flag makes sure the screenshot is taken only
 * once. The private constructor forces creation through NewInstance, which fills the model and the
 * button text.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide.Enums;
using ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide.Models;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using System;
using Android.Widget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide
{
    public class GenericTourGuide : BaseRenlaRiaTourGuide
    {
        /// <summary>
        /// Supplies the target view, description text, position, padding and optional background
        /// drawable. Every handler below dereferences it, so it must be set before SetupComponents
        /// runs.
        /// </summary>
        private GenericTourGuideModel model;
        private int buttonTextResId;
        /// <summary>
        /// Keeps the screenshot to a single capture, even though its GlobalLayout handler keeps
        /// firing.
        /// </summary>
        private bool isAdded = false;

        protected override int ButtonTextResId => buttonTextResId;
        protected override int DescriptionResId => model.DescriptionResId;

        private GenericTourGuide(BaseRenlaRiaActivity context) : base(context)
        {
            this.context = context;
            // Cancelable is turned off so the user cannot cancel the guide.
            Cancelable = false;
        }

        public static GenericTourGuide NewInstance(BaseRenlaRiaActivity context, GenericTourGuideModel model)
        {
            // The object initializer assigns the private fields right after the constructor. The
            // button label defaults to Resource.String.ho_capito.
            return new GenericTourGuide(context)
            {
                model = model,
                buttonTextResId = Resource.String.ho_capito
            };
        }

        public static GenericTourGuide NewInstance(BaseRenlaRiaActivity context, GenericTourGuideModel model, Action<BaseRenlaRiaTourGuide> dismissAction)
        {
            // Builds the instance as above and also hands the callback to the base class's
            // SetDismissAction.
            var instance = NewInstance(context, model);
            instance.SetDismissAction(dismissAction);
            return instance;
        }

        protected override void SetupComponents()
        {
            // Base setup runs first. The handlers below use llInfoContainer, llImageContainer and
            // imageView from the base class.
            base.SetupComponents();

            // Places the description relative to the image container on each layout pass. For
            // Left, the top margin is the image container's top margin minus half the description
            // height. The right margin is the display width minus the image container's left edge,
            // so the description ends where the image begins. For example, display width 1080,
            // image left 700, image top margin 500 and description height 200 give right margin
            // 380 and top margin 400. Right is rejected with InvalidOperationException.
            llInfoContainer.ViewTreeObserver.GlobalLayout += (sender, e) =>
            {
                var layoutParams = (RelativeLayout.LayoutParams)llInfoContainer.LayoutParameters;
                var position = this.model.Position;
                switch (position)
                {
                    case DescriptionPosition.Bottom:
                        layoutParams.AddRule(LayoutRules.Below, llImageContainer.Id);
                        break;
                    case DescriptionPosition.Left:
                        int oldTopMargin = (llImageContainer.LayoutParameters as RelativeLayout.LayoutParams).TopMargin;
                        oldTopMargin = oldTopMargin - (llInfoContainer.Height / 2);
                        layoutParams.TopMargin = oldTopMargin;
                        layoutParams.RightMargin = DisplayHelper.GetDisplayWidth(context) - llImageContainer.Left;
                        break;
                    case DescriptionPosition.Top:
                        layoutParams.AddRule(LayoutRules.Above, llImageContainer.Id);
                        break;
                    case DescriptionPosition.Right:
                        throw new InvalidOperationException();
                }
                llInfoContainer.LayoutParameters = layoutParams;
            };

            model.View.ViewTreeObserver.GlobalLayout += (sender, e) =>
            {
                // Width and height stay 0 until the view has been measured, so the screenshot
                // waits for a real size. After that, isAdded blocks any repeat.
                if (model.View.Width != 0 && model.View.Height != 0 && !isAdded)
                {
                    isAdded = true;

                    Bitmap bitmap = DisplayHelper.GetScreenshot(model.View);
                    if (model.DrawableResId != null)
                    {
                        llImageContainer.SetBackgroundResource(model.DrawableResId.Value);
                    }
                    imageView.SetImageBitmap(bitmap);
                }
            };

            // Moves the image container so its padded inner area covers the target view. With the
            // view at window position (100, 300) and padding 16, the margins become left 84 and
            // top 284.
            llImageContainer.ViewTreeObserver.GlobalLayout += (sender, e) =>
            {
                var layoutParams = (RelativeLayout.LayoutParams)llImageContainer.LayoutParameters;

                int[] location = new int[2];
                model.View.GetLocationInWindow(location);

                int x = location[0];
                int y = location[1];

                layoutParams.TopMargin = y - model.ImgContainerPadding;
                layoutParams.LeftMargin = x - model.ImgContainerPadding;

                llImageContainer.LayoutParameters = layoutParams;
            };

            // The padding on all four sides matches the offset subtracted in the handler above.
            // With zero padding both are skipped, and the container sits exactly on the view.
            if (model.ImgContainerPadding != 0)
            {
                llImageContainer.SetPadding(model.ImgContainerPadding, model.ImgContainerPadding, model.ImgContainerPadding, model.ImgContainerPadding);
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Both containers are made visible after the base has built the view, whatever
            // visibility the base left them with.
            llImageContainer.Visibility = ViewStates.Visible;
            llInfoContainer.Visibility = ViewStates.Visible;
        }
    }
}
