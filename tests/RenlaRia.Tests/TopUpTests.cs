/*
 * Exercises the recharge section: single top-up through the web payment page or the saved card,
 * cash-desk bar code and PIN top-ups, automatic top-up and history. Each test checks the screens
 * and also Backend's stored credit, cards and settings. Recharge opens the section by calling a
 * public method of the top activity on the device's thread, as the dashboard does. A page payment
 * stays pending until the test passes the idPayment read from the screen to
 * Backend.State.MarkPaid. xUnit builds a new instance for each test and disposes it afterwards, so
 * before snapshots both SIMs first and Dispose copies the saved fields back.
 */
using System.Linq;
using System.Text.RegularExpressions;
using StandIn;
using Xunit;

namespace RenlaRia.Tests
{
    /// <summary>TopUp: one-off and automatic top-up, saved cards and history, through the app in the host.</summary>
    [Collection("App")]
    public class TopUpTests : System.IDisposable
    {
        // The SIMs as they were before the test, put back after it (other tests count on the seeded credit).
        private readonly System.Text.Json.Nodes.JsonObject[] before = new[] { Backend.Sim1, Backend.Sim2 }.Select(p => (System.Text.Json.Nodes.JsonObject)Backend.State.FindSim(p).DeepClone()).ToArray();

        /// <summary>
        /// Each field of the snapshot is cloned again onto the live SIM, because a JsonNode can
        /// have only one parent. Fields that the test added and the snapshot lacks are left in
        /// place.
        /// </summary>
        public void Dispose()
        {
            foreach (var sim in before)
            {
                var live = Backend.State.FindSim(sim["phone"].ToString());
                foreach (var field in sim.ToList()) live[field.Key] = field.Value?.DeepClone();
            }
        }

        /// <summary>Signs in and opens the recharge section as the dashboard's button does (MainActivity.GoToRecharge / GoToRechargeAuto).</summary>
        static App Recharge(string member = "GoToRecharge")
        {
            var app = new App().SignedIn();
            var main = Device.Top;
            // The call is reflected by name on whatever activity is on top, and Run("screen") then
            // captures the screen it led to.
            Device.Post(() => main.GetType().GetMethod(member).Invoke(main, null));
            app.Run("screen");
            return app;
        }

        /// <summary>
        /// The invariant culture makes a decimal point parse the same way whatever the machine's
        /// culture.
        /// </summary>
        static double Credit(string phone) => double.Parse(Backend.State.FindSim(phone)["credit"].ToString(), System.Globalization.CultureInfo.InvariantCulture);

        [Fact]
        public void Single_Top_Up_On_The_Payment_Page_Stays_Unpaid_Until_Paid_Then_Raises_The_Credit()
        {
            var app = Recharge();
            var credit = Credit(Backend.Sim1);
            // The indices after # count from 1, so text1#2 is the list's second amount, which is
            // 10€ as the next line checks.
            app.Run("tap rechargeSingle_btn_amount", "tap text1#2", "tap rechargeSingle_btn_pay_card");
            Assert.Contains("10,00€ sul numero " + Backend.Sim1, app.Screen);
            var page = app.Run("tap confirmation_dialog_btn_continue");
            Assert.Contains("== RechargeWebviewRegisterActivity", page);

            // Returning from the page before the payment is marked paid shows an unfinished
            // payment and leaves the credit unchanged.
            var screen = app.Run("tap wvParcellizedContent");
            Assert.Contains("Pagamento non completato", screen);
            Assert.Equal(credit, Credit(Backend.Sim1));

            // The whole flow is started again from home to get a fresh payment, whose id is read
            // from the page address on the screen.
            app.Run("tap success_btn_back_to_home", "tap BTN_Recharge", "tap rechargeSingle_btn_amount", "tap text1#2", "tap rechargeSingle_btn_pay_card", "tap confirmation_dialog_btn_continue");
            var id = int.Parse(Regex.Match(app.Screen, @"idPayment=(\d+)").Groups[1].Value);
            Assert.True(Backend.State.MarkPaid(id));
            screen = app.Run("tap wvParcellizedContent");
            Assert.Contains("Ricarica effettuata", screen);
            // The credit rises by exactly the 10€ chosen, once MarkPaid has settled the payment
            // and the page is left.
            Assert.Equal(credit + 10, Credit(Backend.Sim1));
        }

        [Fact]
        public void Single_Top_Up_Tab_Picks_The_Other_Line()
        {
            var app = Recharge();
            // The SIM dropdown lists the second line under its label "Tablet".
            Assert.Contains("text1 TextView \"Tablet  " + Backend.Sim2, app.Run("tap v_sim_dropDown"));
            Assert.Contains("tv_mySimDropDown TextView \"Tablet\"", app.Run("tap text1#2"));
            Assert.Contains("10,00€ sul numero " + Backend.Sim2, app.Run("tap rechargeSingle_btn_amount", "tap text1#2", "tap rechargeSingle_btn_pay_card"));
        }

