/*
 * Lists the welcome-country types and builds a lowercase raw value for each, then a dashboard flag
 * key from that value.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum WelcomeCountryTypeEnum
    {
        Usa,
        Swiss,
        Default
    }

    public static class WelcomeCountryTypeMethods
    {
        public static string RawValue(this WelcomeCountryTypeEnum type) => type switch
        {
            WelcomeCountryTypeEnum.Usa => "usa",
            WelcomeCountryTypeEnum.Swiss => "swiss",
            WelcomeCountryTypeEnum.Default => "default",
            _ => null,
        };
        /// <summary>
        /// For example, Swiss gives "dashboard_swiss_welcome_flag". An undefined cast makes
        /// RawValue return null, which interpolates as empty, giving "dashboard__welcome_flag".
        /// </summary>
        public static string Key(this WelcomeCountryTypeEnum type) => $"dashboard_{type.RawValue()}_welcome_flag";
    }
    


}
