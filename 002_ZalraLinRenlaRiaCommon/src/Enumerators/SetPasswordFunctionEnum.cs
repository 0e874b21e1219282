/*
 * Two password-setting uses: Registration (0) and RetrieveCredentials (1).
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum SetPasswordFunctionEnum
    {
        Registration,
        RetrieveCredentials,
    }
}
