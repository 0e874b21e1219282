/*
 * Service status values: START, OK and KO.
 */
namespace ZalraLin.RenlaRia.Common.Managers
{
    public enum StatusServiceDictionary
    {
        START,
        OK,
        KO
    }
}
