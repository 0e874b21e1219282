namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts
{
    // Base of the screens open before sign-in (registration, social sign-in).
    public abstract class BasePublicActivity : BaseRenlaRiaActivity
    {
    }
}
