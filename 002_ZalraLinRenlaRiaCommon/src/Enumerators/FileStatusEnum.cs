/*
 * File states Updated, SyncFromRemote and SyncToRemote, valued 0 to 2.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum  FileStatusEnum
    {
        Updated,
        SyncFromRemote,
        SyncToRemote
    }
}
