/*
 * Sign-up page fragments get their host cast to SignUpActivity, which must host them, and a helper
 * that asks it to show the next page.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments.Abstracts
{
    using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;

    /// <summary>
    /// Defines the <see cref="BaseSignUpFragment" />.
    /// </summary>
    public abstract class BaseSignUpFragment : BaseRenlaRiaFragment
    {
        protected SignUpActivity Activity => (SignUpActivity)base.Activity;

        protected void GoToNextPage()
        {
            Activity.GoToNextPage();
        }
    }
}
