/*
 * Drives the signed-in app through the host's text commands and asserts on the screen dumps. Each
 * dump lists views by id, type and text, along with toasts, intents, widgets and notifications.
 * Backend data reaches the screens asynchronously, so the Until helpers poll the screen every 100
 * ms, up to 40 times. The string overload joins every dump it saw, so an assertion can match text
 * that showed and then went away. Several tests change the shared backend state or the library's
 * singletons and put them back, because one backend serves the whole run.
 */
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace RenlaRia.Tests
{
    /// <summary>The dashboard and what it opens, through the app in the host.</summary>
    [Collection("App")]
    public class DashboardTests
    {
        // The screens until one matches: data that arrives from the backend a little later (the home, a banner picture, the widgets).
        private static string Until(App app, string pattern)
        {
            // Starts from the current screen, so a match already shown returns at once without
            // polling.
            var seen = app.Screen;
            // At most 40 more dumps about 100 ms apart, roughly four seconds. On timeout it still
            // returns what it saw, and the caller's assertion fails showing that text.
            for (int i = 0; i < 40 && !Regex.IsMatch(seen, pattern); i++)
            {
                System.Threading.Thread.Sleep(100);
                seen += app.Run("screen");
            }
            // All dumps joined, not only the last one. app.Screen itself holds only the latest.
            return seen;
        }

        // Signed in, with the home and the lines loaded.
        private static App Home()
        {
            // A new start of the app: no line chosen yet (the library's singletons outlive the host's restarts in one test run).
            ZalraLin.RenlaRia.Common.BusinessLogic.UserSimLogic.Instance.SetSelectedSim(null);
            // SignedIn leaves the dashboard with its tour dismissed and the tour's dumps kept in
            // Screen.
            var app = new App().SignedIn();
            // Two waits in turn: the tiles' titles, then a nickname that is neither empty nor
            // starting with a digit. Screen becomes both accumulations joined.
            app.Screen = Until(app, "tv_title TextView") + Until(app, "tvNickname TextView \"[^\"0-9]");
            return app;
        }

        /// <summary>
        /// Polls on a condition that the screen does not show, such as a backend field. It keeps
        /// app.Screen current and returns nothing, so callers check the condition again afterwards.
        /// </summary>
        private static void Until(App app, System.Func<bool> done)
        {
            for (int i = 0; i < 40 && !done(); i++)
            {
                System.Threading.Thread.Sleep(100);
                app.Run("screen");
            }
        }

        [Fact]
        public void Dashboard_Shows_Line_Credit_Counters_And_Promotions_And_The_Credit_Detail()
        {
            var app = Home();
            // Promotions arrive after the home, and waiting for their title gives one text that
            // includes every earlier dump too.
            var screen = Until(app, "tvPromotionTitle");
            Assert.Contains("tvNickname TextView \"Il mio numero\"", screen);
            // Credit is whole euros, a comma and two decimals, for example "12,50 €".
            Assert.Matches("tvCredit TextView \"\\d+,\\d\\d €\"", screen);
            Assert.Contains("tv_title TextView \"Smart 50\"", screen);
            Assert.Contains("di 1000 min", screen);
            Assert.Contains("tvPromotionTitle TextView \"Smart 50\"", screen);

            app.Run("tap llSimCredit");
            Assert.Contains("tvTitle TextView \"Dettaglio credito\"", Until(app, "Dettaglio credito"));
        }

        [Fact]
        public void Sim_Selector_Switches_The_Line_Renames_It_And_Sets_The_Default()
        {
            // Read before the test renames the line, so the end can put this nickname back.
            var nickname = Backend.State.FindSim(Backend.Sim2)["nickName"].ToString();
            var app = Home();
            app.Run("tap ivDropDown");
            Until(app, "sim_selector_number TextView \"3337654321\"");
            // #2 picks the second view with that id. Tapping the second row shows its nickname in
            // the dashboard's header.
            Assert.Contains($"tvNickname TextView \"{nickname}\"", app.Run("tap contact_layout#2"));
            app.Run("tap btnClose");
            // The second line's dashboard shows its own promotion once it loads.
            Assert.Contains("tv_title TextView \"Giga 100\"", Until(app, "Giga 100"));
            // The suspended promotion's footer row opens the expired-promotion dialog.
            Assert.Matches("tvTitle TextView \"Promozione sospesa\"[\\s\\S]*confirmation_dialog_btn_continue Button \"Ricarica\"", app.Run("tap \"Promozione sospesa: Giga 100\""));
            app.Run("tap ivClose");

            // Nothing but spaces follows the field id, so the typed name is blank and the confirm
            // refuses it.
            app.Run("tap ivDropDown", "tap btnEditNickname", "type editTextNickname  ");
            Assert.Contains("toast: Inserisci un nome per la SIM", app.Run("tap button_confirm"));
            Assert.Contains("sim_selector_name TextView \"Lavoro\"", app.Run("type editTextNickname Lavoro", "tap button_confirm"));
            // The rename reaches the backend record, not only the screen.
            Assert.Equal("Lavoro", Backend.State.FindSim(Backend.Sim2)["nickName"].ToString());

            // Ticks the second row's "Preferita" box, which makes that line the default.
            app.Run("tap filter_checkbox#2");
            // The pattern ties the ticked box to the row right after the second number and its
            // selector image, so only that row can match.
            Assert.Matches("\"Lavoro\"\\s+sim_selector_number TextView \"3337654321\"\\s+image_sim_select_selector ImageView\\s+filter_checkbox CheckBox \"Preferita\" \\[x\\]",
                Until(app, "\"3337654321\"\\s+image_sim_select_selector ImageView\\s+filter_checkbox CheckBox \"Preferita\" \\[x\\]"));
            // The default is stored on the user as defaultNumber, not on the SIM record.
            Assert.Equal(Backend.Sim2, Backend.State.Users.First()["defaultNumber"].ToString());

            // Puts back the nickname, the first line as default and the first line as selected, so
            // later tests in the run see the seeded state.
            app.Run("tap btnEditNickname", "type editTextNickname " + nickname, "tap button_confirm", "tap filter_checkbox#1", "tap contact_layout#1", "tap btnClose");
            Assert.Equal(Backend.Sim1, Backend.State.Users.First()["defaultNumber"].ToString());
        }

        [Fact]
        public void Wallet_Sharing_From_The_Sim_Selector_Makes_The_Other_Line_Use_The_Credit()
        {
            var app = Home();
            app.Run("tap ivDropDown");
            var screen = app.Run("tap btnWalletShared");
            Assert.Contains("== WalletSharingActivity", screen);
            // The confirm starts disabled until a line is ticked.
            Assert.Contains("btWalletConfirm Button \"Conferma\" (disabled)", screen);

            // The list of lines to share with loads after the screen opens.
            Until(app, "cbWalletSim");
            app.Run("tap cbWalletSim", "tap btWalletConfirm", "tap confirmation_dialog_btn_continue");
            Assert.Contains("== MainActivity", Until(app, "== MainActivity"));
            // Sharing records the second line among the first line's wallet secondaries on the
            // backend. Single also checks that there is exactly one.
            var secondaries = Backend.State.FindSim(Backend.Sim1)["walletSecondaries"].AsArray();
            Assert.Equal(Backend.Sim2, Assert.Single(secondaries).ToString());

            // The other line's dashboard now shows the shared credit, and its info icon the wallet dialog.
            app.Run("tap contact_layout#2", "tap btnClose");
            // The secondary line's header gains the wallet info icon once its data loads.
            Until(app, "IV_HeaderContainer_WalletSecondaryInfo");
            Assert.Contains("descriptionTextView TextView \"Questa SIM usa il credito condiviso della SIM principale\"", app.Run("tap IV_HeaderContainer_WalletSecondaryInfo"));
            // Returns to the first line, then empties the secondaries on the backend directly, so
            // later tests start unshared.
            app.Run("tap ivClose", "tap ivDropDown", "tap contact_layout#1", "tap btnClose");
            Backend.State.FindSim(Backend.Sim1)["walletSecondaries"] = new JsonArray();
        }

        [Fact]
        public void GigaRegalo_Refuses_An_Invalid_Number_And_The_Gift_Lowers_The_Counter()
        {
            var app = Home();
            // Reads the GB left from the counter. For example, "37 GB di 50 GB" gives 37, so the
            // gift can be checked as taking exactly 1 GB.
            var counter = Regex.Match(Until(app, "tvCounterLeft TextView \"\\d+ GB di 50 GB"), "tvCounterLeft TextView \"(\\d+) GB di 50 GB\"");
            Assert.True(counter.Success, app.Screen);
            int left = int.Parse(counter.Groups[1].Value);
            app.Run("tap btn_regala_giga");
            // Five digits are too few, so the check button stays disabled.
            Assert.Contains("btGigaRegaloCheck Button \"Verifica numero\" (disabled)", app.Run("type etGigaRegaloNumber 12345"));
            // A well-formed number that the backend refuses gives a toast instead of the
            // confirmation.
            app.Run("type etGigaRegaloNumber 3339999999", "tap btGigaRegaloCheck");
            Assert.Contains("toast: Il numero non può ricevere Giga", Until(app, "toast: "));

            // The user's second line is an accepted recipient.
            app.Run("type etGigaRegaloNumber " + Backend.Sim2, "tap btGigaRegaloCheck");
            Until(app, "confirmation_dialog_btn_continue");
            app.Run("tap confirmation_dialog_btn_continue");
            var screen = Until(app, "Hai regalato");
            // The counter can update after the success text, so it gets its own wait and the two
            // dumps are joined.
            screen += Until(app, $"tvCounterLeft TextView \"{left - 1} GB di 50 GB\"");
            Assert.Contains("Hai regalato 1 GB al numero " + Backend.Sim2, screen);
            Assert.Contains($"tvCounterLeft TextView \"{left - 1} GB di 50 GB\"", screen);
            app.Run("tap button1");
            // After the success dialog closes, the gift button disappears from the dashboard.
            Until(app, () => !app.Screen.Contains("btn_regala_giga"));
            Assert.DoesNotContain("btn_regala_giga", app.Screen);
        }
    
        [Fact]
        public void The_Migration_Banner_Opens_The_Sim_Evolution_State_Of_Each_Line()
        {
            var app = Home();
            // The banner's picture loads after the home.
            Until(app, "IV_BannerImage");
            var screen = app.Run("tap IV_BannerImage");
            Assert.Contains("toolbarTitle TextView \"Evoluzione SIM\"", screen);
            // The second line's row shows the state "DA MIGRARE", and the absence of tv_title
            // shows that the dashboard's tiles are no longer on screen.
            Assert.Matches("\"[^\"]* 3337654321\"\\s+tvSimStateValue TextView \"DA MIGRARE\"", screen);
            Assert.DoesNotContain("tv_title", screen);
        }

        [Fact]
        public void After_Sign_In_The_Widgets_Show_The_Default_Line_From_The_Widget_Counters()
        {
            // Waits for the first row of the large widget's counter list, which is filled after
            // sign-in.
            var screen = Until(Home(), "lv_counters\\[0\\]");
            Assert.Matches("widget: CountersSmallWidget widget_counters_small\\s+tv_balance_label \"Il tuo credito\"\\s+tv_balance_value \"\\d+,\\d\\d €\"", screen);
            Assert.Contains("widget: CountersLargeWidget widget_counters_large", screen);
            Assert.Contains("tv_widget_status \"Linea attiva\"", screen);
            // The first widget row is the voice counter, with used minutes of the 1000 minute
            // allowance.
            Assert.Matches("lv_counters\\[0\\] widget_counter_item tv_counter_channel \"voce\" tv_counter_value \"\\d+ min di 1000 min\"", screen);
        }

        [Fact]
        public void Dashboard_Registers_The_Push_Token_And_An_Opened_Notification_Is_Confirmed_Read()
        {
            // Marks the backend's notification N-1 unread, so the test can see the app mark it
            // read.
            var notification = Backend.State.Users.First()["notifications"].AsArray().First(n => n["id"].ToString() == "N-1");
            notification["read"] = false;
            var app = Home();
            // ?. makes a missing pushTokens field compare false, so polling continues instead of
            // throwing.
            Until(app, () => Backend.State.Users.First()["pushTokens"]?.AsArray().Count > 0);
            Assert.NotEmpty(Backend.State.Users.First()["pushTokens"].AsArray());

            // push takes the notification's id, its click action from the backend and its title.
            Assert.Contains("notification: Promo rinnovata", app.Run("push N-1 " + notification["clickAction"] + " Promo rinnovata"));
            var screen = app.Run("open");
            // Opening it makes the app confirm the read, seen as the backend field turning true.
            Until(app, () => notification["read"].ToString() == "true");
            // The message carries both dumps, so a failure shows what was on screen.
            Assert.True(notification["read"].ToString() == "true", screen + app.Screen);
            // Its action opens its section, and the dashboard's loader goes.
            screen = Until(app, "Le tue promozioni");
            Assert.Contains("Le tue promozioni", screen);
            Assert.DoesNotContain("-- dialog", app.Run("screen"));
        }

        [Fact]
        public void An_Esim_Link_Opens_The_Esim_Modal_Whose_Button_Downloads_The_Backend_Profile()
        {
            // Remember me keeps the session, so starting the host again lands past login, possibly
            // through a tutorial that is skipped.
            var app = new App().SignedIn(rememberMe: true);
            app.Screen = app.Host.Start();
            if (app.Screen.Contains("btTutorialSkip")) app.Run("tap btTutorialSkip");

            app.Run("link https://www.renlaria.example/esim/ES7K2Q");
            Assert.Contains("customDialogBottomButton_button Button \"Installa eSIM\"", Until(app, "customDialogBottomButton_button"));
            app.Run("tap customDialogBottomButton_button");
            // The profile download goes out as an eUICC intent carrying the backend's activation
            // code, and afterwards the modal is closed.
            Assert.Contains("intent: euicc download LPA:1$smdp.renlaria.example$K2Q-7731-0045", Until(app, "intent: euicc"));
            Assert.DoesNotContain("customDialogBottomButton_button", app.Run("screen"));
        }

        [Fact]
        public void An_Unknown_Esim_Code_Shows_The_Esim_Error()
        {
            // A fresh install gets the link before sign-in.
            var app = new App();
            app.Run("link https://www.renlaria.example/esim/ZZ0000");
            // The modal shows after sign-in, and its button asks the backend for the unknown code,
            // which answers with the error code shown.
            app.SignedIn().Run("tap customDialogBottomButton_button");
            Assert.Contains("[eSIM_037]", Until(app, "eSIM_037"));
        }

        [Fact]
        public void An_Esim_Link_Opened_While_Signed_Out_On_A_Fresh_Install_Opens_The_Esim_Modal_After_Sign_In()
        {
            var app = new App();
            app.Run("link https://www.renlaria.example/esim/ES7K2Q");
            // The pending link survives the whole login flow. SignedIn's Screen holds every
            // dashboard dump, so the modal is found there.
            Assert.Contains("customDialogBottomButton_button Button \"Installa eSIM\"", app.SignedIn().Screen);
        }

        [Fact]
        public void Back_From_A_Section_Returns_To_The_Dashboard_And_From_The_Dashboard_Leaves()
        {
            var app = new App().SignedIn();
            app.Run("tap menuSettings");
            // Back from a section shows the dashboard again rather than closing the app.
            var screen = app.Run("back");
            Assert.Contains("toolbarTitle TextView \"Home\"", screen);
            Assert.Contains("swipe_refresh_dashboard", screen);
            // A second back, from the dashboard, ends the app.
            Assert.Contains("== (the app is closed)", app.Run("back"));
        }

        [Fact]
        public void The_Tour_Shows_Once_On_The_Dashboard_And_Again_Only_When_The_Settings_Switch_Is_On()
        {
            // Clears the selected line, as Home does, so the dashboard starts as on a new start.
            ZalraLin.RenlaRia.Common.BusinessLogic.UserSimLogic.Instance.SetSelectedSim(null);
            var app = new App().ToLogin();
            // button2 declines the fingerprint offer. Remember me lets the later restarts skip
            // login.
            app.Run("type etUsername " + Backend.Username, "type etPassword " + Backend.Password, "tap cbRememberMe", "tap btLogin", "tap button2");
            Assert.Contains("tvTourGuideDescription TextView \"Ricarica la tua SIM da qui\"", app.Screen);
            Assert.Contains("tvTourGuideDescription TextView \"Scorri per vedere i tuoi contatori e le tue offerte\"", app.Run("tap btTourGuideOk"));
            // Two tour steps, and after the second no dialog remains.
            Assert.DoesNotContain("-- dialog", app.Run("tap btTourGuideOk"));

            app.Screen = app.Host.Start();
            if (app.Screen.Contains("btTutorialSkip")) app.Run("tap btTutorialSkip");
            // After a restart the tour does not show again: it appears once by default.
            Assert.DoesNotContain("btTourGuideOk", app.Screen);
            // The settings switch starts off, and tapping its row turns it on for the next start.
            Assert.Contains("cbShowTour CheckBox \"\" [ ]", app.Run("tap menuSettings"));
            app.Run("tap vShowTour");

            app.Screen = app.Host.Start();
            if (app.Screen.Contains("btTutorialSkip")) app.Run("tap btTutorialSkip");
            Assert.Contains("tvTourGuideDescription TextView \"Ricarica la tua SIM da qui\"", app.Screen);
        }

        [Fact]
        public void Upgrade_Required_Shows_The_Upgrade_Dialog_Whose_Button_Opens_The_Store()
        {
            var app = new App().ToLogin();
            // Written under the state's lock. The finally clears it again, so other tests do not
            // meet the upgrade dialog.
            lock (Backend.State.Lock) Backend.State.Data["upgradeRequired"] = "Questa versione dell'app non è più supportata";
            try
            {
                app.Run("type etUsername " + Backend.Username, "type etPassword " + Backend.Password, "tap btLogin");
                Assert.Contains("Questa versione dell'app non è più supportata", Until(app, "non è più supportata"));
                // button1 is the dialog's positive button, and it sends a VIEW intent to the
                // store's details page.
                Assert.Contains("intent: android.intent.action.VIEW market://details", app.Run("tap button1"));
            }
            finally
            {
                lock (Backend.State.Lock) Backend.State.Data["upgradeRequired"] = null;
            }
        }
    }
}
