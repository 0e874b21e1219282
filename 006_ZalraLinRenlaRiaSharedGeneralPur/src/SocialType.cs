/*
 * Lists Facebook, Google and Twitter as social types, with Undefined last.
 */
namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils
{
	public enum SocialType
	{
		Facebook,
		Google,
		Twitter,
		Undefined
	}
}
