namespace ZalraLin.RenlaRia.Client.Droid.MainApp
{
    /// <summary>
    /// Interface
    /// to implement for the 
    /// fragment of the topup activity
    /// </summary>
    public interface ITopUpFragment
    {
        /// <summary>
        /// Receives the phone number picked from the phonebook for the top-up fragment.
        /// </summary>
        void CallbackFromPhonebook(string number);
    }
}
