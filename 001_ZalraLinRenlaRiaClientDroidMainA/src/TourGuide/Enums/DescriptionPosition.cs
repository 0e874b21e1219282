namespace ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide.Enums
{
    /// <summary>
    /// The Tour Guide section descripton position (relative to the view to be highlighted).
    /// </summary>
    public enum DescriptionPosition
    {
        /// <summary>
        /// The top position
        /// </summary>
        Top,
        
        /// <summary>
        /// The left position.
        /// </summary>
        Left,
        
        /// <summary>
        /// The right position.
        /// </summary>
        Right,
        
        /// <summary>
        /// The bottom position.
        /// </summary>
        Bottom
    }
}
