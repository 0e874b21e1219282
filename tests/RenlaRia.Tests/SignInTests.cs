/*
 * Drives the app's sign-in flows through App, a scripted session. Its Run takes commands such as
 * tap, type, finger and sms and returns the resulting screen as text, which the tests match
 * together with Backend's seeded state. Host.Start relaunches the app on the same device data,
 * which is how remember-me, autologin and fingerprint sign-in are checked across starts. The "App"
 * collection keeps these tests from running in parallel with the other classes of that collection,
 * since they share one Backend. The recovery test restores its seeded user in a finally block, so
 * later tests find the temporary password again.
 */
using System.Linq;
using Xunit;

namespace RenlaRia.Tests
{
    /// <summary>Sign in, sign out and autologin, through the app in the host.</summary>
    [Collection("App")]
    public class SignInTests
    {
        [Fact]
        public void Sign_In_Reaches_The_Dashboard_Logout_Returns_To_Login_And_Remember_Me_Autologs_In()
        {
            var app = new App().SignedIn(rememberMe: true);
            // The remembered password is kept on the device only encrypted.
            Assert.DoesNotContain(Backend.Password, System.IO.File.ReadAllText(System.IO.Path.Combine(StandIn.Device.DataDir, "shared_prefs", "RenlaRiaSecure.json")));

            // Restarting without signing out must skip the login screen. A tutorial may come first
            // and is skipped only when it is shown.
            app.Screen = app.Host.Start();
            if (app.Screen.Contains("btTutorialSkip")) app.Run("tap btTutorialSkip");
            Assert.Contains("== MainActivity", app.Screen);

            Assert.Contains("== LoginActivity", app.Run("tap btLogout"));
        }

        [Fact]
        public void Fingerprint_Switch_Turned_On_With_The_Enrolled_Finger_Signs_In_At_The_Next_Start()
        {
            var app = new App().SignedIn(rememberMe: true);
            // "finger" presents the enrolled finger. The switch line reads checked ([x]) only
            // after that scan is accepted.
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
            // Signing in with remember-me ticked makes the app offer fingerprint sign-in, and the
            // enrolled finger accepts the offer.
            Assert.Contains("Impronta digitale attivata", app.Run("finger"));
            Assert.Contains("== MainActivity", app.Run("tap button2"));

            app.Screen = app.Host.Start();
            Assert.Contains("Accedi con l'impronta digitale", app.Run("tap btTutorialSkip"));
            // "finger other" presents a finger that is not enrolled, so the app falls back to the
            // login screen instead of signing in.
            Assert.Contains("== LoginActivity", app.Run("finger other"));
        }

        [Fact]
        public void Signing_In_Again_After_Signing_Out_Lands_On_The_Dashboard_With_The_Line_Credit()
        {
            var app = new App().SignedIn();
            // first keeps the screens of the first session so that the crash check at the end
            // covers both sessions.
            var first = app.Screen + app.Run("tap btLogout");
            Assert.Contains("== LoginActivity", app.Screen);

            var again = app.Run("type etUsername " + Backend.Username) + app.Run("type etPassword " + Backend.Password) + app.Run("tap btLogin");
            while (app.Screen.Contains("btTourGuideOk")) again += app.Run("tap btTourGuideOk");
            Assert.Contains("== MainActivity", app.Screen);
            // The credit uses the Italian format, digits, a comma, two decimals and the euro sign,
            // for example "12,50 €".
            Assert.Matches("tvCredit TextView \"\\d+,\\d\\d €\"", again);
            Assert.DoesNotContain("crash:", first + again);
        }

        [Fact]
        public void Sign_In_Checks_Empty_Fields_And_Shows_The_Backend_Error_For_A_Wrong_Password()
        {
            var app = new App().ToLogin();
            // The empty username is reported before the password is checked. The password message
            // appears only once a username is typed.
            Assert.Contains("Inserisci lo username", app.Run("tap btLogin"));
            Assert.Contains("Inserisci la password", app.Run("type etUsername " + Backend.Username, "tap btLogin"));

            var screen = app.Run("type etPassword wrong", "tap btLogin");
            Assert.Contains("Username o password non corretti", screen);
            Assert.Contains("== LoginActivity", screen);
        }

        // The seeded user whose sign-in requires a new password, and the line of the account.
        private const string Recovering = "anna.neri", Temporary = "Provvisoria1", Line = "3456667788";

        private static App ToRecovery()
        {
            var app = new App().ToLogin();
            // The temporary password leads to the credential recovery screen instead of the
            // dashboard.
            Assert.Contains("== RetrieveCredentialsActivity", app.Run("type etUsername " + Recovering, "type etPassword " + Temporary, "tap btLogin"));
            // A number that does not belong to the account is refused with a toast. The account's
            // own line then moves on, and the code it triggers is what SmsCodeFor reads.
            Assert.Contains("toast: Il numero non è associato", app.Run("type etPhoneNumber 3000000000", "tap btContinue"));
            app.Run("type etPhoneNumber " + Line, "tap btContinue");
            return app;
        }

        [Fact]
        public void A_Sign_In_That_Requires_A_New_Password_Goes_Through_The_Recovery_To_The_Dashboard_And_The_New_Password_Signs_In()
        {
            var app = ToRecovery();
            try
            {
                // The sms command delivers a message that carries the code, and the screen must
                // show the code filled into etVerificationCode.
                Assert.Contains("etVerificationCode EditText \"" + Backend.State.SmsCodeFor(Line), app.Run("sms RenlaRia: il tuo codice di verifica è " + Backend.State.SmsCodeFor(Line)));
                app.Run("tap btConfirmCode");
                // A 4-character password is refused for being under the 8-character minimum.
                Assert.Contains("La password deve avere almeno 8 caratteri", app.Run("type etNewPassword abc1", "type etConfirmPassword abc1", "tap btConfirmPassword"));
                Assert.Contains("== MainActivity", app.Run("type etNewPassword Anna2024!", "type etConfirmPassword Anna2024!", "tap btConfirmPassword"));
                while (app.Screen.Contains("btTourGuideOk")) app.Run("tap btTourGuideOk");
                app.Run("tap btLogout", "type etUsername " + Recovering, "type etPassword Anna2024!");
                Assert.Contains("== MainActivity", app.Run("tap btLogin"));
            }
            finally
            {
                // Putting back the temporary password and the change flag lets reruns and other
                // tests start from the seeded state, even if an assertion failed.
                var user = Backend.State.Users.First(u => u["username"].ToString() == Recovering);
                user["password"] = Temporary;
                user["changePasswordRequired"] = true;
            }
        }

        [Fact]
        public void The_Recovery_Refuses_A_Wrong_Code_And_A_Code_That_A_New_One_Replaced()
        {
            var app = ToRecovery();
            Assert.Contains("toast: Codice di verifica non valido", app.Run("type etVerificationCode 000000", "tap btConfirmCode"));
            var old = Backend.State.SmsCodeFor(Line);
            app.Run("tap btResendCode");
            // After a resend, the code sent before it no longer works.
            Assert.Contains("toast: Codice di verifica non valido", app.Run("type etVerificationCode " + old, "tap btConfirmCode"));
        }
    }
}
