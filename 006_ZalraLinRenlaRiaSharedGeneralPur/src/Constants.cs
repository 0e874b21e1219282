namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils
{
    /// <summary>
    /// Missing from the first commit; written from its one caller, 005's LoginPreferencesPresenter:
    /// the chat timer delay (milliseconds) that the backend's chat/start answers.
    /// </summary>
    public static class Constants
    {
        public static int DELAY;
    }
}
