/*
 * Alert kinds: Login (0) and OtherOperations (1).
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum AlertTypeEnum
    {
        Login,
        OtherOperations
    }
}
