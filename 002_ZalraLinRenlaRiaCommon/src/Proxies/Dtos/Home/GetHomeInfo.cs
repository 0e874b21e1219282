/*
 * Maps the home screen reply for a phone number: two swipe pages, an external and an internal
 * banner, and an update date kept as text. The first page holds items with counters and footer
 * labels. The second holds promotions split into sections of left and right label rows. Both
 * banner kinds share image info through the abstract Banner and differ only in their link.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Home
{
    public static class GetHomeInfo
    {
        public class Request : BaseRequest
        {
            public static Request Create(string phoneNumber)
            {
                return new Request
                {
                    PhoneNumber = phoneNumber,
                };
            }
        }

        public class Response : EmptyResponse
        {
            [JsonProperty("swipeUno")]
            public FirstPage FirstPage { get; set; }

            [JsonProperty("swipeDue")]
            public SecondPage SecondPage { get; set; }

            [JsonProperty("banner")]
            public BannerInfo Banner { get; set; }

            /// <summary>
            /// Kept as the raw string from dataAggiornamento; no date parsing happens here.
            /// </summary>
            [JsonProperty("dataAggiornamento")]
            public string DataAggiornamento { get; set; }

            [JsonProperty("bannerInternalLink")]
            public BannerInternalLink InternalBanner { get; set; }

            /// <summary>
            /// Comes from showBannerInternalLink and is false when the key is missing, whatever
            /// bannerInternalLink holds, since no code here links the two.
            /// </summary>
            [JsonProperty("showBannerInternalLink")]
            public bool isInternalBannerAvailable { get; set; }
        }

        /// <summary>
        /// Abstract, so only BannerInternalLink or BannerInfo are created; the declared type of
        /// each Response property, not the JSON content, decides which subclass is used.
        /// </summary>
        public abstract class Banner
        {
            /// <summary>
            /// Object contains the info of the image asset of banner
            /// </summary>
            [JsonProperty("imageInfo")]
            public ImageInfo ImageInfo { get; set; }
        }

        public class BannerInternalLink : Banner
        {
            /// <summary>
            /// Internal Path of banner on click
            /// </summary>
            [JsonProperty("internalLink")]
            public string InternalLink { get; set; }
        }

        public class BannerInfo : Banner
        {
            /// <summary>
            /// URL of banner on click
            /// </summary>
            [JsonProperty("externalLink")]
            public string ExtLink { get; set; }
        }

        public class FirstPage
        {
            [JsonProperty("list")]
            public FirstPageItem[] List { get; set; }

            /// <summary>
            /// Each welcome item has its own bool in the reply. The item and its Defined flag are
            /// read separately, so a flag can be false while the item is present.
            /// </summary>
            [JsonProperty("welcomeUsa")]
            public FirstPageItem WelcomeUsa { get; set; }

            [JsonProperty("welcomeUsaDefined")]
            public bool WelcomeUsaDefined { get; set; }

            [JsonProperty("WelcomeSwiss")]
            public FirstPageItem WelcomeSwiss { get; set; }

            [JsonProperty("welcomeSwissDefined")]
            public bool WelcomeSwissDefined { get; set; }

        }

        public class FirstPageItem
        {
            [JsonProperty("title")]
            public string Title { get; set; }

            [JsonProperty("subtitle")]
            public string Subtitle { get; set; }

            /// <summary>
            /// Flags in this item default to false when absent; RenewablePromos and Counters stay
            /// null when their keys are missing.
            /// </summary>
            [JsonProperty("hasRenewsNow")]
            public bool HasRenewsNow { get; set; }

            [JsonProperty("renewablePromos")]
            public ActivePromotionDto[] RenewablePromos { get; set; }

            [JsonProperty("hasOtherPromotions")]
            public bool HasOtherPromotions { get; set; }

            [JsonProperty("showButtonRegalaGiga")]
            public bool IsShowButtonRegalaGiga { get; set; }

            [JsonProperty("labelButtonRegalaGiga")]
            public string LabelButtonRegalaGiga { get; set; }

            [JsonProperty("counters")]
            public IEnumerable<DashboardCounter> Counters { get; set; }

            [JsonProperty("footerStatusObject")]
            public FooterStatusLabel[] FooterStatusLabelList { get; set; }
        }

        /// <summary>
        /// A counter entry carries a nocounter label, a counter object and IsCounterDisabled
        /// together. Nothing here makes them exclusive, so the reply decides which are filled.
        /// </summary>
        public class DashboardCounter
        {
            [JsonProperty("addOnAttivi")]
            public bool HasActiveAddOns { get; set; }

            [JsonProperty("addOnAttivabili")]
            public bool HasAvailableAddOns { get; set; }

            [JsonProperty("addOnAttivabiliPromo")]
            public ActivePromotionDto[] AvailableAddOnsPromo { get; set; }

            [JsonProperty("counterDisabilitato")]
            public bool IsCounterDisabled { get; set; }

            [JsonProperty("nocounter")]
            public FirstPageNoCounter NoCounter { get; set; }

            [JsonProperty("counter")]
            public FirstPageCounter Counter { get; set; }

            [JsonProperty("channelType")]
            public string ChannelType { get; set; }
        }

        /// <summary>
        /// LeftLabel is a LabelStruct while RightLabel is plain text, unlike the string pair on the
        /// second-page sections and rows.
        /// </summary>
        public class FirstPageCounter
        {
            [JsonProperty("labelSx")]
            public LabelStruct LeftLabel { get; set; }

            [JsonProperty("labelDx")]
            public string RightLabel { get; set; }

            /// <summary>
            /// An int, so it is 0 when value is absent.
            /// </summary>
            [JsonProperty("value")]
            public int Value { get; set; }
        }

        public class FirstPageNoCounter
        {
            [JsonProperty("label")]
            public string Label { get; set; }
        }

        public class SecondPage
        {
            [JsonProperty("listPromo")]
            public IEnumerable<SecondPagePromo> Promotions { get; set; }
        }

        /// <summary>
        /// Overrides Id, Cost and Title from PromotionDto to bind them to idPromo, costoRinnovo and
        /// titolo; the overrides require those members to be virtual or abstract there.
        /// </summary>
        public class SecondPagePromo : PromotionDto
        {

            [JsonProperty("idPromo")]
            public override string Id { get; set; }

            [JsonProperty("listaSezioni")]
            public IEnumerable<SecondPageSection> Sections { get; set; }

            [JsonProperty("costoRinnovo")]
            public override AmountInfoDto Cost { get; set; }

            [JsonProperty("titolo")]
            public override string Title { get; set; }

            /// <summary>
            /// Activation, renewal and expiration dates arrive as strings and are not parsed here.
            /// </summary>
            [JsonProperty("activationDate")]
            public string ActivationDate { get; set; }

            [JsonProperty("renewDate")]
            public string RenewDate { get; set; }

            [JsonProperty("expirationDate")]
            public string ExpirationDate { get; set; }

            /// <summary>
            /// Here footerStatusLabel is a string array, while FirstPageItem reads
            /// footerStatusObject into FooterStatusLabel objects.
            /// </summary>
            [JsonProperty("footerStatusLabel")]
            public string[] FooterStatusLabel { get; set; }

        }

        public class SecondPageSection
        {
            [JsonProperty("labelSx")]
            public string LeftLabel { get; set; }

            [JsonProperty("labelDx")]
            public string RightLabel { get; set; }

            /// <summary>
            /// Each row holds the same labelSx and labelDx pair as the section itself, through
            /// BaseRow.
            /// </summary>
            [JsonProperty("rows")]
            public IEnumerable<BaseRow> Rows { get; set; }
        }

        public class BaseRow
        {
            [JsonProperty("labelSx")]
            public string LeftLabel { get; set; }

            [JsonProperty("labelDx")]
            public string RightLabel { get; set; }
        }
    }
}
