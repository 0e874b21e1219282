/*
 * Migration states valued 0 (STATO_DA_MIGRARE) to 4 (STATO_ERRORE).
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum MigrationStateEnum
    {
        STATO_DA_MIGRARE,
        STATO_IN_MIGRAZIONE,
        STATO_MIGRATO,
        STATO_SOSPESO,
        STATO_ERRORE
    }
}
