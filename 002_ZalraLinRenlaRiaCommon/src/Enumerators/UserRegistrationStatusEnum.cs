/*
 * Registration steps valued 1 to 5 in order; zero matches no step.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum UserRegistrationStatusEnum
    {
        InsertYourData = 1,
        PrivacyPolicy,
        SimVerification,
        SetPassword,
        Completed
    }
}
