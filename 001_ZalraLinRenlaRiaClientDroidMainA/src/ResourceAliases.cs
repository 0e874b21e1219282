namespace ZalraLin.RenlaRia.Client.Droid
{
    // Layouts whose names have capitals: aapt takes only lower-case file names, while Xamarin keeps the case in Resource.
    public partial class Resource
    {
        public static partial class Layout
        {
            public const int SocialLoginSettingsAccountActivity = socialloginsettingsaccountactivity;
            public const int LinkAccountSocialLoginNoRegistrationActivity = linkaccountsocialloginnoregistrationactivity;
            public const int NotifySocialAlreadyRegisteredActivity = notifysocialalreadyregisteredactivity;
            public const int SimListRow = simlistrow;
            public const int NewSIMAssociation = newsimassociation;
        }
    }
}
