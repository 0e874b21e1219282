namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts
{
    /// <summary>
    /// Enumeration with 
    /// all themes
    /// </summary>
    public enum RenlaRiaTheme
    {
        /// <summary>
        /// The default theme - the "old style"
        /// </summary>
        Default,

        /// <summary>
        /// The light theme
        /// </summary>
        Light,

        /// <summary>
        /// The the default gray theme (as iOS)
        /// </summary>
        Dark,

        /// <summary>
        /// Custom full transparent and modal screen
        /// </summary>
        Transparent
    }
}
