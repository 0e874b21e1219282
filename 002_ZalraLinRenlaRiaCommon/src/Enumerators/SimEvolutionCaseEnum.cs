/*
 * Four cases, CASE1 through CASE4, valued 0 to 3.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum SimEvolutionCaseEnum
    {
        CASE1,
        CASE2,
        CASE3,
        CASE4,
    }
}
