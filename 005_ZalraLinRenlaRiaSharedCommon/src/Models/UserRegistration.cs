using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using System;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    /// <summary>
    /// This holds the state of one registration flow in memory only, with no table mapping. Ticket,
    /// password strength and the SMS counter change only through the internal setters below.
    /// </summary>
    public class UserRegistration
    {
        /// <summary>
        /// This is captured in UTC when the object is constructed, not when the flow is first used.
        /// </summary>
        DateTime startTimestamp = DateTime.UtcNow;
        string ticket;
        int passwordStrength;
        int smsCounter;

        /// <summary>
        /// The registration status.
        /// </summary>
        public UserRegistrationStatus Status { get; set; }

        /// <summary>
        /// The username chosen by the user.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// The user email.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// The user phone number.
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// The user password.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Indicates whether the user has accepted or not the first privacy condition.
        /// </summary>
        public bool? FirstPrivacy { get; set; }

        /// <summary>
        /// Indicates whether the user has accepted or not the second privacy condition.
        /// </summary>
        public bool? SecondPrivacy { get; set; }

        /// <summary>
        /// The privacy policy URL.
        /// </summary>
        public string PrivacyUrl { get; set; }

        /// <summary>
        /// The ticket obtained after SIM validation.
        /// </summary>
        public string Ticket
        {
            get
            {
                return ticket;
            }
        }

        /// <summary>
        /// The counter of sent SMS.
        /// </summary>
        public int SmsCounter
        {
            get
            {
                return smsCounter;
            }
        }

        /// <summary>
        /// The codice otp.
        /// </summary>
        public string ValidationCode { get; set; }

        /// <summary>
        /// Indicates whether the SIM has been correctly confirmed.
        /// </summary>
        public bool IsSimConfirmed { get; internal set; }

        /// <summary>
        /// The password strength.
        /// </summary>
        public PasswordStrength PasswordStrength
        {
            get
            {
                // The mapping is 0 to VeryWeak, 1 to Weak, 2 to Normal and 3 to Strong. Any other
                // value, including negatives and 4 or more, maps to VeryStrong. Before
                // SetPasswordStrength is called the field is 0, so the result is VeryWeak.
                switch (passwordStrength)
                {
                    case 0:
                        return PasswordStrength.VeryWeak;

                    case 1:
                        return PasswordStrength.Weak;

                    case 2:
                        return PasswordStrength.Normal;

                    case 3:
                        return PasswordStrength.Strong;

                    default:
                        return PasswordStrength.VeryStrong;
                }
            }
        }

        /// <summary>
        /// The timestamp that indicates when the registration request has started.
        /// </summary>
        public DateTime StartTimestamp
        {
            get
            {
                return startTimestamp;
            }
        }

        #region Internal methods

        /// <summary>
        /// Sets the ticket.
        /// </summary>
        /// <param name="newTicket"></param>
        internal void SetTicket(string newTicket)
        {
            ticket = newTicket;
        }

        /// <summary>
        /// Sets the password strength.
        /// </summary>
        /// <param name="pswdStrength"></param>
        internal void SetPasswordStrength(int pswdStrength)
        {
            // The raw value is stored without a range check. Only the PasswordStrength getter
            // interprets it.
            passwordStrength = pswdStrength;
        }

        /// <summary>
        /// Increments the counter of sent SMS.
        /// </summary>
        internal void IncrementSmsCounter()
        {
            // There is no upper bound. The count only grows for the life of this instance.
            smsCounter++;
        }

        #endregion
    }
}