        [Fact]
        public void Single_Top_Up_Lists_The_Online_Amounts_After_The_Automatic_Thresholds_Were_Shown()
        {
            var app = Recharge("GoToRechargeAuto");
            // The automatic tab's threshold list is shown first, and then the single top-up tab
            // must still offer its own amounts, such as 15,00€.
            app.Run("tap rechargeAutomaticDetail_btn_add", "tap rechargeAutomaticConfiguration_btn_threshold", "tap text1#1", "back", "tap tabs#1");
            Assert.Contains("text1 TextView \"15,00€\"", app.Run("tap rechargeSingle_btn_amount"));
        }

        [Fact]
        public void Single_Top_Up_With_The_Saved_Card_Needs_An_Amount_And_Pays_At_Once()
        {
            const string friend = "3401112233";
            var app = Recharge();
            var credit = Credit(friend);
            // Paying with the saved card before an amount is chosen only asks for an amount.
            Assert.Contains("Scegli l'importo", app.Run("tap rechargeSingle_btn_pay_saved"));
            // A typed number of another line is topped up with the first amount, 5€, as the credit
            // check below shows.
            app.Run("tap chk_boxManual", "type etPhoneNumber " + friend, "tap rechargeSingle_btn_amount", "tap text1#1", "tap rechargeSingle_btn_pay_saved");
            var screen = app.Run("tap confirmation_dialog_btn_continue");
            Assert.Contains("Ricarica effettuata", screen);
            // The saved card appears masked, showing only its last four digits.
            Assert.Contains("success_tv_card_number TextView \"************4242\"", screen);
            Assert.Equal(credit + 5, Credit(friend));
            // The dialog offers the automatic top-up (its last row) to a SIM without one: it opens that tab.
            var last = Regex.Matches(screen, "itemRechargeCompleted_ll_container").Count;
            Assert.Contains("rechargeAutomaticFragmentContainer", app.Run("tap itemRechargeCompleted_ll_container#" + last));
        }

        [Fact]
        public void Cash_Desk_Tab_Creates_The_Bar_Code_For_The_Chosen_Amount()
        {
            var app = Recharge();
            app.Run("tap tabs#3");
            // The bar code button stays disabled until an amount is chosen. The second amount,
            // 20€, is then picked.
            Assert.Contains("(disabled)", app.Screen.Split('\n').First(l => l.Contains("rechargeInCassa_btn_barcode")));
            var screen = app.Run("tap itemRechargeAmount_ll_container#2", "tap rechargeInCassa_btn_barcode");
            Assert.Contains("ricaricare 20€ sul numero " + Backend.Sim1, screen);
            Assert.Contains("/barcode/", screen);
        }

        [Fact]
        public void Pin_Top_Up_Refuses_A_Wrong_Pin_And_Tops_Up_With_A_Valid_One()
        {
            var app = Recharge();
            var credit = Credit(Backend.Sim1);
            app.Run("tap tabs#3", "tap rechargeInCassa_btn_pin");
            Assert.Contains("Inserisci il PIN", app.Run("tap rechargePin_btn_confirm"));
            // A refused PIN must leave the credit untouched; the valid PIN then adds 10.
            Assert.Contains("PIN non valido", app.Run("type rechargePin_et_pin 0000111122223333", "tap rechargePin_btn_confirm"));
            Assert.Equal(credit, Credit(Backend.Sim1));
            Assert.Contains("Ricarica effettuata", app.Run("type rechargePin_et_pin 1111222233334444", "tap rechargePin_btn_confirm"));
            Assert.Equal(credit + 10, Credit(Backend.Sim1));
        }

        [Fact]
        public void Automatic_Top_Up_Is_Edited_Removed_And_Set_Up_Again_On_The_Payment_Page()
        {
            var app = Recharge("GoToRechargeAuto");
            Assert.Contains("Sotto 2 ricarica 10,00", app.Screen);
            // The seeded automatic top-up of the second line changes from 10 to 20 through the
            // fourth list entry, and Backend stores the new amount under "taglio".
            Assert.Contains("Sotto 2 ricarica 20,00", app.Run("tap itemRechargeAutomatic_btn_edit", "tap text1#4"));
            Assert.Equal("20", Backend.State.FindSim(Backend.Sim2)["automatic"]["taglio"].ToString());
            // The operator withdraws the threshold meanwhile: its refusal is shown and the app goes on.
            var thresholds = Backend.State.Seed("thresholds");
            var withdrawn = thresholds[0];
            // The first seeded threshold is removed so that choosing it is refused. The finally
            // block puts it back at the same index for the other tests.
            thresholds.RemoveAt(0);
            try
            {
                var refused = app.Run("tap itemRechargeAutomatic_btn_edit", "tap text1#1");
                Assert.Contains("Taglio o soglia non disponibili", refused);
                Assert.DoesNotContain("crash", refused);
            }
            finally
            {
                thresholds.Insert(0, withdrawn);
            }

            // button1 confirms the removal, after which the list row and Backend's setting are
            // both gone.
            var screen = app.Run("tap itemRechargeAutomatic_btn_remove", "tap button1");
            Assert.DoesNotContain("itemRechargeAutomatic", screen);
            Assert.Null(Backend.State.FindSim(Backend.Sim2)["automatic"]);

            app.Run("tap rechargeAutomaticPreConfigurationButton");
            // An amount cannot be picked before a threshold.
            Assert.Contains("Scegli prima la soglia", app.Run("tap rechargeAutomaticConfiguration_btn_amount"));
            app.Run("tap rechargeAutomaticConfiguration_btn_threshold", "tap text1#2", "tap rechargeAutomaticConfiguration_btn_amount", "tap text1#1");
            screen = app.Run("tap rechargeAutomaticConfiguration_btn_card");
            Assert.Contains("== RechargeWebviewRegisterActivity", screen);
            // A new automatic top-up for the first line is activated only once its page payment is
            // marked paid.
            var id = int.Parse(Regex.Match(screen, @"idPayment=(\d+)").Groups[1].Value);
            Assert.True(Backend.State.MarkPaid(id));
            Assert.Contains("Ricarica automatica attivata", app.Run("tap wvParcellizedContent"));
            Assert.NotNull(Backend.State.FindSim(Backend.Sim1)["automatic"]);
        }

