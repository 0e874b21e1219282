/*
 * Maps AlertChannelTypeEnum values to string resource ids, which callers resolve with GetString.
 */
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers
{
    // The texts shown for the app's enumerations.
    public static class TranslationHelper
    {
        public static int GetChannelName(AlertChannelTypeEnum channel)
        {
            switch (channel)
            {
                case AlertChannelTypeEnum.Email: return Resource.String.alert_channel_email;
                case AlertChannelTypeEnum.Sms: return Resource.String.alert_channel_sms;
                // Any value other than Email and Sms gives none_alert.
                default: return Resource.String.none_alert;
            }
        }

        /// <summary>
        /// Only Sms gets the SMS recipient label; every other value gets the email one.
        /// </summary>
        public static int GetAlertRecipientLabel(AlertChannelTypeEnum channel) =>
            channel == AlertChannelTypeEnum.Sms ? Resource.String.alert_recipient_sms : Resource.String.alert_recipient_email;
    }
}
