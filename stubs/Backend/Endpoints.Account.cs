// Stand-in for the operator's backend: login, home, the user's profile, SIMs, cards, notifications, widgets and content.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using static RenlaRia.Backend.BackendState;

namespace RenlaRia.Backend
{
    public static partial class BackendServer
    {
        // The answer that signs an account in (login, a linked social account, a credential reset).
        private static JsonObject LoginAnswer(Call c, JsonObject user, string token, string widgetToken) => new JsonObject
        {
            ["cf"] = Str(user["cf"]), ["screenName"] = Str(user["screenName"]), ["foundSelfCareUser"] = true, ["impersonificazione"] = false,
            ["tokenAuthentication"] = token, ["tokenWidget"] = widgetToken, ["expiresIn"] = Num(c.State.Data["expiresIn"]),
            ["defaultNumber"] = Str(user["defaultNumber"]), ["sim"] = Str(user["defaultNumber"]), ["uuid"] = Str(user["uuid"]),
            ["numeriRegistrati"] = Array(List(user, "sims").Select(s => new JsonObject { ["numero"] = Str(s["phone"]), ["nickname"] = Str(s["nickName"]) })),
            ["changePasswordRequired"] = Bool(user["changePasswordRequired"]), ["isLite"] = false, ["enableLiteLogin"] = false,
        };

