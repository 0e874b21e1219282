/*
 * Standard is 0, so each social member is one above its SocialTypeEnum value; casting between them
 * shifts members.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum RegistrationTypeEnum
    {
        Standard = 0,
        Facebook,
        Google,
        Twitter,
        Apple
    }
}
