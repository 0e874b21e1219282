/*
 * Data for a tour step that highlights one view. It holds the view, the side where its description
 * goes, an optional drawable and the image container's padding, along with the completion
 * preference key and description id. Type always returns Generic.
 */
using System;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.TourGuide.Enums;
using DescriptionPosition = ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide.Enums.DescriptionPosition;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide.Models
{
    // A tour step that highlights one view, with its description beside it.
    public class GenericTourGuideModel : ITourGuidModel
    {
        public TourGuideType Type => TourGuideType.Generic;
        public string CompletedPrefKey { get; set; }
        public int DescriptionResId { get; set; }
        /// <summary>
        /// Taken once, when the model is constructed; there is no setter.
        /// </summary>
        public DateTime CreationTimestamp { get; } = DateTime.Now;
        public View View { get; set; }
        public DescriptionPosition Position { get; set; }
        public int? DrawableResId { get; set; }
        public int ImgContainerPadding { get; set; }
    }
}
