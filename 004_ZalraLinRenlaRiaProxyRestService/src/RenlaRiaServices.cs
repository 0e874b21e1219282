/*
 * Sets up the shared REST service client for one deployment. It fixes the host, root path, version
 * segment and secure segment by overriding BaseRenlaRiaServices properties. Credentials, a save
 * callback and optional device and proxy handlers pass straight to the base constructors.
 */
using System;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login.UserLogin;

// ReSharper disable CheckNamespace

namespace ZalraLin.RenlaRia.Proxy.RestServices
{
    public class RenlaRiaServices : BaseRenlaRiaServices , IRenlaRiaServices , IRenlaRiaAddressHelper
    {
        public const string SERVICES_BASE_ADDRESS = "https://10.166.18.52";
        public const string SERVICES_BASE_ADDRESS_PROD = "https://portal.example";
        public const string SERVICES_BASE_ADDRESS_STAGING = "https://staging.portal.example";
       
        public const string SERVICES_ROOT_END_POINT_SECURE = "secure";
        public const string SERVICES_ROOT_END_POINT = "renlaRiaAngular-portlet/rest_renlaRia_app";
        public const string SERVICES_ROOT_END_POINT_VERSIONING = "v0";

        /// <summary>
        /// Returns the production host. Changing which constant is returned here switches the
        /// environment for both these overrides and EnviromentAddress.
        /// </summary>
        protected override string BaseAddress { get { return SERVICES_BASE_ADDRESS_PROD; } }
        protected override string RootEndPoint{ get { return SERVICES_ROOT_END_POINT; } }
        protected override string Versioning{ get { return SERVICES_ROOT_END_POINT_VERSIONING; } }
        protected override string SecurePath { get { return SERVICES_ROOT_END_POINT_SECURE; } }

        #region Constructors

        public RenlaRiaServices(string username, string password , Action<Response> saveAction) : base(username,password,saveAction) { }
        public RenlaRiaServices(string username, string password, Action<Response> saveAction, IDeviceHandler deviceHandler, IProxyHandler proxyHandler) : base(username, password, saveAction, deviceHandler, proxyHandler) { }

        #endregion

        #region Address Helper

        /// <summary>
        /// This is an explicit implementation, so it is reachable only through an
        /// IRenlaRiaAddressHelper reference. It always mirrors BaseAddress.
        /// </summary>
        string IRenlaRiaAddressHelper.EnviromentAddress { get { return BaseAddress; } }

        #endregion
    }
}
