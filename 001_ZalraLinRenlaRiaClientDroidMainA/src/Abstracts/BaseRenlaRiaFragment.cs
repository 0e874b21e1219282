using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts
{
    public abstract class BaseRenlaRiaFragment : Fragment
    {
        protected IPreferencesHandler PreferencesHandler => InterfacesResolver.Resolve<IPreferencesHandler>();
        protected ICredentialsHandler CredentialHandler => InterfacesResolver.Resolve<ICredentialsHandler>();
        protected Common.Proxies.IRenlaRiaServices RenlaRiaServices => InterfacesResolver.Resolve<Common.Proxies.IRenlaRiaServices>();
        protected string DefaultNumber => PreferencesHandler.GetString(ZalraLin.RenlaRia.Shared.Common.Constants.Strings.PREF_KEY_DEFAULT_NUMBER + PreferencesHandler.GetString(ZalraLin.RenlaRia.Shared.Common.Constants.Strings.PREF_KEY_CF));

        public new BaseRenlaRiaActivity Activity => base.Activity as BaseRenlaRiaActivity;

        protected virtual RenlaRiaThemeEnum ToolbarTheme => RenlaRiaThemeEnum.Light;

        protected void SetToolbarTheme(RenlaRiaThemeEnum toolbarTheme)
        {
            if (Activity is BaseRenlaRiaActivity activity && activity.Toolbar != null)
            {
                activity.SetToolbarBackground(toolbarTheme);
                activity.SetToolbarTitleColor(toolbarTheme);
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