        private static void MapAccount(WebApplication app)
        {
            // Login and content before login
            Post(app, "login", Auth.None, c =>
            {
                var (user, token, widgetToken) = c.State.Login(c.Arg("username"), c.Arg("password"));
                return LoginAnswer(c, user, token, widgetToken);
            });
            Post(app, "logout", Auth.Bearer, c =>
            {
                c.State.Logout(c.Request.Headers.Authorization.ToString().Replace("Bearer ", ""));
                return new JsonObject { ["message"] = $"Arrivederci {Str(c.User["screenName"])}" };
            });
            Get(app, "carousel", Auth.None, c => Wrap(c.State.Seed("carousel").Select(e => e.DeepClone())));
            Get(app, "faq", Auth.None, c => Wrap(c.State.Seed("faq").Select(e => e.DeepClone())));
            Get(app, "configs/streetTypes", Auth.None, c => Wrap(c.State.Seed("streetTypes").Select(e => e.DeepClone())));
            Get(app, "store/apps", Auth.Bearer, c => Wrap(c.State.Seed("storeApps").Select(e => e.DeepClone())));
            Get(app, "users/me/popupUpdate", Auth.Bearer, c => c.State.Copy("popupUpdate"));
            Get(app, "migration/available", Auth.Bearer, c =>
            {
                var info = c.State.Copy("globalInfo").AsObject();
                info["userDaMigrare"] = List(c.User, "sims").Any(s => Bool(s["toMigrate"]));
                info["enablePayPal"] = true;
                return info;
            });
            Get(app, "migration/details", Auth.Bearer, c => new JsonObject
            {
                ["entriesSim"] = Array(List(c.User, "sims").Select(s => new JsonObject
                {
                    ["sim"] = Str(s["phone"]), ["nickname"] = Str(s["nickName"]), ["statoMigrazione"] = Bool(s["toMigrate"]) ? "STATO_SIM_DA_MIGRARE" : "STATO_SIM_MIGRATA",
                    ["descrizione"] = Bool(s["toMigrate"]) ? "Passa alla nuova SIM in negozio" : "La SIM è già sulla nuova rete",
                })),
                ["entriesFaq"] = new JsonArray(),
            });

            // Home, credit and widgets
            Get(app, "home", Auth.Bearer, Home);
            Get(app, "home/swipe", Auth.Bearer, Home);
            Get(app, "balance", Auth.Bearer, c =>
            {
                var sim = c.Sim;
                var secondaries = List(sim, "walletSecondaries").Count;
                var isSecondary = c.State.AllSims.Any(s => List(s, "walletSecondaries").Any(p => Str(p) == Str(sim["phone"])));
                return new JsonObject
                {
                    ["sim"] = Str(sim["phone"]), ["simPrincipale"] = secondaries > 0, ["simSecondaria"] = isSecondary, ["visualizzazioneStandard"] = secondaries == 0 && !isSecondary, ["simSecondarieAssociate"] = secondaries,
                    ["popupFiglia"] = isSecondary ? "Questa SIM usa il credito condiviso della SIM principale" : null,
                    // The total first, then the parts that make it up: here the main credit alone.
                    ["listCrediti"] = new JsonArray(new JsonObject { ["type"] = "CREDITO", ["label"] = "Credito residuo", ["value"] = Amount(Num(sim["credit"])) },
                        new JsonObject { ["type"] = "PRINCIPALE", ["label"] = "Credito principale", ["value"] = Amount(Num(sim["credit"])) }),
                };
            });
            Get(app, "widget/counters", Auth.Widget, Widget);
            Get(app, "widget/counters/manual", Auth.Widget, Widget);

            // Profile and settings
            Get(app, "users/me", Auth.Bearer, c => new JsonObject
            {
                ["avatar"] = c.User["avatar"]?.DeepClone(), ["registry"] = c.User["registry"]?.DeepClone(), ["preferences"] = c.User["preferences"]?.DeepClone(),
                ["contacts"] = c.User["contacts"]?.DeepClone(), ["alertsLogin"] = c.User["alerts"]?.DeepClone(),
                ["residentialAddress"] = new JsonObject { ["label"] = "Indirizzo di residenza", ["value"] = FormatAddress(c.User), ["fields"] = c.User["address"]?.DeepClone() },
            });
            Put(app, "users/me/contacts", Auth.Bearer, c =>
            {
                foreach (var contact in List(c.Body, "contacts"))
                {
                    var key = Str(contact["key"]);
                    var value = Str(contact["value"]);
                    if (key == "email" && (value == null || !value.Contains('@')))
                    {
                        throw new ApiException(400, "Indirizzo e-mail non valido");
                    }
                    var stored = List(c.User, "contacts").FirstOrDefault(e => Str(e["key"]) == key);
                    if (stored == null)
                    {
                        List(c.User, "contacts").Add(contact.DeepClone());
                    }
                    else
                    {
                        stored["value"] = value;
                    }
                }
                return null;
            });
            Put(app, "users/me/address", Auth.Bearer, c =>
            {
                var fields = List(c.Body, "fields");
                if (fields.Any(f => string.IsNullOrWhiteSpace(Str(f["value"]))) || !c.State.Seed("streetTypes").Any(t => Str(t["key"]) == Str(fields.FirstOrDefault(f => Str(f["key"]) == "street_type")?["value"])))
                {
                    throw new ApiException(400, "Indirizzo incompleto");
                }
                // The fields sent replace those of the same key; the others (postcode, city, ...) stay.
                var address = List(c.User, "address");
                foreach (var f in fields)
                {
                    var stored = address.FirstOrDefault(e => Str(e["key"]) == Str(f["key"]));
                    if (stored == null) address.Add(f.DeepClone()); else stored["value"] = Str(f["value"]);
                }
                return new JsonObject { ["formattedAddress"] = FormatAddress(c.User) };
            });
            Put(app, "users/me/alerts", Auth.Bearer, c =>
            {
                c.User["alerts"] = new JsonObject { ["sms"] = c.Body["sms"]?.DeepClone(), ["mail"] = c.Body["mail"]?.DeepClone() };
                return null;
            });
            Put(app, "users/me/picture", Auth.Bearer, c =>
            {
                // The request body is not read: the stub only stores a new avatar URL, made unique
                // by a NewId number, and a timestamp.
                c.User["avatar"] = new JsonObject { ["url"] = $"{c.BaseUrl}/avatar/{Str(c.User["uuid"])}-{c.State.NewId("")}.png", ["timestamp"] = DateTime.UtcNow.ToString("s") };
                return null;
            });
            Put(app, "users/me/password", Auth.Bearer, c =>
            {
                if (Str(c.User["password"]) != c.Arg("passwordOld") || (c.Arg("passwordNew") ?? "").Length < 8)
                {
                    throw new ApiException(400, "Password attuale errata o nuova password troppo corta");
                }
                c.User["password"] = c.Arg("passwordNew");
                return null;
            });

            // SIM lines
            Get(app, "users/me/simList", Auth.Bearer, c => Wrap(List(c.User, "sims").Select(s => SimDto(c, s.AsObject())), "listSim"));
            Put(app, "users/me/simList/nickname", Auth.Bearer, c =>
            {
                c.Sim["nickName"] = string.IsNullOrWhiteSpace(c.Arg("nickName")) ? throw new ApiException(400, "Il nome non può essere vuoto") : c.Arg("nickName").Trim();
                return null;
            });
            Put(app, "users/me/simList/alerts", Auth.Bearer, c =>
            {
                var sim = c.Sim;
                sim["alerts"] = new JsonObject
                {
                    ["sms"] = new JsonObject { ["enable"] = Bool(c.Body["smsAlert"]), ["sim"] = Str(sim["phone"]) },
                    ["mail"] = new JsonObject { ["enable"] = Bool(c.Body["mailAlert"]), ["emailAddress"] = Str(List(c.User, "contacts").FirstOrDefault(e => Str(e["key"]) == "email")?["value"]) },
                };
                return null;
            });
            Put(app, "users/me/simList/default", Auth.Bearer, c =>
            {
                c.User["defaultNumber"] = Str(c.Sim["phone"]);
                return new JsonObject { ["sim"] = Str(c.User["defaultNumber"]) };
            });
            Delete(app, "users/me/simList", Auth.Bearer, c =>
            {
                var sim = c.Sim;
                if (List(c.User, "sims").Count == 1)
                {
                    throw new ApiException(409, "Non puoi rimuovere l'unica SIM del profilo");
                }
                List(c.User, "sims").Remove(sim);
                c.State.Seed("otherSims").Add(sim);
                if (Str(c.User["defaultNumber"]) == Str(sim["phone"]))
                {
                    c.User["defaultNumber"] = Str(List(c.User, "sims")[0]["phone"]);
                }
                return null;
            });
            Get(app, "users/me/simList/notAssociated", Auth.Bearer, c => new JsonObject
            {
                ["list"] = Array(c.State.Seed("otherSims").Where(s => Str(s["cf"]) == Str(c.User["cf"])).Select(s => new JsonObject { ["phone"] = Str(s["phone"]) })),
                ["description"] = new JsonObject { ["testoDescription"] = "Queste SIM sono intestate a te ma non sono ancora nel tuo profilo", ["linkInfo"] = $"{c.BaseUrl}/info/sim", ["labelLink"] = "Scopri di più" },
            });
            Post(app, "users/me/simList/association/sendSms", Auth.Bearer, c =>
            {
                var phone = c.Arg("phoneNumber");
                var sim = c.State.Seed("otherSims").FirstOrDefault(s => Str(s["phone"]) == phone);
                if (sim == null || Str(sim["cf"]) != Str(c.User["cf"]))
                {
                    throw new ApiException(404, List(c.User, "sims").Any(s => Str(s["phone"]) == phone) ? "La SIM è già nel tuo profilo" : "Il numero non è intestato a te");
                }
                c.State.SendSmsCode(phone);
                return new JsonObject { ["sim"] = phone };
            });
            Post(app, "users/me/simList/association/complete", Auth.Bearer, c =>
            {
                var phone = c.Arg("phoneNumber");
                var sim = c.State.Seed("otherSims").FirstOrDefault(s => Str(s["phone"]) == phone)?.AsObject();
                if (sim == null || !c.State.CheckSmsCode(phone, c.Arg("codiceSms")))
                {
                    throw new ApiException(400, "Codice di verifica non valido");
                }
                c.State.Seed("otherSims").Remove(sim);
                List(c.User, "sims").Add(sim);
                return new JsonObject { ["sim"] = phone, ["newSim"] = SimDto(c, sim) };
            });

            // Payment cards
            Get(app, "users/me/creditCards", Auth.Bearer, c => Wrap(List(c.User, "cards").Select(e => e.DeepClone()), "listaCarte"));
            Delete(app, "users/me/creditCards", Auth.Bearer, c =>
            {
                var card = Card(c, c.Arg("contractId"));
                List(c.User, "cards").Remove(card);
                foreach (var sim in List(c.User, "sims").Where(s => Str(s["automatic"]?["contractId"]) == Str(card["contractId"])))
                {
                    sim["automatic"] = null;
                }
                return null;
            });
            Get(app, "users/me/creditCards/registrationUrl", Auth.Bearer, c => CardRegistration(c, false));
            Get(app, "users/me/paypal/registrationUrl", Auth.Bearer, c => CardRegistration(c, true));
            Get(app, "users/me/creditCards/registrationResult", Auth.Bearer, c =>
            {
                var payment = c.State.Payment(c.User, c.Arg("idPayment"));
                var paid = Bool(payment["paid"]);
                return new JsonObject
                {
                    ["esitoPagamento"] = paid ? "OK" : "KO", ["PaymentSuccessfullCompleted"] = paid,
                    ["creditCard"] = paid ? Card(c, Str(payment["contractId"])).DeepClone() : null,
                };
            });

            // Notifications
            Get(app, "firebase/listaNotifiche", Auth.Bearer, c =>
            {
                var list = List(c.User, "notifications");
                return new JsonObject
                {
                    ["numeroTotale"] = list.Count, ["numeroLette"] = list.Count(n => Bool(n["read"])), ["numeroNonLette"] = list.Count(n => !Bool(n["read"])),
                    ["list"] = Array(list.Select((n, i) => new JsonObject
                    {
                        ["pushNotificationLoggerId"] = Str(n["id"]), ["dataInvio"] = Date(n["date"]).ToString("dd/MM/yyyy HH:mm"), ["titolo"] = Str(n["title"]),
                        ["message"] = Str(n["body"]), ["position"] = i, ["countTotale"] = list.Count, ["letta"] = Bool(n["read"]), ["click_action"] = Str(n["clickAction"]),
                    })),
                };
            });
            Post(app, "firebase/leggiNotifica", Auth.Bearer, c =>
            {
                Notification(c, c.Arg("pushnotificationloggerid"))["read"] = true;
                return new JsonObject { ["idNotificaLetta"] = c.Arg("pushnotificationloggerid"), ["updateEseguito"] = true };
            });
            Delete(app, "firebase/cancellaNotifica", Auth.Bearer, c =>
            {
                List(c.User, "notifications").Remove(Notification(c, c.Arg("pushnotificationloggerid")));
                return new JsonObject { ["idNotificaEliminata"] = c.Arg("pushnotificationloggerid") };
            });
            Post(app, "notifications/history", Auth.Bearer, c => Wrap(List(c.User, "notifications")
                .Where(n => c.Body?["timestamp"] == null || Date(n["date"]) > Date(c.Body["timestamp"]))
                .Select(n => new JsonObject
                {
                    ["id"] = Str(n["id"]), ["title"] = Str(n["title"]), ["body"] = Str(n["body"]), ["timestamp"] = Str(n["date"]),
                    ["isRead"] = Bool(n["read"]), ["isRemoved"] = false, ["notificationType"] = Str(n["clickAction"]),
                })));
            Put(app, "notifications", Auth.Bearer, c =>
            {
                Notification(c, c.Arg("id"))["read"] = Bool(c.Body?["isRead"]);
                return null;
            });
            Post(app, "firebase/registrazione", Auth.Bearer, c =>
            {
                c.State.SimOf(c.User, c.Arg("preferedNumber"));
                List(c.User, "pushTokens").Add(new JsonObject { ["token"] = c.Arg("token"), ["sim"] = c.Arg("preferedNumber") });
                return null;
            });
            Post(app, "firebase/confermalettura", Auth.Bearer, c =>
            {
                Notification(c, c.Arg("idMessage"))["read"] = true;
                return null;
            });
            Delete(app, "firebase/cancella", Auth.Bearer, c =>
            {
                var tokens = List(c.User, "pushTokens");
                foreach (var token in tokens.Where(t => Str(t["token"]) == c.Arg("token")).ToList())
                {
                    tokens.Remove(token);
                }
                return null;
            });
        }

