// Stand-in for the operator's backend: its data (users, SIMs, credit, catalogue...) kept in memory,
// seeded from seed.json, and the rules that change it. Only a test's own call may mark a payment paid.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace RenlaRia.Backend
{
    /// <summary>A business error, answered with the error envelope.</summary>
    public class ApiException : Exception
    {
        public int Code { get; }

        public ApiException(int code, string message) : base(message)
        {
            Code = code;
        }
    }

    public sealed class BackendState
    {
        public static readonly CultureInfo It = CultureInfo.GetCultureInfo("it-IT");
        public static readonly string[] Channels = { "voce", "sms", "internet" };

        private readonly Dictionary<string, (JsonObject User, DateTime Expiry)> tokens = new Dictionary<string, (JsonObject, DateTime)>();
        private readonly Dictionary<string, JsonObject> widgetTokens = new Dictionary<string, JsonObject>();
        private readonly Dictionary<string, string> smsCodes = new Dictionary<string, string>();
        private readonly Random random = new Random();
        private int nextId = 1000;

        public JsonObject Data { get; }

        public object Lock { get; } = new object();

        public BackendState(string seedPath)
        {
            Data = JsonNode.Parse(File.ReadAllText(seedPath)).AsObject();
            ResolveDaysAgo(Data);
        }

        // Seed entries give dates as "daysAgo" (-> "date") or "xxxDaysAgo" (-> "xxx"), fractions for the time of day, so that they stay recent.
        private static void ResolveDaysAgo(JsonNode node)
        {
            foreach (var child in node is JsonObject o ? o.Select(p => p.Value).ToList() : node is JsonArray a ? a.ToList() : new List<JsonNode>())
            {
                ResolveDaysAgo(child);
            }
            foreach (var key in (node as JsonObject)?.Select(p => p.Key).Where(k => k.EndsWith("aysAgo")).ToList() ?? new List<string>())
            {
                node[key == "daysAgo" ? "date" : key.Substring(0, key.Length - 7)] = DateTime.Today.AddDays(-Num(node[key])).ToString("s");
            }
        }

        #region Helpers

        public static double Num(JsonNode n) => n == null ? 0 : double.Parse(n.ToString().Replace(',', '.'), CultureInfo.InvariantCulture);

        public static string Str(JsonNode n) => n?.ToString();

        public static bool Bool(JsonNode n) => n?.ToString() == "true";

        public static DateTime Date(JsonNode n) => DateTime.Parse(n.ToString(), CultureInfo.InvariantCulture);

        public static JsonObject Amount(double value) => new JsonObject { ["value"] = value.ToString("0.00", It), ["currency"] = "€" };

        public static JsonArray Array(IEnumerable<JsonNode> items) => new JsonArray(items.ToArray());

        public static JsonArray List(JsonNode parent, string key) => (parent[key] ??= new JsonArray()).AsArray();

        public JsonArray Seed(string key) => List(Data, key);

        public JsonNode Copy(string key) => Data[key]?.DeepClone();

        public string NewId(string prefix) => prefix + (++nextId);

        #endregion

        #region Users and tokens

        public IEnumerable<JsonObject> Users => Seed("users").Select(u => u.AsObject());

        public IEnumerable<JsonObject> AllSims => Users.SelectMany(u => List(u, "sims")).Concat(Seed("otherSims")).Select(s => s.AsObject());

        public JsonObject FindSim(string phone) => AllSims.FirstOrDefault(s => Str(s["phone"]) == phone);

        public JsonObject OwnerOf(JsonObject sim) => Users.FirstOrDefault(u => List(u, "sims").Contains(sim));

        public (JsonObject User, string Token, string WidgetToken) Login(string username, string password)
        {
            var user = Users.FirstOrDefault(u => Str(u["username"]) == username);
            if (user == null || Str(user["password"]) != password)
            {
                throw new ApiException(401, "Username o password non corretti");
            }
            var token = Guid.NewGuid().ToString("N");
            var widgetToken = Guid.NewGuid().ToString("N");
            tokens[token] = (user, DateTime.UtcNow.AddSeconds(Num(Data["expiresIn"])));
            widgetTokens[widgetToken] = user;
            return (user, token, widgetToken);
        }

        public void Logout(string token) => tokens.Remove(token ?? "");

        public JsonObject UserByToken(string token) => token != null && tokens.TryGetValue(token, out var t) && t.Expiry > DateTime.UtcNow ? t.User : null;

        public JsonObject UserByWidgetToken(string token) => token != null && widgetTokens.TryGetValue(token, out var user) ? user : UserByToken(token);

        /// <summary>For tests: every issued token expires now, so the next authenticated call gets 401.</summary>
        public void ExpireTokens()
        {
            lock (Lock)
            {
                foreach (var key in tokens.Keys.ToList())
                {
                    tokens[key] = (tokens[key].User, DateTime.UtcNow.AddSeconds(-1));
                }
            }
        }

        public JsonObject SimOf(JsonObject user, string phone)
        {
            phone = string.IsNullOrEmpty(phone) ? Str(user["defaultNumber"]) : phone;
            return List(user, "sims").FirstOrDefault(s => Str(s["phone"]) == phone)?.AsObject() ?? throw new ApiException(404, $"Il numero {phone} non è associato al tuo profilo");
        }

        #endregion

        #region Credit and catalogue

        public JsonObject Promo(string id) => Seed("promotions").FirstOrDefault(p => Str(p["id"]) == id)?.AsObject() ?? throw new ApiException(404, "Promozione non trovata");

        public JsonObject AddOn(string id) => Seed("addOns").FirstOrDefault(p => Str(p["id"]) == id)?.AsObject() ?? throw new ApiException(404, "Pacchetto non trovato");

        public JsonObject ActivePromo(JsonObject sim, string promoId) => List(sim, "promos").FirstOrDefault(p => Str(p["id"]) == promoId)?.AsObject();

        public void Charge(JsonObject sim, double amount)
        {
            if (Num(sim["credit"]) < amount)
            {
                throw new ApiException(402, $"Credito insufficiente: servono {amount.ToString("0.00", It)}€");
            }
            sim["credit"] = Math.Round(Num(sim["credit"]) - amount, 2);
        }

        public void TopUp(JsonObject sim, double amount, string channel)
        {
            sim["credit"] = Math.Round(Num(sim["credit"]) + amount, 2);
            List(sim, "recharges").Add(new JsonObject { ["date"] = DateTime.Now.ToString("s"), ["channel"] = channel, ["amount"] = amount });
        }

        /// <summary>Allowance (total, used) of a channel in one active promotion, add-ons and gifts included.</summary>
        public (double Total, double Used) Allowance(JsonObject sim, JsonObject active, string channel)
        {
            var total = Num(Promo(Str(active["id"]))["allowance"]?[channel]);
            total += List(sim, "addOns").Where(a => Str(a["promoId"]) == Str(active["id"])).Select(a => AddOn(Str(a["id"]))).Where(a => Str(a["channelType"]) == channel).Sum(a => Num(a["quantity"]));
            if (channel == "internet" && total > 0)
            {
                total += Num(active["bonusMb"]);
            }
            return (total, Math.Min(total, Num(active["used"]?[channel])));
        }

        public static string Quantity(string channel, double value) => channel == "voce" ? $"{value:0} min" : channel == "sms" ? $"{value:0} SMS" : value >= 1024 ? (value / 1024).ToString("0.##", It) + " GB" : $"{value:0} MB";

        #endregion

        #region Payments and SMS codes

        public int NewPayment(JsonObject payment)
        {
            var id = ++nextId;
            payment["id"] = id;
            payment["paid"] = false;
            Seed("payments").Add(payment);
            return id;
        }

        public JsonObject Payment(JsonObject user, string id) => Seed("payments").FirstOrDefault(p => Str(p["id"]) == id && Str(p["user"]) == Str(user["username"]))?.AsObject() ?? throw new ApiException(404, "Pagamento non trovato");

        /// <summary>
        /// For tests only (it stands for the billing service's page): marks a payment paid.
        /// A top-up then raises the SIM's credit; a card registration stores the card and the automatic top-up.
        /// </summary>
        public bool MarkPaid(int paymentId)
        {
            lock (Lock)
            {
                var payment = Seed("payments").FirstOrDefault(p => Num(p["id"]) == paymentId)?.AsObject();
                if (payment == null || Bool(payment["paid"]))
                {
                    return false;
                }
                payment["paid"] = true;
                var user = Users.First(u => Str(u["username"]) == Str(payment["user"]));
                var paypal = Bool(payment["paypal"]);
                if (Str(payment["kind"]) == "recharge")
                {
                    TopUp(FindSim(Str(payment["phone"])), Num(payment["amount"]), paypal ? "PayPal" : "Carta di credito");
                }
                if (Str(payment["kind"]) == "card" || Bool(payment["saveCard"]))
                {
                    var card = new JsonObject
                    {
                        ["contractId"] = NewId("CT-"), ["numeroCarta"] = paypal ? Str(user["username"]) + "@paypal" : "************" + random.Next(1000, 9999),
                        ["scadenza"] = DateTime.Today.AddYears(3).ToString("MM/yy"), ["circuito"] = paypal ? "PAYPAL" : "VISA",
                        ["intestatario"] = Str(user["screenName"]), ["brandPayPal"] = paypal,
                    };
                    List(user, "cards").Add(card);
                    payment["contractId"] = card["contractId"]?.DeepClone();
                    if (Str(payment["kind"]) == "card")
                    {
                        SimOf(user, Str(payment["phone"]))["automatic"] = new JsonObject { ["contractId"] = Str(card["contractId"]), ["taglio"] = Str(payment["taglio"]), ["soglia"] = Str(payment["soglia"]) };
                    }
                }
                return true;
            }
        }

        public void SendSmsCode(string phone)
        {
            var code = random.Next(100000, 999999).ToString();
            smsCodes[phone] = code;
            // Nothing is delivered to the phone here: the code is only written to the console and
            // kept in smsCodes, where SmsCodeFor lets a test read it and CheckSmsCode consumes it.
            Console.WriteLine($"[SMS to {phone}] RenlaRia: il tuo codice di verifica è {code}");
        }

        /// <summary>The last code sent by SMS to a number (the server prints it too).</summary>
        public string SmsCodeFor(string phone)
        {
            lock (Lock)
            {
                return smsCodes.TryGetValue(phone, out var code) ? code : null;
            }
        }

        public bool CheckSmsCode(string phone, string code) => code != null && smsCodes.TryGetValue(phone, out var sent) && sent == code && smsCodes.Remove(phone);

        #endregion
    }
}
