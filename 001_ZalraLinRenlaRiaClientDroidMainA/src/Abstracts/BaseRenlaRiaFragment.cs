/*
 * Gives each fragment of the app its services, the user's chosen SIM and number, and toolbar
 * setters that work through the host activity. The three service properties call
 * InterfacesResolver again on every read, so nothing is cached in the fragment. The phone number
 * comes from the selected SIM, or from preferences when no SIM is selected. The toolbar helpers
 * reach the activity only when the host is a BaseRenlaRiaActivity with a toolbar, so they do
 * nothing while the fragment is detached or has another host.
 */
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts
{
    public abstract class BaseRenlaRiaFragment : Fragment
    {
        /// <summary>
        /// This is a hard cast, so it throws InvalidCastException if the registered
        /// IPreferencesHandler is some other type.
        /// </summary>
        protected PreferencesHandler PreferencesHandler => (PreferencesHandler)InterfacesResolver.Resolve<IPreferencesHandler>();
        protected ICredentialsHandler CredentialHandler => InterfacesResolver.Resolve<ICredentialsHandler>();
        protected IRenlaRiaServices RenlaRiaServices => InterfacesResolver.Resolve<IRenlaRiaServices>();

        /// <summary>
        /// Because of "as", this is null while the fragment is detached and when the host is not a
        /// BaseRenlaRiaActivity.
        /// </summary>
        public new BaseRenlaRiaActivity Activity => base.Activity as BaseRenlaRiaActivity;

        protected UserSim SelectedSim => UserSimLogic.Instance.SelectedSim;
        protected string SelectedPhoneNumber => SelectedSim?.PhoneNumber ?? DefaultNumber;
        /// <summary>
        /// Two preference reads: the value stored under KEY_USER_LAST_CF is appended to
        /// "default_number" to form the second key. For example, a stored value "X" reads the key
        /// "default_numberX".
        /// </summary>
        protected string DefaultNumber => PreferencesHandler.GetString("default_number" + PreferencesHandler.GetString(PreferencesHandler.KEY_USER_LAST_CF));

        protected virtual RenlaRiaThemeEnum ToolbarTheme => RenlaRiaThemeEnum.Light;
        protected virtual RenlaRiaThemeEnum Theme => RenlaRiaThemeEnum.Light;

        protected void SetToolbarTheme(RenlaRiaThemeEnum toolbarTheme)
        {
            if (Activity is BaseRenlaRiaActivity activity && activity.Toolbar != null)
            {
                activity.SetToolbarBackground(toolbarTheme);
                activity.SetToolbarTitleColor(toolbarTheme);
            }
        }

        protected void SetToolbarTitle(string title)
        {
            if (Activity is BaseRenlaRiaActivity activity && activity.Toolbar != null)
            {
                activity.SetToolbarTitle(title);
            }
        }

        protected void SetToolbarTitle(int resId)
        {
            if (Activity is BaseRenlaRiaActivity activity && activity.Toolbar != null)
            {
                activity.SetToolbarTitle(resId);
            }
        }
    }
}
