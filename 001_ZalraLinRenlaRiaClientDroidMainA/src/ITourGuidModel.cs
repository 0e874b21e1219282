/*
 * Describes a tour guide entry: its type, completion preference key, description resource and
 * creation time.
 */
using System;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.TourGuide.Enums;
namespace ZalraLin.RenlaRia.Client.Droid.MainApp
{
public interface ITourGuidModel
{
    TourGuideType Type { get; }
    string CompletedPrefKey { get; }
    int DescriptionResId { get; }
    DateTime CreationTimestamp { get; }
}
}