        #region Builders

        private static string FormatAddress(JsonObject user)
        {
            string Field(string key) => Str(List(user, "address").FirstOrDefault(f => Str(f["key"]) == key)?["value"]);
            return $"{Field("street_type")} {Field("street")} {Field("street_number")}, {Field("zip")} {Field("city")}".Trim();
        }

        private static JsonObject SimDto(Call c, JsonObject sim)
        {
            var plan = c.State.Seed("tariffPlans").FirstOrDefault(p => Str(p["id"]) == Str(sim["tariffPlan"]));
            return new JsonObject
            {
                ["phone"] = Str(sim["phone"]), ["nickName"] = Str(sim["nickName"]), ["simDefault"] = Str(sim["phone"]) == Str(c.User["defaultNumber"]),
                ["activationDate"] = Str(sim["activationDate"]), ["expirationDate"] = Str(sim["expirationDate"]), ["puk1"] = Str(sim["puk1"]),
                ["tariffPlan"] = plan?.DeepClone(), ["alertsAltreOperazioni"] = sim["alerts"]?.DeepClone(),
            };
        }

        private static JsonObject Card(Call c, string contractId) => List(c.User, "cards").FirstOrDefault(e => Str(e["contractId"]) == contractId)?.AsObject() ?? throw new ApiException(404, "Carta non trovata");

