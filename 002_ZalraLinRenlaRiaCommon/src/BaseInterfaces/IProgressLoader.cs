/*
 * Loader toggle; the white background stays off unless the caller passes true.
 */
namespace ZalraLin.RenlaRia.Common.BaseInterfaces
{
    public interface IProgressLoader
    {
        void ShowProgressLoader(bool isVisible, bool isBackgroundWhite = false);
    }
}
