/*
 * Drives the app in the host with scripted taps, typing, back presses and incoming SMS through
 * App.Run, then checks the text of the screen it returns. Every test starts from a signed-in app
 * or from the login screen, and reaches into the shared Backend.State to read SMS codes or to undo
 * its changes. Tests that move a SIM or a user put it back at the end, so the seeded data stays as
 * the other tests expect. The Collection attribute runs these tests one after another with the
 * others in that collection, because they all share one backend state.
 */
using System.Linq;
using Xunit;

namespace RenlaRia.Tests
{
    /// <summary>Account: personal data, settings, alerts, SIM association, sign-up and social accounts, through the app in the host.</summary>
    [Collection("App")]
    public class AccountTests
    {
        [Fact]
        public void Personal_Data_Shows_The_User_And_Saves_A_New_Email_And_Address()
        {
            var app = new App().SignedIn();
            var screen = app.Run("tap menuUserInfo");
            Assert.Contains("tvValue TextView \"Rossi\"", screen);

            app.Run("tap vUserInfoItem#4", "type editTextEmail mario@example.it", "type editTextEmailConfirm mario@example.it");
            Assert.Contains("tvValue TextView \"mario@example.it\"", app.Run("tap button_confirm"));

            app.Run("tap vUserInfoItem#5", "tap editTextStreetType", "tap text1#3", "type editTextStreet Maggiore", "type editTextStreetNumber 1");
            screen = app.Run("tap button_confirm");
            // The row joins the street type, street and number with the postal code and city
            // already on file. PIAZZA is the street type picked from the list.
            Assert.Contains("\"PIAZZA Maggiore 1, 40121 Bologna\"", screen);
            // Besides the text, the screen must show no dialog, so an error shown over the updated
            // row still fails the test.
            Assert.DoesNotContain("-- dialog", screen);
        }

        [Fact]
        public void The_Email_Editor_Refuses_Different_Or_Invalid_Addresses()
        {
            var app = new App().SignedIn();
            app.Run("tap menuUserInfo", "tap vUserInfoItem#4", "type editTextEmail a@b.it", "type editTextEmailConfirm c@d.it");
            Assert.Contains("toast: Le due e-mail non coincidono", app.Run("tap button_confirm"));
            // The mismatch was refused first. This second try types the same invalid text into
            // both fields, so only the format check is left to fail.
            app.Run("type editTextEmail mario.rossi", "type editTextEmailConfirm mario.rossi");
            Assert.Contains("toast: Inserisci un indirizzo e-mail valido", app.Run("tap button_confirm"));
        }

        [Fact]
        public void Settings_Keep_The_Start_Page_And_The_Tutorial_Choice_Across_A_Restart_And_Remove_A_Sim()
        {
            // rememberMe keeps the session, so each Host.Start below restarts the app signed in,
            // with the tutorial as the first screen to clear.
            var app = new App().SignedIn(rememberMe: true);
            app.Screen = app.Host.Start();
            app.Run("tap btTutorialSkip", "tap menuSettings");
            Assert.Contains("cbShowTutorial CheckBox \"\" [ ]", app.Screen);
            Assert.Contains("tvAppVersion TextView \"1.0.1\"", app.Screen);
            // These taps change the tutorial choice and pick the main menu as the start page. The
            // next restart checks that the start page choice was kept.
            app.Run("tap vShowTutorial", "tap vSelectHomePageMainMenu");

            app.Screen = app.Host.Start();
            var screen = app.Run("tap btTutorialSkip", "tap menuSettings");
            Assert.Contains("ivSelectHomePageMainMenu ImageView", screen);
            Assert.DoesNotContain("ivSelectHomePageYourLine", screen);

            // The second network card belongs to Sim2. button1 confirms the removal, after which
            // only Sim1 is listed.
            app.Run("tap settings_card_network_container#2");
            screen = app.Run("tap button1");
            Assert.DoesNotContain("cellTxtPhoneNumber TextView \"" + Backend.Sim2 + "\"", screen);
            Assert.Contains("cellTxtPhoneNumber TextView \"" + Backend.Sim1 + "\"", screen);

            // The removal leaves Sim2 among the unowned SIMs. It is taken out of that list before
            // it goes back to the first user, since a JsonNode that already has a parent cannot be
            // added to another.
            var sim = Backend.State.Seed("otherSims").First(s => (string)s["phone"] == Backend.Sim2);
            Backend.State.Seed("otherSims").Remove(sim);
            RenlaRia.Backend.BackendState.List(Backend.State.Users.First(), "sims").Add(sim);
        }