        private static JsonObject Notification(Call c, string id) => List(c.User, "notifications").FirstOrDefault(n => Str(n["id"]) == id)?.AsObject() ?? throw new ApiException(404, "Notifica non trovata");

        private static JsonObject CardRegistration(Call c, bool paypal)
        {
            var sim = c.State.SimOf(c.User, c.Arg("numero"));
            if (!c.State.Seed("rechargeAmounts").Any(a => Str(a) == c.Arg("taglio")) || !c.State.Seed("thresholds").Any(a => Str(a) == c.Arg("soglia")))
            {
                throw new ApiException(400, "Taglio o soglia non disponibili");
            }
            var id = c.State.NewPayment(new JsonObject { ["kind"] = "card", ["user"] = Str(c.User["username"]), ["phone"] = Str(sim["phone"]), ["taglio"] = c.Arg("taglio"), ["soglia"] = c.Arg("soglia"), ["paypal"] = paypal });
            // The link points under the stub's own base URL. No charge happens and the payment
            // stays unpaid until a test calls MarkPaid with this id. Until then,
            // registrationResult answers "KO" with a null card.
            return new JsonObject { ["url"] = $"{c.BaseUrl}/payment?idPayment={id}" };
        }

        /// <summary>Per channel, the allowance left and total over the SIM's active promotions.</summary>
        private static (string Channel, double Left, double Total)[] Counters(Call c, JsonObject sim, JsonObject onlyPromo = null) => Channels
            .Select(ch => (ch, List(sim, "promos").Where(p => onlyPromo == null || p == onlyPromo).Select(p => c.State.Allowance(sim, p.AsObject(), ch)).ToList()))
            .Where(x => x.Item2.Sum(a => a.Total) > 0)
            .Select(x => (x.ch, x.Item2.Sum(a => a.Total - a.Used), x.Item2.Sum(a => a.Total))).ToArray();

