/*
 * Tour guide kinds: a generic guide or a vertical section guide.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.TourGuide.Enums
{
public enum TourGuideType
{
    Generic,
    VerticalSection
}
}
