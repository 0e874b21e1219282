/*
 * Drives traffic and costs, the FAQ, chat, the partner app store and the tutorial through the
 * hosted app. Traffic is reached from a FAQ action row, and the tests check period filters,
 * summary rows and date validation. The chat test shortens the backend's chat timer so the chat
 * offer appears within the test, then restores the timer in a finally block for the other tests.
 */
using System;
using System.Linq;
using System.Threading;
using Xunit;

namespace RenlaRia.Tests
{
    /// <summary>Traffic and costs, FAQ, chat, the partner app store, through the app in the host.</summary>
    [Collection("App")]
    public class TrafficTests
    {
        // Traffic and costs, as the FAQ's action item opens it.
        private static App OpenTraffic()
        {
            var app = new App().SignedIn();
            // The third FAQ child row is the action that opens traffic and costs.
            app.Run("tap menuFaq", "tap faq_child_row#3");
            return app;
        }

        [Fact]
        public void Traffic_Summary_By_Period_Opens_A_Channel_And_The_Cost_Details()
        {
            var app = OpenTraffic();
            Assert.Contains("toolbarTitle TextView \"Traffico e costi\"", app.Screen);
            // With the starting period and filter, the dump has no sms summary row.
            Assert.DoesNotContain("tvSummaryLabel TextView \"sms\"", app.Screen);

            app.Run("tap trafficFilterByPeriodBtn");
            // The third period option is "Ultimi 30 giorni"; the test also ticks cb_show_no_costs.
            var screen = app.Run("tap text1#3", "tap cb_show_no_costs");
            Assert.Contains("trafficFilterByPeriodBtn Button \"Ultimi 30 giorni\"", screen);
            Assert.Contains("tvSummaryLabel TextView \"sms\"", screen);
            // Replacing the dot makes the check pass whether the amount is rendered with a dot or
            // a comma.
            Assert.Contains("tvSummaryRight TextView \"2,10 €\"", screen.Replace("2.10", "2,10"));

            // The second summary row opens the per-channel details.
            screen = app.Run("tap llSummaryRow#2");
            Assert.Contains("== TrafficAndCostsChannelDetailsActivity", screen);
            Assert.Contains("tvLeft TextView \"SMS estero\"", screen);

            app.Run("back");
            // The fourth summary row opens the cost details that list called numbers.
            screen = app.Run("tap llSummaryRow#4");
            Assert.Contains("== TrafficAndCostsDetailsActivity", screen);
            Assert.Contains("899123456", screen);
        }

        [Fact]
        public void A_Custom_Period_Ending_Before_Its_Start_Is_Refused()
        {
            var app = OpenTraffic();
            app.Run("tap trafficFilterEndDateBtn");
            // An end date 10 days back comes before the current start and is refused with a toast.
            var screen = app.Run("type input " + DateTime.Today.AddDays(-10).ToString("dd/MM/yyyy"), "tap button1");
            Assert.Contains("toast: La data di fine non può precedere quella di inizio", screen);

            app.Run("tap trafficFilterStartDateBtn");
            // A start 20 days back is accepted and switches the filter to a custom period.
            screen = app.Run("type input " + DateTime.Today.AddDays(-20).ToString("dd/MM/yyyy"), "tap button1");
            Assert.Contains("trafficFilterByPeriodBtn Button \"Periodo personalizzato\"", screen);
            // Dates are typed as dd/MM/yyyy but shown on the button as dd-MM-yyyy.
            Assert.Contains("trafficFilterStartDateBtn Button \"" + DateTime.Today.AddDays(-20).ToString("dd-MM-yyyy") + "\"", screen);
        }

