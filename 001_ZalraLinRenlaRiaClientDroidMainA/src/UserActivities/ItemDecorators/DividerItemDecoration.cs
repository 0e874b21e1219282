using Android.Content;
using AndroidX.RecyclerView.Widget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.ItemDecorators
{
    // Draws the given drawable between the items of a list.
    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int drawableId;

        public DividerItemDecoration(Context context, int drawableId)
        {
            this.drawableId = drawableId;
        }
    }
}
