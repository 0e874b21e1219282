/*
 * Maps one app-carousel entry from the help service's response DTO into a plain model. The
 * VIDEO_REFERENCE constants are fixed strings that VideoReference can be compared against.
 */
using ZalraLin.RenlaRia.Common.Models;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Help.GetAppCarousel;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class AppCarouselItem
    {
        public const string VIDEO_REFERENCE_YOUR_LINE = "your_line";
        public const string VIDEO_REFERENCE_ACTIVE_PROMOTIONS = "active_promotions";
        public const string VIDEO_REFERENCE_TRAFFIC_COSTS = "traffic_costs_detail";
        public const string VIDEO_REFERENCE_RECHARGE = "recharge";

        /// <summary>
        /// Create never sets Id, so items built from a DTO keep 0 here.
        /// </summary>
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string VideoReference { get; set; }
        /// <summary>
        /// Copied straight from the DTO; Create does no sorting.
        /// </summary>
        public int Order { get; set; }

        public static AppCarouselItem Create(ResponseListElement dto)
        {
            return new AppCarouselItem
            {
                Description = dto.Description,
                Title = dto.Title,
                VideoReference = dto.VideoReference,
                Order = dto.Order
            };
        }
    }
}
