/*
 * Holds the state of one user registration flow: its status, the entered fields, the privacy
 * choices and the validation code. The start time is fixed when the object is created. The value
 * behind Ticket, the password strength score and the SMS counter can only be changed through
 * internal setters, so callers outside the assembly see them as read-only.
 */
using System;
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class UserRegistration : BaseModel
    {
        /// <summary>
        /// Set once, in UTC, when the object is created; no member changes it later.
        /// </summary>
        DateTime startTimestamp = DateTime.UtcNow;

        private string ticket;
        private int passwordStrength;
        private int smsCounter;

        public UserRegistrationStatusEnum Status { get; set; }

        public string Username { get; set; }

        public string Email { get; set; }

        public string PhoneNumber { get; set; }

        public string Password { get; set; }

        public bool? FirstPrivacy { get; set; }

        public bool? SecondPrivacy { get; set; }

        public string PrivacyUrl { get; set; }

        public string Ticket
        {
            get
            {
                return ticket;
            }
        }

        public int SmsCounter
        {
            get
            {
                return smsCounter;
            }
        }

        public string ValidationCode { get; set; }

        public bool IsSimConfirmed { get; internal set; }

        public PasswordStrengthEnum PasswordStrength
        {
            get
            {
                // Example: a score of 2 maps to Normal, while 4, 10 or any negative value fall to
                // the default and read as VeryStrong.
                switch (passwordStrength)
                {
                    case 0:
                        return PasswordStrengthEnum.VeryWeak;
                    case 1:
                        return PasswordStrengthEnum.Weak;
                    case 2:
                        return PasswordStrengthEnum.Normal;
                    case 3:
                        return PasswordStrengthEnum.Strong;
                    default:
                        return PasswordStrengthEnum.VeryStrong;
                }
            }
        }

        public DateTime StartTimestamp
        {
            get
            {
                return startTimestamp;
            }
        }

        internal void SetTicket(string newTicket)
        {
            ticket = newTicket;
        }

        internal void SetPasswordStrength(int pswdStrength)
        {
            passwordStrength = pswdStrength;
        }

        internal void IncrementSmsCounter()
        {
            // Adds one on each call; nothing here resets it or caps it.
            smsCounter ++;
        }

    }
}
