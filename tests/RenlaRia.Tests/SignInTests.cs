using Xunit;

namespace RenlaRia.Tests
{
    /// <summary>J1: sign in, sign out and autologin, through the app in the host.</summary>
    [Collection("App")]
    public class SignInTests
    {
        [Fact]
        public void Sign_In_Reaches_The_Dashboard_Logout_Returns_To_Login_And_Remember_Me_Autologs_In()
        {
            var app = new App().SignedIn(rememberMe: true);

            app.Screen = app.Host.Start();
            if (app.Screen.Contains("btTutorialSkip")) app.Run("tap btTutorialSkip");
            Assert.Contains("== MainActivity", app.Screen);

            Assert.Contains("== LoginActivity", app.Run("tap btLogout"));
        }

        [Fact]
        public void Fingerprint_Switch_Turned_On_With_The_Enrolled_Finger_Signs_In_At_The_Next_Start()
        {
            var app = new App().SignedIn(rememberMe: true);
            Assert.Contains("ivEnableFingeprintMenu Switch \"\" [x]", app.Run("tap menuSettings", "tap ivEnableFingeprintMenu", "finger"));

            app.Screen = app.Host.Start();
            Assert.Contains("Accedi con l'impronta digitale", app.Run("tap btTutorialSkip"));
            Assert.Contains("== MainActivity", app.Run("finger"));
        }

        [Fact]
        public void Fingerprint_Offered_After_Remember_Me_Turns_On_And_An_Unknown_Finger_At_The_Next_Start_Leads_To_Login()
        {
            var app = new App().ToLogin();
            app.Run("type etUsername " + Backend.Username, "type etPassword " + Backend.Password, "tap cbRememberMe", "tap btLogin");
            Assert.Contains("Impronta digitale attivata", app.Run("finger"));
            Assert.Contains("== MainActivity", app.Run("tap button2"));

            app.Screen = app.Host.Start();
            Assert.Contains("Accedi con l'impronta digitale", app.Run("tap btTutorialSkip"));
            Assert.Contains("== LoginActivity", app.Run("finger other"));
        }

        [Fact]
        public void Signing_In_Again_After_Signing_Out_Lands_On_The_Dashboard_With_The_Line_Credit()
        {
            var app = new App().SignedIn();
            var first = app.Screen + app.Run("tap btLogout");
            Assert.Contains("== LoginActivity", app.Screen);

            var again = app.Run("type etUsername " + Backend.Username) + app.Run("type etPassword " + Backend.Password) + app.Run("tap btLogin");
            while (app.Screen.Contains("btTourGuideOk")) again += app.Run("tap btTourGuideOk");
            Assert.Contains("== MainActivity", app.Screen);
            Assert.Matches("tvCredit TextView \"\\d+,\\d\\d €\"", again);
            Assert.DoesNotContain("crash:", first + again);
        }

        [Fact]
        public void Sign_In_Checks_Empty_Fields_And_Shows_The_Backend_Error_For_A_Wrong_Password()
        {
            var app = new App().ToLogin();
            Assert.Contains("Inserisci lo username", app.Run("tap btLogin"));
            Assert.Contains("Inserisci la password", app.Run("type etUsername " + Backend.Username, "tap btLogin"));

            var screen = app.Run("type etPassword wrong", "tap btLogin");
            Assert.Contains("Username o password non corretti", screen);
            Assert.Contains("== LoginActivity", screen);
        }
    }
}
