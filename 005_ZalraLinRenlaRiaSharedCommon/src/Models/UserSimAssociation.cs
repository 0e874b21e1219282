using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using System;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    /// <summary>
    /// This is in-memory state for associating a sim, with no table mapping. The SMS counter
    /// changes only through IncrementSmsCounter.
    /// </summary>
    public class UserSimAssociation
    {
        /// <summary>
        /// This is captured in UTC at construction.
        /// </summary>
        DateTime startTimestamp = DateTime.UtcNow;
        int smsCounter;
        DateTime? lastSentMsg;

        /// <summary>
        /// The registration status.
        /// </summary>
        public UserSimAssociationStatus Status { get; set; }

        /// <summary>
        /// The phone number.
        /// </summary>
        public string PhoneNumber { get; set; }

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
        /// Increments the counter of sent SMS.
        /// </summary>
        internal void IncrementSmsCounter()
        {
            // The time of the last send is recorded in UTC together with the counter. The two
            // always change in the same call.
            lastSentMsg = DateTime.UtcNow;
            smsCounter++;
        }

        #endregion
    }
}
