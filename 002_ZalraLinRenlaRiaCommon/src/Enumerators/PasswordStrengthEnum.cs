/*
 * Strength grades valued VeryWeak (0) to VeryStrong (4), so comparisons follow declaration order.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum PasswordStrengthEnum
    {
        VeryWeak,
        Weak,
        Normal,
        Strong,
        VeryStrong
    }
}
