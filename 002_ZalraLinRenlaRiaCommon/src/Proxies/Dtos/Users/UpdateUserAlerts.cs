/*
 * Reuses UserAlertDto as the request for updating alerts, with Create filling its inherited SMS
 * and email settings; no response type is declared.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class UpdateUserAlerts
    {
        public class Request : UserAlertDto
        {
            public static Request Create(UserAlertsSmsDto sms, UserAlertsEmailDto email) => new Request
            {
                Sms = sms,
                Email = email
            };
        }
    }
}
