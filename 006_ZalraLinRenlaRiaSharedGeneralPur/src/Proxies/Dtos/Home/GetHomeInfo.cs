/*
 * Models the home-screen call: Request carries a phone number, and Response holds two swipe pages,
 * a banner and an update date, all bound from the service JSON by Newtonsoft.Json. JsonProperty
 * names map the wire keys onto differently named C# properties, so renaming a C# property leaves
 * binding intact but changing a PropertyName breaks it. The first page nests items, counters and
 * renewable promotions; the second lists promotions, each with sections of left and right label
 * rows.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Home
{
	public static class GetHomeInfo
	{
		public class Request : BaseRequest
		{
			/// <summary>
			/// Sets only PhoneNumber; any other BaseRequest members keep their defaults.
			/// </summary>
			public static Request Create(string phoneNumber)
			{
				return new Request()
				{
					PhoneNumber = phoneNumber
				};
			}
		}

		public class Response : EmptyResponse
		{
			[JsonProperty(PropertyName = "swipeUno")]
			public FirstPage FirstPage { get; set; }

			[JsonProperty(PropertyName = "swipeDue")]
			public SecondPage SecondPage { get; set; }

			[JsonProperty(PropertyName = "banner")]
			public BannerInfo Banner { get; set; }

			/// <summary>
			/// Kept as the raw string from the JSON; no date parsing happens here.
			/// </summary>
			[JsonProperty(PropertyName = "dataAggiornamento")]
			public string DataAggiornamento { get; set; }
		}

		public class BannerInfo
		{
			[JsonProperty(PropertyName = "imageInfo")]
			public ImageInfo ImageInfo { get; set; }

			[JsonProperty(PropertyName = "externalLink")]
			public string ExtLink { get; set; }
		}

		public class FirstPage
		{
			[JsonProperty(PropertyName = "list")]
			public FirstPageItem[] List { get; set; }

			[JsonProperty(PropertyName = "welcomeUsa")]
			public FirstPageItem WelcomeUsa { get; set; }

			/// <summary>
			/// A missing key deserializes to false, as do the other bool flags in these DTOs.
			/// </summary>
			[JsonProperty(PropertyName = "welcomeUsaDefined")]
			public bool WelcomeUsaDefined { get; set; }
		}

		public class FirstPageItem
		{
			[JsonProperty(PropertyName = "title")]
			public string Title { get; set; }

			[JsonProperty(PropertyName = "subtitle")]
			public string Subtitle { get; set; }

			[JsonProperty(PropertyName = "hasRenewsNow")]
			public bool HasRenewsNow { get; set; }

			[JsonProperty(PropertyName = "renewablePromos")]
			public ActivePromotionDto[] RenewablePromos { get; set; }

			[JsonProperty(PropertyName = "hasOtherPromotions")]
			public bool HasOtherPromotions { get; set; }

			[JsonProperty(PropertyName = "counters")]
			public IEnumerable<DashboardCounter> Counters { get; set; }

			/// <summary>
			/// Holds zero or more labels; a JSON null leaves the array null rather than empty.
			/// </summary>
			[JsonProperty(PropertyName = "footerStatusLabel")]
			public string[] FooterStatusLabel { get; set; }
		}

		public class DashboardCounter
		{
			[JsonProperty(PropertyName = "addOnAttivi")]
			public bool HasActiveAddOns { get; set; }

			[JsonProperty(PropertyName = "addOnAttivabili")]
			public bool HasAvailableAddOns { get; set; }

			[JsonProperty(PropertyName = "addOnAttivabiliPromo")]
			public ActivePromotionDto[] AvailableAddOnsPromo { get; set; }

			[JsonProperty(PropertyName = "counterDisabilitato")]
			public bool IsCounterDisabled { get; set; }

			/// <summary>
			/// NoCounter and Counter are separate objects; either may be absent from the JSON and
			/// then stays null.
			/// </summary>
			[JsonProperty(PropertyName = "nocounter")]
			public FirstPageNoCounter NoCounter { get; set; }

			[JsonProperty(PropertyName = "counter")]
			public FirstPageCounter Counter { get; set; }

			[JsonProperty(PropertyName = "channelType")]
			public string ChannelType { get; set; }
		}

		public class FirstPageCounter
		{
			/// <summary>
			/// The left label binds to a LabelStruct object while the right label is a plain
			/// string, so the two sides expect different JSON shapes.
			/// </summary>
			[JsonProperty(PropertyName = "labelSx")]
			public LabelStruct LeftLabel { get; set; }

			[JsonProperty(PropertyName = "labelDx")]
			public string RightLabel { get; set; }

			/// <summary>
			/// A non-nullable int, so a missing key yields 0 rather than signalling absence.
			/// </summary>
			[JsonProperty(PropertyName = "value")]
			public int Value { get; set; }
		}

		public class FirstPageNoCounter
		{
			[JsonProperty(PropertyName = "label")]
			public string Label { get; set; }
		}

		public class SecondPage
		{
			[JsonProperty(PropertyName = "listPromo")]
			public IEnumerable<SecondPagePromo> Promotions { get; set; }
		}

		/// <summary>
		/// Overrides Id, Cost and Title of PromotionDto with auto-properties bound to the keys
		/// idPromo, costoRinnovo and titolo, adding dates, sections and footer labels of its own.
		/// </summary>
		public class SecondPagePromo : PromotionDto
		{
			[JsonProperty(PropertyName = "idPromo")]
			public override string Id { get; set; }

			[JsonProperty(PropertyName = "listaSezioni")]
			public IEnumerable<SecondPageSection> Sections { get; set; }

			[JsonProperty(PropertyName = "costoRinnovo")]
			public override AmountInfoDto Cost { get; set; }

			[JsonProperty(PropertyName = "titolo")]
			public override string Title { get; set; }

			/// <summary>
			/// The three dates stay raw strings; any formatting or parsing is left to callers.
			/// </summary>
			[JsonProperty(PropertyName = "activationDate")]
			public string ActivationDate { get; set; }

			[JsonProperty(PropertyName = "renewDate")]
			public string RenewDate { get; set; }

			[JsonProperty(PropertyName = "expirationDate")]
			public string ExpirationDate { get; set; }

			[JsonProperty(PropertyName = "footerStatusLabel")]
			public string[] FooterStatusLabel { get; set; }
		}

		public class SecondPageSection
		{
			[JsonProperty(PropertyName = "labelSx")]
			public string LeftLabel { get; set; }

			[JsonProperty(PropertyName = "labelDx")]
			public string RightLabel { get; set; }

			[JsonProperty(PropertyName = "rows")]
			public IEnumerable<BaseRow> Rows { get; set; }
		}

		/// <summary>
		/// Shares the labelSx and labelDx keys with SecondPageSection but binds no rows.
		/// </summary>
		public class BaseRow
		{
			[JsonProperty(PropertyName = "labelSx")]
			public string LeftLabel { get; set; }

			[JsonProperty(PropertyName = "labelDx")]
			public string RightLabel { get; set; }
		}
	}
}
