/*
 * Supplies the settings a base REST client needs: a host chosen from an environment variable, plus
 * the root path, version segment and secure segment. The constructors pass the credentials, a
 * login-response callback and the optional handlers straight to the base class.
 */
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Login;
using System;

namespace ZalraLin.RenlaRia.Common.Proxy.RestServices
{
    public class RenlaRiaServices : BaseRenlaRiaServices, IRenlaRiaServices, IRenlaRiaAddressHelper
    {
        #region Constant

        public const string SERVICES_ROOT_END_POINT_SECURE = "secure";
        public const string SERVICES_ROOT_END_POINT = "renlaRiaAngular-portlet/rest_renlaRia_app";
        public const string SERVICES_ROOT_END_POINT_VERSIONING = "v0";

        #endregion

        #region Configuration

        /// <summary>
        /// Read again on every access. If RENLARIA_CONFIGURATION is unset or cannot be parsed, the
        /// result is PROD. Parsing is case-sensitive, so "staging" in lower case also falls back to
        /// PROD.
        /// </summary>
        public static ConfigurationEnum Configuration => Enum.TryParse(Environment.GetEnvironmentVariable("RENLARIA_CONFIGURATION"), out ConfigurationEnum configuration) ? configuration : ConfigurationEnum.PROD;

        #endregion

        protected override string BaseAddress => BASE_ADDRESS;
        protected override string BaseWidgetAddress => BASE_WIDGET_ADDRESS;

        #region Base

        /// <summary>
        /// Recomputed on each access, so changing the environment variable changes the address the
        /// base class uses.
        /// </summary>
        public static string BASE_ADDRESS => ServicesUtility.AppServices(Configuration);
        public static string BASE_WIDGET_ADDRESS => ServicesUtility.WidgetServices(Configuration);

        protected override string RootEndPoint => SERVICES_ROOT_END_POINT;
        protected override string Versioning => SERVICES_ROOT_END_POINT_VERSIONING;
        protected override string SecurePath => SERVICES_ROOT_END_POINT_SECURE;

        #endregion

        #region Constructors

        public RenlaRiaServices(string username, string password, Action<UserLogin.Response> saveAction) : base(username, password, saveAction)
        {
        }

        public RenlaRiaServices(string username, string password, Action<UserLogin.Response> saveAction, IDeviceHandler deviceHandler, IProxyHandler proxyHandler) : base(username, password, saveAction, deviceHandler, proxyHandler)
        {
        }

        #endregion

        /// <summary>
        /// Reachable only through an IRenlaRiaAddressHelper reference, and returns the same app
        /// host as BaseAddress.
        /// </summary>
        string IRenlaRiaAddressHelper.EnviromentAddress => BaseAddress;
    }
}
