namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts
{
    // Base of the screens of a signed-in user.
    public abstract class BaseUserActivity : BaseRenlaRiaActivity
    {
    }
}
