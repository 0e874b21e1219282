/*
 * Outcomes SEVICE_EXCEPTION (0), SERVICE_OK (1), SERVICE_EMPTY (2); the exception member is the
 * default.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum StatusRegistrationDoRegistrationEnum
    {
        SEVICE_EXCEPTION,
        SERVICE_OK,
        SERVICE_EMPTY
    }
}