        [Fact]
        public void History_Lists_The_Recharges_Of_The_Period_With_A_New_Pin_Top_Up_And_Checks_The_Dates()
        {
            var app = Recharge();
            app.Run("tap tabs#3", "tap rechargeInCassa_btn_pin", "type rechargePin_et_pin 5555666677778888", "tap rechargePin_btn_confirm");
            // The traffic and costs summary opens it so: the number and the period in the intent, ending today (the whole day).
            var main = Device.Top;
            // RechargeHistoryActivity is looked up by name in the app's assembly. The dates go
            // into the intent as DateTime ticks, starting 60 days back.
            Device.Post(() => main.StartActivity(new Android.Content.Intent(main, main.GetType().Assembly.GetTypes().First(t => t.Name == "RechargeHistoryActivity"))
                .PutExtra("phone_number", Backend.Sim1).PutExtra("start_date", System.DateTime.Today.AddDays(-60).Ticks).PutExtra("end_date", System.DateTime.Today.Ticks)));
            var screen = app.Run("screen");
            Assert.Contains("== RechargeHistoryActivity", screen);
            // The 25,00€ PIN top-up made above must be listed, together with an older 10,00€
            // recharge.
            Assert.Contains("25,00€", screen);
            Assert.Contains("PIN", screen);
            Assert.Contains("10,00€", screen);

            // An end date in the future is refused.
            Assert.Contains("La data di fine non può essere nel futuro", app.Run("tap btnEndDate", "type input 01/01/2099", "tap button1"));
            // Moving the start to 30 days ago keeps the new 25,00€ top-up, and no 20,00€ entry may
            // be listed in this range.
            screen = app.Run("tap btnStartDate", "type input " + System.DateTime.Today.AddDays(-30).ToString("dd/MM/yyyy"), "tap button1");
            Assert.Contains("25,00€", screen);
            Assert.DoesNotContain("20,00€", screen);
        }

        [Fact]
        public void A_Card_Saved_On_The_Payment_Page_Joins_The_Saved_Cards_Only_Once_Paid()
        {
            var app = Recharge();
            // The cards are counted on the first seeded user, who is the signed-in account.
            var cards = Backend.State.Users.First()["cards"].AsArray().Count;
            app.Run("tap rechargeSingle_btn_amount", "tap text1#3", "tap rechargeSingle_cb_save_card", "tap rechargeSingle_btn_pay_card", "tap confirmation_dialog_btn_continue");
            var id = int.Parse(Regex.Match(app.Screen, @"idPayment=(\d+)").Groups[1].Value);
            // Leaving the page without paying adds no card. The card joins the list only when
            // MarkPaid settles the payment.
            app.Run("back");
            Assert.Equal(cards, Backend.State.Users.First()["cards"].AsArray().Count);

            Assert.True(Backend.State.MarkPaid(id));
            Assert.Equal(cards + 1, Backend.State.Users.First()["cards"].AsArray().Count);
        }

        [Fact]
        public void Single_Top_Up_Checks_The_Typed_Number()
        {
            var app = Recharge();
            app.Run("tap chk_boxManual", "tap rechargeSingle_btn_amount");
            // The amount button stays disabled while the manual number is empty.
            Assert.Contains("(disabled)", app.Screen.Split('\n').First(l => l.Contains("rechargeSingle_btn_amount")));
            var screen = app.Run("type etPhoneNumber 3900000000", "tap rechargeSingle_btn_amount", "tap text1#1", "tap rechargeSingle_btn_pay_card");
            // A number that is not a RenlaRia line is refused at payment. button1 closes the
            // message, and a valid number then reaches the payment page.
            Assert.Contains("Il numero non è un numero RenlaRia", screen);
            Assert.Contains("3401112233", app.Run("tap button1", "type etPhoneNumber 3401112233", "tap rechargeSingle_btn_pay_card"));
            Assert.Contains("== RechargeWebviewRegisterActivity", app.Run("tap confirmation_dialog_btn_continue"));
        }
    }
}
