/*
 * Groups configuration values as public const strings, which compile into each referencing
 * assembly.
 */
namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils
{
    public class EnvVariables
    {
        // OneSignal app id
        public const string ONE_SIGNAL_APP_ID = "YOUR_ONESIGNAL_APP_ID";

        // chiave sha1
        public const string SHA1_CONST_KEY = "YOUR_SHA1_KEY";
    }
}
