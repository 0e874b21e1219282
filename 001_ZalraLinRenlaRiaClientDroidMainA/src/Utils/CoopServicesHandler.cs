namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils
{
    // The load balancer's cookie sent with image downloads from the operator's servers (none on this machine).
    public static class CoopServicesHandler
    {
        public static string F5CookieValue { get; set; } = string.Empty;
    }
}
