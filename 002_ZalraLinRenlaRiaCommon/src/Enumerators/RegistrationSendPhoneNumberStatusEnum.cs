/*
 * Two outcomes: SERVICE_AVAILABLE (0) and SERVICE_EXCEPTION (1).
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum RegistrationSendPhoneNumberStatusEnum
    {
        SERVICE_AVAILABLE,
        SERVICE_EXCEPTION,
    }
}
