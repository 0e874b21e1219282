namespace ZalraLin.RenlaRia.Client.Droid.MainApp
{
    // The Twitter account that verify_credentials answers for the signed-in user.
    public class TwitterUser
    {
        public string id_str { get; set; }
        public string name { get; set; }
        public string screen_name { get; set; }
        public string email { get; set; }
    }
}