        [Fact]
        public void Access_Alerts_Change_The_Channel_Of_The_Sign_In_Alert_And_Of_Each_Sim()
        {
            var app = new App().SignedIn();
            var screen = app.Run("tap menuSettings", "tap vAlertAccessLogin");
            Assert.Contains("== AccessAlertManagementActivity", screen);
            Assert.Contains("tv_channel_type TextView \"SMS\"", screen);

            app.Run("tap ly_channel_type_container");
            screen = app.Run("tap text1#3");
            Assert.Contains("tv_channel_type TextView \"E-mail\"", screen);

            // Back returns to settings. The other-operations screen lists Sim2, and the second
            // channel row is the one switched to Nessuno.
            screen = app.Run("back", "tap vAlertAccessOthersOperations");
            Assert.Contains("tv_phone_number TextView \"" + Backend.Sim2 + "\"", screen);
            app.Run("tap ly_channel_type_container#2");
            screen = app.Run("tap text1#1");
            Assert.Contains("tv_channel_type TextView \"Nessuno\"", screen);
        }

        [Fact]
        public void Linked_Social_Accounts_Unlink_One_But_Not_The_Last_And_Linking_Goes_Through_The_Cancelled_Sign_In()
        {
            var app = new App().SignedIn();
            var screen = app.Run("tap menuSettings", "tap llSocialLogin");
            // The signed-in user starts with Facebook linked under Mario Rossi and Google not
            // linked.
            Assert.Contains("socialAccountFb TextView \"Mario Rossi\"", screen);
            Assert.Contains("socialButtonGoogle Button \"COLLEGA\"", screen);

            // The backend refuses an unlink only when no other enabled account would remain, so
            // this one succeeds. The Facebook row then offers COLLEGA again and names no account.
            screen = app.Run("tap socialButtonFb");
            Assert.Contains("socialButtonFb Button \"COLLEGA\"", screen);
            Assert.DoesNotContain("socialAccountFb", screen);

            // Linking opens the provider's authorize page as an intent. The sign-in then comes
            // back cancelled, so the app shows its authentication error.
            screen = app.Run("tap socialButtonTwitter");
            Assert.Contains("intent: android.intent.action.VIEW https://api.twitter.com/oauth/authorize", screen);
            Assert.Contains("Errore nell'autenticazione Twitter", screen);
            Assert.Contains("Errore nell'autenticazione Google", app.Run("tap socialButtonGoogle"));
        }

        [Fact]
        public void Sim_Association_Refuses_A_Wrong_Code_And_Adds_The_Sim_With_The_Right_One()
        {
            var app = new App().SignedIn();
            var screen = app.Run("tap ivAdd");
            // 3339998887 is offered because it is not yet in the profile.
            Assert.Contains("tvPhoneNumber TextView \"3339998887\"", screen);

            screen = app.Run("tap tvPhoneNumber");
            Assert.Contains("Queste SIM sono intestate a te", screen);
            // A wrong code leaves the user on SimAssociationActivity with a toast.
            screen = app.Run("type etCode 000000", "tap btConfirm");
            Assert.Contains("toast: Codice di verifica non valido", screen);
            Assert.Contains("== SimAssociationActivity", screen);

            // SmsCodeFor reads back the code the backend issued for the number, so the test can
            // type the right one.
            screen = app.Run("type etCode " + Backend.State.SmsCodeFor("3339998887"), "tap btConfirm");
            Assert.Contains("La SIM è stata aggiunta al tuo profilo", screen);
            Assert.Contains("== MainActivity", app.Run("tap btDone"));
            // Besides the screen, the app's own SIM list in UserSimLogic must now hold the number.
            Assert.Contains(ZalraLin.RenlaRia.Common.BusinessLogic.UserSimLogic.Instance.Get(), s => s.PhoneNumber == "3339998887");

            // The SIM goes back among those not in the profile, for the other tests.
            var sim = Backend.State.FindSim("3339998887");
            // The SIM leaves its owner's list before it is added back to otherSims, because a
            // JsonNode can have only one parent.
            RenlaRia.Backend.BackendState.List(Backend.State.OwnerOf(sim), "sims").Remove(sim);
            Backend.State.Seed("otherSims").Add(sim);
        }