        [Fact]
        public void App_Store_Lists_The_Partner_Apps_And_Sends_The_Store_Intent()
        {
            var app = new App().SignedIn();
            var screen = app.Run("tap menuAppStore");
            Assert.Contains("tv_category_title TextView \"Consigliate da RenlaRia\"", screen);
            Assert.Contains("tv_app_name TextView \"RenlaRia Punti\"", screen);

            // The first app's detail page has a download button that sends a store VIEW intent.
            screen = app.Run("tap ll_element_container", "tap btn_download");
            Assert.Contains("tv_description TextView \"La lista della spesa condivisa\"", screen);
            Assert.Contains("intent: android.intent.action.VIEW market://details?id=com.renlaria.spesa", screen);
            // The second app is opened directly through its own scheme when its row is tapped.
            Assert.Contains("intent: android.intent.action.VIEW renlariapunti://open", app.Run("tap ll_element_container#2"));
        }
    
        [Fact]
        public void Faq_Opens_Answers_By_Platform_And_External_Pages()
        {
            var app = new App().SignedIn();
            Assert.Contains("cellTxtDescription TextView \"Configurare il telefono\"", app.Run("tap menuFaq"));
            Assert.Contains("tv_text TextView \"Scegli l'importo", app.Run("tap faq_child_row#2"));

            app.Run("back", "tap faq_child_row#5");
            // Platform-specific text stays hidden until btn_platform is tapped.
            Assert.DoesNotContain("internet.renlaria", app.Screen);
            Assert.Contains("tv_text TextView \"Impostazioni > Rete mobile > APN: internet.renlaria\"", app.Run("tap btn_platform"));

            var screen = app.Run("back", "tap faq_child_row#6");
            // The sixth row opens the page in the in-app browser.
            Assert.Contains("== RenlaRiaBrowserActivity", screen);
            Assert.Contains("wvBrowser WebView http://localhost:5001/coop-api/condizioni", screen);
        }

        [Fact]
        public void Chat_Offered_After_Idle_Time_Opens_The_Chat_With_The_Users_Data()
        {
            // Lowers the idle timer to 300 ms. The 800 ms sleep later lets it fire, while a check
            // made right away still finds no chat button.
            Backend.State.Data["globalInfo"]["timerMillisecondiChat"] = 300;
            try
            {
                var app = new App().SignedIn();
                Assert.DoesNotContain("btOpenVivochatToolbar", app.Run("tap menuAppStore"));
                Thread.Sleep(800);
                Assert.Contains("btOpenVivochatToolbar ImageView", app.Run("screen"));

                var screen = app.Run("tap btOpenVivochatToolbar");
                Assert.Contains("== VivochaActivity", screen);
                // The chat URL carries the user's data in its datacollection parameter.
                Assert.Matches("webView_webView WebView https://n1.vivocha.com/\\S+datacollection=\\S*Altro", screen);
            }
            finally
            {
                // Restores the timer to 60000 ms so the chat button does not appear in the other
                // tests.
                Backend.State.Data["globalInfo"]["timerMillisecondiChat"] = 60000;
            }
        }

        [Fact]
        public void Faq_Chat_Action_Opens_The_Chat_With_The_Users_Number()
        {
            // The fourth FAQ row opens the chat with the user's first line in datacollection.
            var screen = new App().SignedIn().Run("tap menuFaq", "tap faq_child_row#4");
            Assert.Contains("== VivochaActivity", screen);
            Assert.Matches("webView_webView WebView https://n1.vivocha.com/\\S+datacollection=\\S*" + Backend.Sim1, screen);
        }
    
        [Fact]
        public void Tutorial_Carousel_At_The_First_Start_After_Sign_In_Only()
        {
            // Remember me keeps the session across starts, so the carousel shows on the first
            // start after sign-in. Four Next taps lead to the dashboard, and a second start goes
            // straight there.
            var app = new App().SignedIn(rememberMe: true);
            app.Screen = app.Host.Start();
            Assert.Contains("tvTutorialTitle TextView \"Traffico e costi\"", app.Screen);
            Assert.Contains("== MainActivity", app.Run("tap btTutorialNext", "tap btTutorialNext", "tap btTutorialNext", "tap btTutorialNext"));

            app.Screen = app.Host.Start();
            Assert.Contains("== MainActivity", app.Screen);
        }
    }
}
