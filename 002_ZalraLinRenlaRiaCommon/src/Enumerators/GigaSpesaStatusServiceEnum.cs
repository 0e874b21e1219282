/*
 * GigaSpesa service outcomes; SERVICE_AVAILABLE is zero and the default.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum GigaSpesaStatusServiceEnum
    {
        SERVICE_AVAILABLE,
        SERVICE_ACTIVE,
        SERVICE_ACTIVE_ERROR,
        SERVICE_EXCEPTION
    }
}
