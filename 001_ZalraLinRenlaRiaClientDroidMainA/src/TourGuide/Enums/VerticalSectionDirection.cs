namespace ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide.Enums
{
    /// <summary>
    /// The vertical section direction.
    /// </summary>
    public enum VerticalSectionDirection
    {
        /// <summary>
        /// From the top to the bottom
        /// </summary>
        TopToBottom,

        /// <summary>
        /// From the bottom to the top
        /// </summary>
        BottomToTop
    }
}
