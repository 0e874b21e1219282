/*
 * Loads the tutorial carousel items when the view is ready and hands them to the view. When the
 * load fails or returns nothing, it stores a preference to skip the tutorial and sends the user to
 * the splash section instead.
 */
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.VideoTutorial.MVP;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BusinessLogic;

namespace ZalraLin.RenlaRia.Common.Functionality.VideoTutorial{
    public class VideoTutorialPresenter : BasePresenter<IVideoTutorialView>, IVideoTutorialPresenter{
        private const string TAG = "VideoTutorialPresenter";

        public VideoTutorialPresenter(IVideoTutorialView view) : base(view){
        }

        public override void OnFinish(){
        }

        public override async Task OnReady()
        {
            cnl.ShowProgressLoader(true);
            try
            {
                var items = await AppCarouselItemLogic.Instance.GetCarouselItems();
                // A null or empty list is turned into an exception so that it takes the same
                // skip-and-navigate path as a failed call.
                if(items == null || items.Count <= 0){
                    throw new System.Exception();
                }
                cnl.UpdateData(items);

            }
            catch (System.Exception)
            {
                preferencesHandler.Set("skip_app_tutorial", true);
                cnl.NavigateToSplashSection();
            }
            finally
            {
                cnl.ShowProgressLoader(false);
            }

        }
    }
}
