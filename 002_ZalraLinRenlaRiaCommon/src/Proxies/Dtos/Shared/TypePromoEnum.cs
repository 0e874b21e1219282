/*
 * Lists promotion kinds with explicit integer values from zero to two.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared
{
    public enum TypePromoEnum
    {
        /// <summary>
        /// As zero, STANDARD is the default for an uninitialised field of this type.
        /// </summary>
        STANDARD = 0,

        ADD_ON_VIVIBICI = 1,

        ADD_ON_GIGASPESA = 2
    }
}
