namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum WelcomeCountryTypeEnum
    {
        Usa,
        Swiss,
        Default
    }
}
