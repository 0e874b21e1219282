/*
 * Two carousel list kinds: LIST_CAROUSEL_FULL (0) and LIST_CAROUSEL_EXCEPTION (1).
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum CarouselListEnum
    {
        LIST_CAROUSEL_FULL,
        LIST_CAROUSEL_EXCEPTION
    }
}
