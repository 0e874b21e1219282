namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
	/// <summary>
	/// Promotion details description type.
	/// </summary>
	public enum PromotionDetailsDescriptionType
	{
		/// <summary>
		/// The note.
		/// </summary>
		Note,

		/// <summary>
		/// The other details.
		/// </summary>
		OtherDetails
	}
}
