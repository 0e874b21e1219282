/*
 * Holds the shared enums for registration type, alerts, registration and SIM-association steps,
 * recharge kinds, set-password context, file type and status, password strength and phone-number
 * status.
 */
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;

namespace ZalraLin.RenlaRia.Shared.Common.Models.Enums
{
    public enum RegistrationType
    {
        Standard,
        Facebook,
        Google,
        Twitter
    }

    public enum AlertType
    {
        Login,
        OtherOperations
    }

    public enum AlertChannelType
    {
        None,
        Email,
        Sms
    }

    /// <summary>
    /// Values start at 1, so a default UserRegistrationStatus (0) matches no named step.
    /// </summary>
    public enum UserRegistrationStatus
    {
        
        InsertYourData = 1,
        PrivacyPolicy = 2,
        SimVerification = 3,
        SetPassword = 4,
        Completed = 5 
    }

    public enum UserSimAssociationStatus
    {
        SelectedNumber = 1,
        SimVerification = 2,
        Completed = 3
    }

    public enum RechargeType
    {
        Online = 1,

        Pin = 2,

        Fast = 3,

        Automatic = 4
    }

    public enum SetPasswordFunction
    {
        Registration,

        RetrieveCredentials
    }

    public enum FileType
    {
        Image,

        Pdf

    }

    public enum FileStatus
    {

        Updated,

        SyncFromRemote,

        SyncToRemote
    }

    /// <summary>
    /// Members get the values 0 to 4 in order, weakest to strongest, so reordering them changes the
    /// numbers.
    /// </summary>
    public enum PasswordStrength
    {
        VeryWeak,
        Weak,

        Normal,

        Strong,

        VeryStrong
    }

    /// <summary>
    /// Also starts at 1, so the default value 0 is unnamed.
    /// </summary>
    public enum PhoneNumberStatus
    {
        Registered = 1,

        Unregistered = 2
    }
}
