/*
 * Restarts the app at the login or splash screen; both go through Start, which launches the given
 * activity type from the stored context.
 */
using Android.Content;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Login;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Splash;
using ZalraLin.RenlaRia.Common.Handlers;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers
{
    public class NavigationHandler : INavigationHandler
    {
        private readonly Context context;

        public NavigationHandler(Context context)
        {
            this.context = context;
        }

        public void GoToLogin() => Start(typeof(LoginActivity));

        public void GoToSplash() => Start(typeof(SplashActivity));

        private void Start(System.Type activity)
        {
            var intent = new Intent(context, activity);
            // ClearTask only works together with NewTask; together they remove the task's existing
            // activities, so back cannot return to them.
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            context.StartActivity(intent);
        }
    }
}
