/*
 * Maps a registration type to the social login type of the same name. Facebook, Google, Twitter
 * and Apple carry across one to one.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public static class RegistrationTypeEnumExtensions
    {
        public static SocialTypeEnum GetTypeSocial(this RegistrationTypeEnum registrationType)
        {
            switch (registrationType)
            {
                case RegistrationTypeEnum.Facebook:
                    return SocialTypeEnum.Facebook;
                case RegistrationTypeEnum.Google:
                    return SocialTypeEnum.Google;
                case RegistrationTypeEnum.Twitter:
                    return SocialTypeEnum.Twitter;
                case RegistrationTypeEnum.Apple:
                    return SocialTypeEnum.Apple;
                // Every other registration type, including an integer cast that names no member,
                // yields SocialTypeEnum.Undefined.
                default:
                    return SocialTypeEnum.Undefined;
            }
        }

    }
}