        // The dashboard's footer row of a promotion that is suspended or ends at its renewal (null for one that goes on), with the dialog it opens.
        private static JsonObject FooterStatus(Call c, JsonObject active)
        {
            var suspended = Bool(active["suspended"]);
            if (!suspended && !Bool(active["scheduledDeactivation"]))
            {
                return null;
            }
            return new JsonObject
            {
                ["labelHome"] = suspended ? "Promozione sospesa: " : $"Scade il {Date(active["renewDate"]):dd/MM/yyyy}: ", ["detailSubtitle"] = Str(c.State.Promo(Str(active["id"]))["title"]),
                ["labelLink"] = "Dettagli", ["showLink"] = true, ["detailTitle"] = suspended ? "Promozione sospesa" : "Promozione in scadenza",
                ["detailBody"] = suspended ? Str(c.State.Data["suspendedPromoText"]) : "La promozione non si rinnoverà alla scadenza: scopri le altre offerte.",
                ["detailButtonTitle"] = suspended ? "Ricarica" : "Scopri le offerte", ["detailButtonActionType"] = suspended ? "top_up" : "available_promotions",
            };
        }

        private static JsonObject Home(Call c)
        {
            var sim = c.Sim;
            var promos = List(sim, "promos").Select(p => p.AsObject()).ToList();
            JsonObject Item(JsonObject active)
            {
                var promo = active == null ? null : c.State.Promo(Str(active["id"]));
                return new JsonObject
                {
                    ["title"] = promo == null ? "Nessuna promozione attiva" : Str(promo["title"]),
                    ["subtitle"] = active == null ? $"Credito {Amount(Num(sim["credit"]))["value"]}€" : $"Si rinnova il {Date(active["renewDate"]):dd/MM/yyyy}",
                    ["hasRenewsNow"] = active != null && Num(sim["credit"]) >= Num(promo["cost"]),
                    ["renewablePromos"] = Array(active == null ? Enumerable.Empty<JsonNode>() : new[] { ActivePromotion(c, sim, active) }),
                    ["hasOtherPromotions"] = c.State.Seed("promotions").Count > promos.Count, ["showButtonRegalaGiga"] = CanGift(c, sim) == null, ["labelButtonRegalaGiga"] = "Regala Giga",
                    ["counters"] = Array(active == null ? Enumerable.Empty<JsonNode>() : Counters(c, sim, active).Select(x => new JsonObject
                    {
                        ["addOnAttivi"] = List(sim, "addOns").Any(a => Str(a["promoId"]) == Str(active["id"]) && Str(c.State.AddOn(Str(a["id"]))["channelType"]) == x.Channel),
                        ["addOnAttivabili"] = c.State.Seed("addOns").Any(a => Str(a["channelType"]) == x.Channel), ["counterDisabilitato"] = false, ["channelType"] = x.Channel,
                        ["counter"] = new JsonObject
                        {
                            ["labelSx"] = new JsonObject { ["list"] = new JsonArray(new JsonObject { ["value"] = Quantity(x.Channel, x.Left), ["bold"] = true }) },
                            ["labelDx"] = "di " + Quantity(x.Channel, x.Total), ["value"] = (int)Math.Round(100 * x.Left / x.Total),
                        },
                    })),
                    ["footerStatusObject"] = active != null && FooterStatus(c, active) is JsonObject footer ? new JsonArray(footer) : new JsonArray(),
                };
            }
            return new JsonObject
            {
                ["sim"] = Str(sim["phone"]), ["dataAggiornamento"] = DateTime.Now.ToString("dd/MM/yyyy HH:mm"), ["showBannerInternalLink"] = MigrationBanner(c) != null, ["bannerInternalLink"] = MigrationBanner(c),
                ["swipeUno"] = new JsonObject { ["list"] = Array(promos.Count == 0 ? new[] { Item(null) } : promos.Select(Item)), ["welcomeUsaDefined"] = false, ["welcomeSwissDefined"] = false },
                ["swipeDue"] = new JsonObject
                {
                    ["listPromo"] = Array(promos.Select(active =>
                    {
                        var promo = ActivePromotion(c, sim, active);
                        promo["idPromo"] = Str(active["id"]);
                        promo["titolo"] = Str(promo["title"]);
                        promo["costoRinnovo"] = promo["cost"]?.DeepClone();
                        promo["listaSezioni"] = new JsonArray(new JsonObject
                        {
                            ["labelSx"] = "Traffico residuo", ["labelDx"] = "",
                            ["rows"] = Array(Counters(c, sim, active).Select(x => new JsonObject { ["labelSx"] = x.Channel, ["labelDx"] = $"{Quantity(x.Channel, x.Left)} di {Quantity(x.Channel, x.Total)}" })),
                        });
                        return promo;
                    })),
                },
            };
        }

        private static JsonObject Widget(Call c)
        {
            var sim = c.Sim;
            return new JsonObject
            {
                ["sim"] = Str(sim["phone"]), ["nickname"] = Str(sim["nickName"]), ["balance"] = Amount(Num(sim["credit"])), ["footerStatusLabel"] = new JsonArray($"Aggiornato alle {DateTime.Now:HH:mm}",
                    List(sim, "promos").Select(p => FooterStatus(c, p.AsObject())).FirstOrDefault(f => f != null) is JsonObject f ? Str(f["labelHome"]) + Str(f["detailSubtitle"]) : "Linea attiva"),
                ["counters"] = Array(Counters(c, sim).Select(x => new JsonObject
                {
                    ["channelType"] = x.Channel, ["addOnAttivi"] = false, ["addOnAttivabili"] = true, ["counterDisabilitato"] = false,
                    ["counterInfo"] = new JsonObject { ["labelSx"] = Quantity(x.Channel, x.Left), ["labelDx"] = "di " + Quantity(x.Channel, x.Total), ["value"] = (int)Math.Round(100 * x.Left / x.Total) },
                })),
            };
        }

        #endregion
    }
}
