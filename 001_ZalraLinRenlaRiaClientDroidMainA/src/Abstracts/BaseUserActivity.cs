namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts
{
    // Base of the screens of a signed-in user.
    public abstract class BaseUserActivity : BaseRenlaRiaActivity
    {
        // Whether the screen may show the backend's "data not valid" alert (payment and set-up screens opt out).
        protected virtual bool AllowSemaphoreAlert => true;
    }
}
