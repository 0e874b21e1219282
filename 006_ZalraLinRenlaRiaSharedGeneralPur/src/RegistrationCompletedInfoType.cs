/*
 * Tells apart standard and social variants of registration-completed information.
 */
namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils
{
	public enum RegistrationCompletedInfoType
	{
		StandardInfo,
		SocialInfo
	}
}
