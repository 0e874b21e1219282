namespace ZalraLin.RenlaRia.Shared.Common.Constants
{
	/// <summary>
	/// Constant integers which are valid throughout the entire application code base.
	/// </summary>
	public class Ints
	{
		/// <summary>
		/// Start interval choices for traffic costs; the suffixed names carry their own value.
		/// </summary>
		public const int DEFAULT_VALUE_TRAFFIC_COSTS_START_INTERVAL = 3;
		public const int DEFAULT_VALUE_TRAFFIC_COSTS_START_INTERVAL_7 = 7;
		public const int DEFAULT_VALUE_TRAFFIC_COSTS_START_INTERVAL_30 = 30;
	}
}
