using SQLite.Net.Attributes;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Help.GetAppCarousel;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table(nameof(AppCarouselItem))]
    public class AppCarouselItem : ISqliteObj
    {
        public const string VIDEO_REFERENCE_YOUR_LINE = "your_line";
        public const string VIDEO_REFERENCE_ACTIVE_PROMOTIONS = "active_promotions";
        public const string VIDEO_REFERENCE_TRAFFIC_COSTS = "traffic_costs_detail";
        public const string VIDEO_REFERENCE_RECHARGE = "recharge";

        [PrimaryKey, AutoIncrement, Column(nameof(Id))]
        public int Id { get; set; }
        [Column(nameof(Title))]
        public string Title { get; set; }
        [Column(nameof(Description))]
        public string Description { get; set; }
        [Column(nameof(VideoReference))]
        public string VideoReference { get; set; }
        [Column(nameof(Order))]
        public int Order { get; set; }

        public static AppCarouselItem Create(ResponseListElement dto)
        {
            return new AppCarouselItem
            {
                Description = dto.Description,
                Title = dto.Title,
                VideoReference = dto.VideoRef,
                Order = dto.Order
            };
        }
    }
}