        [Fact]
        public void Sign_Up_Checks_The_Number_The_Consent_The_Sms_Code_And_The_Password_And_The_New_Account_Signs_In()
        {
            // ToLogin starts at the login screen with no session, which is where sign-up begins.
            var app = new App().ToLogin();
            // With 12345 typed, Continua stays disabled, so no request is made.
            Assert.Contains("btContinue Button \"Continua\" (disabled)", app.Run("tap tvSignUp", "type etPhoneNumber 12345"));
            // Sim1 is not among the unowned SIMs, so step1 finds no match there. Because FindSim
            // still knows the number, the answer is that it is already registered.
            Assert.Contains("toast: Il numero è già registrato", app.Run("type etPhoneNumber " + Backend.Sim1, "tap btContinue"));
            // 3475556677 is an unowned SIM whose fiscal code no user has, so step1 returns a
            // ticket. The privacy button then stays disabled until consent is ticked.
            app.Run("type etPhoneNumber 3475556677", "tap btContinue");
            Assert.Contains("btAcceptPrivacy Button \"Continua\" (disabled)", app.Screen);
            app.Run("tap cbPrivacy1", "tap btAcceptPrivacy");
            // CheckSmsCode rejects 000000 in step2, and the app shows the 400's message as a
            // toast.
            Assert.Contains("toast: Codice di verifica non valido", app.Run("type etVerificationCode 000000", "tap btConfirmCode"));
            // An incoming SMS that carries the code makes the app fill etVerificationCode from its
            // text.
            Assert.Contains("etVerificationCode EditText \"" + Backend.State.SmsCodeFor("3475556677"), app.Run("sms RenlaRia: il tuo codice di verifica è " + Backend.State.SmsCodeFor("3475556677")));
            app.Run("tap btConfirmCode");
            // Strength scores abc1 as 1: lower case and digit are counted (2), minus one. That is
            // below step3's minimum of 2.
            Assert.Contains("La password deve avere almeno 8 caratteri", app.Run("type etNewPassword abc1", "type etConfirmPassword abc1", "tap btConfirmPassword"));
            try
            {
                // Giulia2024! scores 4: length, lower, upper, digit and sign are counted (5),
                // minus one. step3 therefore moves the SIM from otherSims into a new user whose
                // username is the number.
                Assert.Contains("Accedi con il tuo numero e la password scelta", app.Run("type etNewPassword Giulia2024!", "type etConfirmPassword Giulia2024!", "tap btConfirmPassword"));
                Assert.Contains("== LoginActivity", app.Run("tap confirmation_dialog_btn_continue"));
                var home = app.Run("type etUsername 3475556677", "type etPassword Giulia2024!", "tap btLogin");
                Assert.Contains("== MainActivity", home);
                // No toast of any kind may appear on this first sign-in of the new account.
                Assert.DoesNotContain("toast:", home);
            }
            finally
            {
                // The finally block also runs when an assertion fails, so a sign-up that stopped
                // halfway still gives the number back.
                var user = Backend.State.Users.FirstOrDefault(u => RenlaRia.Backend.BackendState.Str(u["username"]) == "3475556677");
                if (user != null)
                {
                    Backend.State.Seed("users").Remove(user);
                    // Once the user is removed, FindSim may no longer see the number. In that case
                    // the SIM is cloned from the removed user's list, because that node still has
                    // a parent and cannot be added to another list as it is.
                    Backend.State.Seed("otherSims").Insert(0, Backend.State.FindSim("3475556677") ?? RenlaRia.Backend.BackendState.List(user, "sims")[0].DeepClone());
                }
            }
        }

