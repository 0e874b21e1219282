/*
 * Shows a tour-guide dialog that splits the screen vertically around a target view. The
 * description fills the full-width band from the top of the window down to the view, and a fixed
 * illustration sits directly below that band across the full width. Unlike the screenshot-based
 * guide, the image comes from a drawable resource. Only the description height depends on the
 * target's live position, which is recomputed on every layout pass of that view. SetupDialog gives
 * the dialog window its own background drawable.
 */
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide.Enums;
using ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide.Models;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using System;
using System.Runtime.CompilerServices;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide
{
    public class VerticalSectionTourGuide : BaseRenlaRiaTourGuide
    {
        private VerticalSectionTourGuideModel model;
        private int buttonTextResId;
        private bool isAdded = false;

        protected override int ButtonTextResId => buttonTextResId;
        protected override int DescriptionResId => model.DescriptionResId;

        private VerticalSectionTourGuide(BaseRenlaRiaActivity context) : base(context)
        {
            this.context = context;
            // Cancelable is turned off so the user cannot cancel the guide.
            Cancelable = false;
        }

        public static VerticalSectionTourGuide NewInstance(BaseRenlaRiaActivity context, VerticalSectionTourGuideModel model)
        {
            // The private fields are filled by the object initializer. The button label defaults
            // to Resource.String.ho_capito.
            return new VerticalSectionTourGuide(context)
            {
                model = model,
                buttonTextResId = Resource.String.ho_capito
            };
        }

        public static VerticalSectionTourGuide NewInstance(BaseRenlaRiaActivity context, VerticalSectionTourGuideModel model, Action<BaseRenlaRiaTourGuide> dismissAction)
        {
            var instance = NewInstance(context, model);
            instance.SetDismissAction(dismissAction);
            return instance;
        }

        protected override void SetupComponents()
        {
            base.SetupComponents();

            // On each layout of the target view, the description gets full width and a height
            // equal to the view's top in window coordinates. For example, a view at y 600 gives a
            // 600-pixel-tall description, with its text centred vertically and left-aligned.
            model.View.ViewTreeObserver.GlobalLayout += (sender, e) =>
            {
                int[] location = new int[2];
                model.View.GetLocationInWindow(location);
                var x = location[0];
                var y = location[1];

                var infoLayoutParams = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, y);
                llInfoContainer.SetGravity(GravityFlags.CenterVertical | GravityFlags.Left);
                llInfoContainer.LayoutParameters = infoLayoutParams;
                llInfoContainer.SetBackgroundResource(Resource.Drawable.bg_square_transparent);
            };

            // The image container's existing params are changed in place. TopToBottom anchors it
            // below the description, so it starts at the height where the target view begins.
            var layoutParams = (RelativeLayout.LayoutParams)llImageContainer.LayoutParameters;
            switch (model.Direction)
            {
                case VerticalSectionDirection.TopToBottom:
                    layoutParams.AddRule(LayoutRules.Below, llInfoContainer.Id);
                    break;
                case VerticalSectionDirection.BottomToTop:
                    throw new NotImplementedException();
            }

            layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
            layoutParams.Height = ViewGroup.LayoutParams.WrapContent;

            // This cast requires imageView's parent to be a LinearLayout; otherwise it throws
            // InvalidCastException.
            var imageViewLayoutParams = (LinearLayout.LayoutParams)imageView.LayoutParameters;
            imageViewLayoutParams.Width = LinearLayout.LayoutParams.MatchParent;
            imageViewLayoutParams.Height = LinearLayout.LayoutParams.WrapContent;
            imageView.SetImageResource(Resource.Drawable.tour_guide_bottom_sezione_offerte);
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();

            // Set after base.SetupDialog so this background is the one that stays on the window.
            Dialog.Window.SetBackgroundDrawableResource(Resource.Drawable.transparent_approved_surface_shape);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            llImageContainer.Visibility = ViewStates.Visible;
            llInfoContainer.Visibility = ViewStates.Visible;
        }
    }
}
