/*
 * Drives the promotion sections in the host and checks both the screen dumps and the backend's SIM
 * records: credit, promos and add-ons. The constructor takes deep copies of both seeded SIMs.
 * Dispose, which xUnit runs after each test, selects the first line again and copies every seeded
 * field back onto the live records, so charges and removals do not reach the next test. Sections
 * open when MainActivity's public navigation methods are called by reflection on the device's
 * posted queue, with the first line selected.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using StandIn;
using Xunit;
using ZalraLin.RenlaRia.Common.BusinessLogic;

namespace RenlaRia.Tests
{
    /// <summary>Offers, active promotions and renewal, deactivation, add-ons, through the app in the host.</summary>
    [Collection("App")]
    public class PromotionsTests : IDisposable
    {
        // The SIMs as seeded, put back after each test (the backend lives as long as the test run).
        private readonly JsonObject[] seeded = new[] { Backend.Sim1, Backend.Sim2 }.Select(p => (JsonObject)Backend.State.FindSim(p).DeepClone()).ToArray();

        public void Dispose()
        {
            SelectSim(Backend.Sim1);
            foreach (var sim in seeded)
            {
                var live = Backend.State.FindSim(sim["phone"].ToString());
                // Each field is written as a fresh clone because a JsonNode can have only one
                // parent. Fields a test adds that the seed lacks are left as they are.
                foreach (var field in sim.ToList()) live[field.Key] = field.Value?.DeepClone();
            }
        }

        /// <summary>
        /// Credit is read from the backend's JSON and parsed with the invariant culture, so the dot
        /// decimal reads the same under any culture.
        /// </summary>
        private static double Credit(string phone) => double.Parse(Backend.State.FindSim(phone)["credit"].ToString(), System.Globalization.CultureInfo.InvariantCulture);

        // The SIM the sections show, as the SIM selector sets it (the app keeps it across sign-ins).
        private static void SelectSim(string phone)
        {
            var sim = UserSimLogic.Instance.GetByPhoneNumber(phone);
            // A number not among the loaded lines leaves the selection unchanged.
            if (sim != null) UserSimLogic.Instance.SetSelectedSim(sim);
        }

        /// <summary>Opens a section as the dashboard ("other promotions") and the FAQ actions do: through MainActivity's member.</summary>
        private static App Open(string member)
        {
            var app = new App().SignedIn();
            SelectSim(Backend.Sim1);
            // Posted to the device so the call runs with the other UI work. GetMethod finds the
            // public method by name, and Invoke passes no arguments.
            Device.Post(() => Device.Top.GetType().GetMethod(member).Invoke(Device.Top, null));
            // Takes the dump of the section that the call opened.
            app.Run("screen");
            return app;
        }

        [Fact]
        public void Activating_An_Offer_Charges_The_Credit_And_Lists_It_Among_The_Active_Ones()
        {
            var app = Open("GoToAvailablePromotions");
            Assert.Contains("\"Mini 10\"", app.Screen);
            Assert.Contains("\"Weekend Voce\"", app.Screen);

            // #2 is the second offer's activate button, and the conditions link opens its full
            // details.
            var details = app.Run("tap btnAvailablePromotionActivate#2", "tap tvReadConditionsAndDetails");
            Assert.Contains("== PromotionDetailsActivity", details);
            Assert.Contains("500 minuti nel fine settimana. Rinnovo ogni 30 giorni", details);

            // Goes back, opens the same offer again, accepts the conditions and confirms.
            app.Run("back", "tap btnAvailablePromotionActivate#2", "tap cbConditionAcceptance", "tap btnConfirm");
            // From the seeded 12.5, reaching 10.0 means a 2.50 charge.
            Assert.Equal(10.0, Credit(Backend.Sim1));
            // The activated offer leaves the available list.
            Assert.DoesNotContain("\"Weekend Voce\"", app.Screen);

            Device.Post(() => Device.Top.GetType().GetMethod("GoToActivePromotions").Invoke(Device.Top, null));
            Assert.Contains("tvPromotionTitle TextView \"Weekend Voce\"", app.Run("screen"));
        }

        [Fact]
        public void Activation_Asks_For_The_Conditions_And_Shows_The_Refusal_When_The_Credit_Is_Too_Little()
        {
            var app = Open("GoToAvailablePromotions");
            // Confirming without ticking the conditions gives a toast and no charge.
            Assert.Contains("toast: Per attivare l'offerta accetta le condizioni", app.Run("tap btnAvailablePromotionActivate#3", "tap btnConfirm"));

            // With the conditions accepted, the backend refuses, and the credit stays at the
            // seeded 12.5.
            Assert.Contains("Credito insufficiente: servono 19,90€", app.Run("tap cbConditionAcceptance", "tap btnConfirm"));
            Assert.Equal(12.5, Credit(Backend.Sim1));
        }

        [Fact]
        public void Renewing_Early_Charges_The_Credit_And_Moves_The_Expiry_Share_Sends_The_Share_Intent()
        {
            var app = Open("GoToActivePromotions");
            Assert.Contains("tvPromotionTitle TextView \"Smart 50\"", app.Screen);
            Assert.Contains("tvLabelValueValue TextView \"850 min di 1000 min\"", app.Screen);
            // Share goes out as a chooser intent.
            Assert.Contains("intent: android.intent.action.CHOOSER", app.Run("tap ibSharePromotion"));

            app.Run("tap btnPromotionRenews");
            Assert.Contains("confirmation_dialog_tv_information_title TextView \"Smart 50\"", app.Screen);
            app.Run("tap confirmation_dialog_btn_continue");
            // The renewal charges 7.9, so 12.5 − 7.9 = 4.6, compared to 2 decimal places to absorb
            // floating-point error.
            Assert.Equal(12.5 - 7.9, Credit(Backend.Sim1), 2);

            Device.Post(() => Device.Top.GetType().GetMethod("GoToActivePromotions").Invoke(Device.Top, null));
            var deactivation = app.Run("screen", "tap btnPromotionDeactivation");
            // The reopened deactivation detail shows the new expiry, 30 days from today, as
            // dd/MM/yyyy.
            Assert.Contains($"\"{DateTime.Today.AddDays(30):dd/MM/yyyy}\"", deactivation);
        }

        [Fact]
        public void A_Suspended_Promotion_Shows_The_Suspended_Promotion_Text()
        {
            var app = Open("GoToActivePromotions");
            // Selection and navigation happen in one posted action, so the section opens with the
            // second line already selected.
            Device.Post(() =>
            {
                SelectSim(Backend.Sim2);
                Device.Top.GetType().GetMethod("GoToActivePromotions").Invoke(Device.Top, null);
            });
            app.Run("screen");
            Assert.Contains("tvPromotionTitle TextView \"Giga 100\"", app.Screen);
            // A suspended promotion has no details button. Its own suspended button opens the
            // reason.
            Assert.DoesNotContain("btnPromotionDetails", app.Screen);

            var dialog = app.Run("tap btnPromotionSuspended");
            Assert.Contains("La promozione è sospesa perché il credito non bastava per il rinnovo", dialog);
        }

        [Fact]
        public void Deactivating_A_Promotion_Removes_It_From_The_Active_List()
        {
            JsonArray promos = (JsonArray)Backend.State.FindSim(Backend.Sim1)["promos"];
            // Adds an active weekend promo straight to the backend, dated today, renewing in 30
            // days, with nothing used. Dispose restores the seeded promos, which removes it.
            promos.Add(new JsonObject { ["id"] = "PR-WEEKEND", ["activationDate"] = DateTime.Today.ToString("s"), ["renewDate"] = DateTime.Today.AddDays(30).ToString("s"), ["used"] = new JsonObject() });
            var app = Open("GoToActivePromotions");
            Assert.Contains("\"Weekend Voce\"", app.Screen);

            // #2 is the second active promotion, the one added above.
            app.Run("tap btnPromotionDeactivation#2");
            Assert.Contains("fragment_yourpromotion_deactivationdetails_promotion_title TextView \"Weekend Voce\"", app.Screen);
            app.Run("tap fragment_yourpromotion_deactivationdetails_btn_deactivenow", "tap confirmation_dialog_btn_continue");

            // Confirming the deactivation returns to the dashboard.
            Assert.Contains("== MainActivity", app.Screen);
            Assert.DoesNotContain("\"Weekend Voce\"", app.Screen);
            // Deactivation writes a log entry for the promo id on the backend.
            Assert.Contains(Backend.State.FindSim(Backend.Sim1)["promotionLog"].AsArray(), l => l["promoId"].ToString() == "PR-WEEKEND");
        }

        [Fact]
        public void Buying_An_AddOn_Charges_The_Credit_And_Shows_It_Among_The_Active_AddOns()
        {
            var app = Open("GoToActivePromotions");
            app.Run("tap btnPromotionAddOns", "tap btnAddonsChannelInternet");
            Assert.Contains("== PromotionCustomizationActivity", app.Screen);
            // Activating with no package chosen gives a toast.
            Assert.Contains("toast: Scegli un pacchetto", app.Run("tap btnActiveAddon"));

            // The second row is the 20 GB package.
            app.Run("tap addon_activation_row#2");
            Assert.Contains("tvAddonQuantity TextView \"20 GB\"", app.Screen);
            app.Run("tap btnActiveAddon", "tap confirmation_dialog_btn_continue");
            Assert.Contains("toast: Pacchetto attivato", app.Screen);
            // The package costs 6, so 12.5 − 6 = 6.5.
            Assert.Equal(12.5 - 6, Credit(Backend.Sim1), 2);

            var deactivation = app.Run("back", "tap btnPromotionDeactivation");
            // The bought add-on appears in the promotion's deactivation detail.
            Assert.Contains("cellTxtAmountLabel TextView \"20 GB\"", deactivation);
        }

        [Fact]
        public void Deactivating_An_AddOn_Asks_Which_One_And_Removes_It()
        {
            var app = Open("GoToActivePromotions");
            Device.Post(() =>
            {
                SelectSim(Backend.Sim2);
                Device.Top.GetType().GetMethod("GoToActivePromotions").Invoke(Device.Top, null);
            });
            app.Run("screen", "tap btnPromotionDeactivation");
            // The second line's seeded 5 GB add-on is listed.
            Assert.Contains("cellTxtAmountLabel TextView \"5 GB\"", app.Screen);
            // Deactivating before choosing a row gives a toast.
            Assert.Contains("toast: Scegli il pacchetto da disattivare", app.Run("tap fragment_yourpromotion_deactivationdetails_btn_deactivate_addon"));

            // Picks the only add-on row, deactivates it and confirms.
            app.Run("tap addons_deactivation_row", "tap fragment_yourpromotion_deactivationdetails_btn_deactivate_addon", "tap confirmation_dialog_btn_continue");
            Assert.DoesNotContain("cellTxtAmountLabel", app.Screen);
            // The second line's add-ons on the backend end up empty.
            Assert.Empty(Backend.State.FindSim(Backend.Sim2)["addOns"].AsArray());
        }
    }
}
