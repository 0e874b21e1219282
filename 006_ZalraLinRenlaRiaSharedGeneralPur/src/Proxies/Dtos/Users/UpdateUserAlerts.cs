/*
 * Request reuses the UserAlertDto shape as it is, and Create fills only its Sms and Email members.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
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
