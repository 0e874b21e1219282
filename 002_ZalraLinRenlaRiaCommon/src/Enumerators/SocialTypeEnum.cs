/*
 * Explicit values 0 to 4; Undefined is 4, while the default zero is Facebook.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum SocialTypeEnum
    {
        Facebook = 0,
        Google = 1,
        Twitter = 2,
        Apple = 3,
        Undefined = 4
    }
}
