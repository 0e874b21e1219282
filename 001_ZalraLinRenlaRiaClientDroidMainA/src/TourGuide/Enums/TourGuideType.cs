namespace ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide.Enums
{
    /// <summary>
    /// The type of the Tour Guide
    /// </summary>
    public enum TourGuideType
    {
        /// <summary>
        /// The classic Tour Guide
        /// </summary>
        Generic,

        /// <summary>
        /// The vertical section one
        /// </summary>
        VerticalSection
    }
}
