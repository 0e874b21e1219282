namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    /// <summary>
    /// Method of selecting a new associate number for Fast recharge configuration
    /// </summary>
    internal enum TopUpNumberSelectorType
    {
        /// <summary>
        /// From my associated numbers
        /// </summary>
        FromMySim,

        /// <summary>
        /// Manually inserting the numbers (from contacts or manual input)
        /// </summary>
        Manual
    }
}
