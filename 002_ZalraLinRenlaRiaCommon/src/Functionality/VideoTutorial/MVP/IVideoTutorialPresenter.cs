/*
 * Presenter contract for the video tutorial; it adds nothing to IBasePresenter.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.VideoTutorial.MVP
{
    public interface IVideoTutorialPresenter : IBasePresenter
    {
    }
}
