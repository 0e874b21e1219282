/*
 * Holds the state of associating one SIM with the user: status, phone number, validation code and
 * confirmation flag. The start time is fixed in UTC when the object is created, and the SMS
 * counter only grows through the internal IncrementSmsCounter.
 */
using System;
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class UserSimAssociation : BaseModel
    {
        DateTime startTimestamp = DateTime.UtcNow;
        int smsCounter;

        public UserSimAssociationStatusEnum Status { get; set; }

        public string PhoneNumber { get; set; }

        public int SmsCounter
        {
            get
            {
                return smsCounter;
            }
        }

        public string ValidationCode { get; set; }

        public bool IsSimConfirmed { get; internal set; }

        public DateTime StartTimestamp
        {
            get
            {
                return startTimestamp;
            }
        }

        internal void IncrementSmsCounter()
        {
            smsCounter++;
        }
    }
}
