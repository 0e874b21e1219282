/*
 * Directions a vertical section can run: top to bottom or bottom to top.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.TourGuide.Enums
{
public enum VerticalSectionDirection
{
TopToBottom,
BottomToTop,
}
}
