using Android.Content;
using ZalraLin.RenlaRia.Common.Handlers;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers
{
    // Asks the user for a review of the app on the store.
    public class InAppReviewHandler : IInAppReviewHandler
    {
        private readonly Context context;

        public InAppReviewHandler(Context context)
        {
            this.context = context;
        }

        public void RequestShowInAppReview() => Utility.OpenStore(context);

        public void RequestShowInAppReviewCustom() => Utility.OpenStore(context);
    }
}