        [Fact]
        public void Password_Change_Checks_The_Fields_And_Lets_The_User_Sign_In_With_The_New_Password()
        {
            var app = new App().SignedIn();
            Assert.Contains("== UserPasswordChangeActivity", app.Run("tap menuSettings", "tap llSocialLoginType"));
            // The old password is right here, so only the mismatch between new and confirm can
            // fail.
            Assert.Contains("toast: Le due password non coincidono", app.Run("type etOldPassword " + Backend.Password, "type etNewPassword Nuova2025!", "type etConfirmPassword Nuova2026!", "tap btChangePassword"));
            // Only the old and confirm fields are retyped, and the new field keeps Nuova2025!. The
            // wrong old password is then the one thing left to fail, and the user stays on the
            // screen.
            var screen = app.Run("type etOldPassword sbagliata", "type etConfirmPassword Nuova2025!", "tap btChangePassword");
            Assert.Contains("Password attuale errata", screen);
            Assert.Contains("== UserPasswordChangeActivity", screen);
            try
            {
                // With the right old password the change goes through, and the app returns to
                // MainActivity with a toast.
                screen = app.Run("type etOldPassword " + Backend.Password, "tap btChangePassword");
                Assert.Contains("toast: Password cambiata", screen);
                Assert.Contains("== MainActivity", screen);
                // Signing out and back in with the new password shows that the backend stored it.
                app.Run("tap btLogout", "type etUsername " + Backend.Username, "type etPassword Nuova2025!");
                Assert.Contains("== MainActivity", app.Run("tap btLogin"));
            }
            finally
            {
                // The first user gets the seeded password back even when an assertion fails, so
                // later tests can still sign in with Backend.Password.
                Backend.State.Users.First()["password"] = Backend.Password;
            }
        }

        [Fact]
        public void Settings_Add_Sim_Asks_The_Sms_Code_Of_The_Chosen_Number_And_Adds_The_Sim()
        {
            var app = new App().SignedIn();
            var screen = app.Run("tap menuSettings", "tap vNotificationsAddSim");
            Assert.Contains("== NewSimAssociationActivity", screen);
            // This is the same unowned SIM that the association test uses, so both tests rely on
            // it being returned afterwards.
            Assert.Contains("text1 TextView \"3339998887\"", screen);

            app.Run("tap text1#1");
            // With the code field empty, the app refuses with a toast.
            Assert.Contains("toast: Inserisci il codice ricevuto via SMS", app.Run("tap btnSubmit"));
            screen = app.Run("type etVerificationCode 000000", "tap btnSubmit");
            Assert.Contains("Codice di verifica non valido", screen);
            screen = app.Run("type etVerificationCode " + Backend.State.SmsCodeFor("3339998887"), "tap btnSubmit");
            Assert.Contains("La SIM è stata aggiunta al tuo profilo", screen);
            Assert.Contains("cellTxtPhoneNumber TextView \"3339998887\"", app.Run("tap btDone"));

            // As in the association test, the SIM leaves its owner's list before it is added back
            // to otherSims.
            var sim = Backend.State.FindSim("3339998887");
            RenlaRia.Backend.BackendState.List(Backend.State.OwnerOf(sim), "sims").Remove(sim);
            Backend.State.Seed("otherSims").Add(sim);
        }

        // A social sign-in of a number with an account but no link opens these screens (the sign-in SDKs answer cancelled in the host).
        [Fact]
        public void Social_Link_Needs_The_Account_Password_And_Lands_On_The_Dashboard()
        {
            var app = new App().ToLogin();
            // Open starts the activity with one extra, so only the Facebook row appears.
            var screen = app.Open("SocialLoginNoRegistration.NotifySocialAlreadyRegistered.NotifySocialAlreadyRegisteredActivity", i => i.PutExtra("facebook", "Mario Rossi"));
            Assert.Contains("SocialFacebook TextView \"Mario Rossi\"", screen);
            Assert.DoesNotContain("SocialGoogle", screen);
            Assert.Contains("== LoginActivity", app.Run("tap BtnGoToLogin"));

            // The link screen gets the uuid, Sim1 and the social type as extras. Until a password
            // is typed, the submit button stays disabled.
            app.Open("SocialLoginNoRegistration.LinkAccountSocialLoginNoRegistrationActivity", i => i.PutExtra("uuid", "fb-uuid-1").PutExtra("phoneNumber", Backend.Sim1).PutExtra("socialType", "facebook"));
            Assert.Contains("BtnSubmit Button \"Conferma\" (disabled)", app.Screen);
            // linkAccount finds Sim1's owner and passes the typed password to Login. A wrong
            // password must bring back the sign-in error.
            screen = app.Run("type EtPassword sbagliata", "tap BtnSubmit");
            Assert.Contains("Username o password non corretti", screen);
            // With the right password, linkAccount answers as a login would, and the app lands on
            // MainActivity.
            Assert.Contains("== MainActivity", app.Run("type EtPassword " + Backend.Password, "tap BtnSubmit"));
        }
    }
}
