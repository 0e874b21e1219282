/*
 * Maps a configuration value to a host address for the app services and another for the widget
 * services, using plain switches over fixed strings.
 */
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Proxy.RestServices
{
    public class ServicesUtility
    {
        #region Base

        public const string SERVICES_BASE_ADDRESS_PROD = "https://mobile.operator.example";
        public const string SERVICES_BASE_ADDRESS_STAGING = "https://stagingmobile.operator.example";
        public const string SERVICES_BASE_ADDRESS_WIDGET_STAGING = "https://stagingwidget.operator.example";
        public const string SERVICES_BASE_ADDRESS_WIDGET_PROD = "https://widget.operator.example";
        /// <summary>
        /// Unlike the other addresses, this one uses http and already ends in a path segment with a
        /// trailing slash.
        /// </summary>
        public const string LOCAL_MACHINE = "http://localhost:5001/coop-api/";
        public const string DEVELOP = "https://develop-tunnel.example";
        #endregion

        #region Static

        /// <summary>
        /// Any value without its own case returns the staging address, not production.
        /// </summary>
        public static string AppServices(ConfigurationEnum configuration)
        {
            switch (configuration)
            {
                case ConfigurationEnum.PROD: return SERVICES_BASE_ADDRESS_PROD;
                case ConfigurationEnum.STAGING: return SERVICES_BASE_ADDRESS_STAGING;
                case ConfigurationEnum.LOCAL_MACHINE: return LOCAL_MACHINE;
                case ConfigurationEnum.DEVELOP: return DEVELOP;
                default: return SERVICES_BASE_ADDRESS_STAGING;
            }
        }

        /// <summary>
        /// Only three values have cases here. DEVELOP falls to the default and so gets the staging
        /// widget address, while LOCAL_MACHINE gets the same local address as the app services.
        /// </summary>
        public static string WidgetServices(ConfigurationEnum configuration)
        {
            switch (configuration)
            {
                case ConfigurationEnum.PROD: return SERVICES_BASE_ADDRESS_WIDGET_PROD;
                case ConfigurationEnum.STAGING: return SERVICES_BASE_ADDRESS_WIDGET_STAGING;
                case ConfigurationEnum.LOCAL_MACHINE: return LOCAL_MACHINE;
                default: return SERVICES_BASE_ADDRESS_WIDGET_STAGING;
            }
        }
        #endregion
    }
}
