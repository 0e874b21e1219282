using System;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.TourGuide.Enums;
using VerticalSectionDirection = ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide.Enums.VerticalSectionDirection;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide.Models
{
    // A tour step that highlights a whole section of the page, from the view down.
    public class VerticalSectionTourGuideModel : ITourGuidModel
    {
        public TourGuideType Type => TourGuideType.VerticalSection;
        public string CompletedPrefKey { get; set; }
        public int DescriptionResId { get; set; }
        public DateTime CreationTimestamp { get; } = DateTime.Now;
        public View View { get; set; }
        public VerticalSectionDirection Direction { get; set; }
    }
}
