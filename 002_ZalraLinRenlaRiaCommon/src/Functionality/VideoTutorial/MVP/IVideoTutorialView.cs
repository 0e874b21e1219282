/*
 * Video tutorial view contract: it receives carousel items and can navigate to the splash section.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Models;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.Functionality.VideoTutorial.MVP
{
    public interface IVideoTutorialView : IProgressLoader
    {
        void UpdateData(List<AppCarouselItem> carouselItems);
        void NavigateToSplashSection();
    }
}
