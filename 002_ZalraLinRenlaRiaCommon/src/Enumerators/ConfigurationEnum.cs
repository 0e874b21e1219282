/*
 * Build environments; STAGING is zero, so it is the default value.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum ConfigurationEnum
    {
        STAGING,
        PROD,
        LOCAL_MACHINE,
        DEVELOP
    }
}
