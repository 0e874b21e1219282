/*
 * Supported file kinds: Image (0) and Pdf (1).
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum FileTypeEnum
    {
        Image,
        Pdf,
    }
}
