/*
 * Completion info kinds; None is last with value 2, not zero.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum RegistrationCompletedInfoTypeEnum
    {
        StandardInfo,
        SocialInfo,
        None
    }
}
