/*
 * Requests an in-app review prompt, either the standard one or a custom one.
 */
namespace ZalraLin.RenlaRia.Common.Handlers
{
    public interface IInAppReviewHandler
    {
        void RequestShowInAppReview();

        void RequestShowInAppReviewCustom();
    }
}
