// Stand-in for the operator's backend: promotions, add-ons, top-ups, traffic and costs, GigaRegalo, GigaSpesa and wallet sharing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using static RenlaRia.Backend.BackendState;

namespace RenlaRia.Backend
{
    public static partial class BackendServer
    {
        private static void MapOffers(WebApplication app)
        {
            // Promotions
            Get(app, "promotions/active", Auth.Bearer, c => Wrap(List(c.Sim, "promos").Select(p => ActivePromotion(c, c.Sim, p.AsObject()))));
            Get(app, "promotions/available", Auth.Bearer, AvailablePages);
            Get(app, "promotions/available/swipe", Auth.Bearer, AvailablePages);
            Get(app, "promotions/details", Auth.Bearer, c =>
            {
                var sim = c.Sim;
                var promo = c.State.Promo(c.Arg("promoId"));
                var details = AvailablePromotion(c, sim, promo);
                details["fullDescription"] = Str(promo["description"]) + ". " + Str(promo["conditions"]);
                details["canActive"] = c.State.ActivePromo(sim, Str(promo["id"])) == null && !Bool(details["incompatiblePromo"]) && Num(sim["credit"]) >= Num(promo["cost"]);
                details["tariffsDetails"] = Str(promo["conditions"]);
                details["hasOtherDetails"] = false;
                details["similarPromotions"] = Array(c.State.Seed("promotions").Where(p => Str(p["category"]) == Str(promo["category"]) && p != promo).Select(p => AvailablePromotion(c, sim, p.AsObject())));
                return details;
            });
            Post(app, "promotions/activate", Auth.Bearer, c =>
            {
                var sim = c.Sim;
                var promo = c.State.Promo(c.Arg("promoId"));
                var incompatible = Incompatible(c, sim, promo);
                if (c.State.ActivePromo(sim, Str(promo["id"])) != null || incompatible.Any())
                {
                    throw new ApiException(409, incompatible.Any() ? $"Incompatibile con {string.Join(", ", incompatible)}" : "La promozione è già attiva");
                }
                c.State.Charge(sim, Num(promo["cost"]) + Num(promo["activationCost"]));
                List(sim, "promos").Add(new JsonObject { ["id"] = Str(promo["id"]), ["activationDate"] = DateTime.Today.ToString("s"), ["renewDate"] = DateTime.Today.AddDays(30).ToString("s"), ["used"] = new JsonObject() });
                return null;
            });
            Post(app, "promotions/deactivate", Auth.Bearer, c =>
            {
                var sim = c.Sim;
                var active = c.State.ActivePromo(sim, c.Arg("promoId")) ?? throw new ApiException(404, "La promozione non è attiva");
                if (c.Arg("deactivationMode") == "scheduled")
                {
                    active["scheduledDeactivation"] = true;
                    return null;
                }
                List(sim, "promos").Remove(active);
                foreach (var addOn in List(sim, "addOns").Where(a => Str(a["promoId"]) == c.Arg("promoId")).ToList())
                {
                    List(sim, "addOns").Remove(addOn);
                }
                return null;
            });
            Post(app, "promotions/renew", Auth.Bearer, c =>
            {
                var sim = c.Sim;
                var active = c.State.ActivePromo(sim, c.Arg("promoId")) ?? throw new ApiException(404, "La promozione non è attiva");
                c.State.Charge(sim, Num(c.State.Promo(Str(active["id"]))["cost"]));
                active["used"] = new JsonObject();
                active["bonusMb"] = 0;
                active["scheduledDeactivation"] = false;
                active["suspended"] = false;
                active["renewDate"] = DateTime.Today.AddDays(30).ToString("s");
                return null;
            });
            Post(app, "promotions/log/{kind}", Auth.Bearer, c =>
            {
                List(c.Sim, "promotionLog").Add(new JsonObject { ["promoId"] = c.Arg("promoId"), ["kind"] = c.Arg("kind"), ["date"] = DateTime.Now.ToString("s") });
                return new JsonObject { ["sim"] = Str(c.Sim["phone"]) };
            });
            Get(app, "promotions/suspended/description", Auth.Bearer, c => new JsonObject
            {
                ["descrizione"] = $"{Str(c.State.Data["suspendedPromoText"])} Il tuo credito attuale è {Amount(Num(c.State.SimOf(c.User, null)["credit"]))["value"]}€.",
            });

            // Add-ons
            Get(app, "promotions/addOns", Auth.Bearer, c =>
            {
                var sim = c.Sim;
                var active = c.State.ActivePromo(sim, c.Arg("promoId")) ?? throw new ApiException(404, "La promozione non è attiva");
                var channels = Channels.Where(ch => Num(c.State.Promo(Str(active["id"]))["allowance"]?[ch]) > 0).ToList();
                return new JsonObject
                {
                    ["addOns"] = new JsonObject
                    {
                        ["available"] = Array(c.State.Seed("addOns").Where(a => channels.Contains(Str(a["channelType"]))).Select(a => AddOnDto(a, Num(sim["credit"]) >= Num(a["cost"])))),
                        ["active"] = Array(List(sim, "addOns").Where(a => Str(a["promoId"]) == Str(active["id"])).Select(a => AddOnDto(c.State.AddOn(Str(a["id"])), false))),
                    },
                    ["promotionQuantities"] = Array(channels.Select(ch => new JsonObject { ["channelType"] = ch, ["quantity"] = (int)c.State.Allowance(sim, active, ch).Total })),
                    ["alternativePromotions"] = new JsonArray(),
                };
            });
            Post(app, "promotions/addOns/activate", Auth.Bearer, c =>
            {
                var sim = c.Sim;
                var addOn = c.State.AddOn(c.Arg("addOnId"));
                var active = List(sim, "promos").FirstOrDefault(p => Num(c.State.Promo(Str(p["id"]))["allowance"]?[Str(addOn["channelType"])]) > 0)
                    ?? throw new ApiException(409, "Nessuna promozione attiva a cui aggiungere il pacchetto");
                c.State.Charge(sim, Num(addOn["cost"]));
                List(sim, "addOns").Add(new JsonObject { ["id"] = Str(addOn["id"]), ["promoId"] = Str(active["id"]) });
                return null;
            });
            Post(app, "promotions/addOns/deactivate", Auth.Bearer, c =>
            {
                var removed = List(c.Sim, "addOns").Where(a => Str(a["promoId"]) == c.Arg("promoId") && Str(c.State.AddOn(Str(a["id"]))["channelType"]) == c.Arg("channelType")).ToList();
                if (removed.Count == 0)
                {
                    throw new ApiException(404, "Nessun pacchetto attivo");
                }
                removed.ForEach(a => List(c.Sim, "addOns").Remove(a));
                return null;
            });

            // Top-ups
            Get(app, "recharge/online/amounts", Auth.Bearer, c => Amounts(c, "rechargeAmounts", "tagliRicarica"));
            Get(app, "recharge/cashDesk/amounts", Auth.Bearer, c => Amounts(c, "cashDeskAmounts", "tagliRicarica"));
            Get(app, "recharge/automatic/amounts", Auth.Bearer, c => Amounts(c, "rechargeAmounts", "tagliRicarica", c.Arg("threshold")));
            Get(app, "recharge/automatic/thresholds", Auth.Bearer, c => Amounts(c, "thresholds", "soglie"));
            Get(app, "recharge/checkNumber", Auth.Bearer, c => c.State.FindSim(c.Arg("phoneNumber")) != null ? new JsonObject { ["sim"] = c.Arg("phoneNumber") } : throw new ApiException(404, "Il numero non è un numero RenlaRia"));
            Post(app, "recharge/online/execute", Auth.Bearer, c => OnlineRecharge(c, false));
            Post(app, "recharge/online/paypal", Auth.Bearer, c => OnlineRecharge(c, true));
            Get(app, "recharge/online/info", Auth.Bearer, c =>
            {
                var payment = c.State.Payment(c.User, c.Arg("idPayment"));
                return RechargeResult(c, c.State.FindSim(Str(payment["phone"])), Num(payment["amount"]), Bool(payment["paid"]), Str(payment["contractId"]));
            });
            Post(app, "recharge/online/creditCard", Auth.Bearer, c =>
            {
                var card = Card(c, c.Arg("contractId"));
                var sim = RechargeTarget(c, "rechargeAmounts");
                if (c.Arg("token") != null && c.Arg("token") != Str(c.User["cardToken"]))
                {
                    throw new ApiException(403, "Sessione di pagamento scaduta");
                }
                c.State.TopUp(sim, Num(c.Arg("amount")), Bool(card["brandPayPal"]) ? "PayPal" : "Carta di credito");
                return RechargeResult(c, sim, Num(c.Arg("amount")), true, Str(card["contractId"]));
            });
            Post(app, "recharge/pin", Auth.Bearer, c =>
            {
                var sim = c.State.FindSim(c.Arg("phoneNumber")) ?? throw new ApiException(404, "Il numero non è un numero RenlaRia");
                var pins = c.State.Data["pins"].AsObject();
                var pin = c.Arg("pinRecharge") ?? "";
                var amount = pins[pin] != null ? Num(pins[pin]) : throw new ApiException(400, "PIN non valido o già usato");
                pins.Remove(pin);
                c.State.TopUp(sim, amount, "PIN");
                return RechargeResult(c, sim, amount, true, null);
            });
            Post(app, "recharge/cashDesk/barcode", Auth.Bearer, c =>
            {
                var sim = RechargeTarget(c, "cashDeskAmounts");
                var code = $"{Str(sim["phone"])}{Num(c.Arg("amount")):000}{c.State.NewId("")}";
                return new JsonObject
                {
                    ["labelDescrizione"] = $"Mostra il codice in cassa per ricaricare {Num(c.Arg("amount")):0}€ sul numero {Str(sim["phone"])}",
                    ["urlBarCode"] = $"{c.BaseUrl}/barcode/{code}", ["labelScadenza"] = $"Valido fino al {DateTime.Today.AddDays(7):dd/MM/yyyy}", ["labelNote"] = "Il credito arriva entro pochi minuti dal pagamento",
                };
            });
            Get(app, "recharge/creditCards", Auth.Bearer, c =>
            {
                c.User["cardToken"] = Guid.NewGuid().ToString("N");
                return new JsonObject
                {
                    ["token"] = Str(c.User["cardToken"]),
                    ["listaCarte"] = Array(List(c.User, "cards").Select(card => new JsonObject
                    {
                        ["numeroCarta"] = Str(card["numeroCarta"]), ["circuito"] = Str(card["circuito"]), ["scadenza"] = Str(card["scadenza"]), ["contractId"] = Str(card["contractId"]),
                        ["brandPayPal"] = Bool(card["brandPayPal"]), ["servizioMit"] = false, ["servizioCit"] = List(c.User, "sims").Any(s => Str(s["automatic"]?["contractId"]) == Str(card["contractId"])),
                    })),
                };
            });
            Get(app, "recharge/creditCards/privacy", Auth.Bearer, c => new JsonObject { ["descrizione"] = Str(c.State.Data["cardPrivacyText"]) });
            Get(app, "recharge/automatic/available", Auth.Bearer, c => Wrap(List(c.User, "sims").Where(s => s["automatic"] != null).Select(s => new JsonObject
            {
                ["phoneNumber"] = Str(s["phone"]), ["nickname"] = Str(s["nickName"]), ["soglia"] = Str(s["automatic"]["soglia"]),
                ["taglio"] = new JsonObject { ["label"] = Amount(Num(s["automatic"]["taglio"])), ["value"] = Str(s["automatic"]["taglio"]) },
                ["creditCard"] = Card(c, Str(s["automatic"]["contractId"])).DeepClone(),
            })));
            Put(app, "recharge/automatic", Auth.Bearer, c =>
            {
                var sim = c.Sim;
                Card(c, c.Arg("contractId"));
                if (!c.State.Seed("rechargeAmounts").Any(a => Num(a) == Num(c.Arg("taglio"))) || !c.State.Seed("thresholds").Any(a => Num(a) == Num(c.Arg("soglia"))))
                {
                    throw new ApiException(400, "Taglio o soglia non disponibili");
                }
                sim["automatic"] = new JsonObject { ["contractId"] = c.Arg("contractId"), ["taglio"] = c.Arg("taglio"), ["soglia"] = c.Arg("soglia") };
                return null;
            });
            Delete(app, "recharge/automatic", Auth.Bearer, c =>
            {
                var sims = List(c.User, "sims").Where(s => Str(s["automatic"]?["contractId"]) == c.Arg("contractId") && (c.Arg("phoneNumber") == null || Str(s["phone"]) == c.Arg("phoneNumber"))).ToList();
                if (sims.Count == 0)
                {
                    throw new ApiException(404, "Nessuna ricarica automatica con questa carta");
                }
                sims.ForEach(s => s["automatic"] = null);
                return null;
            });
            Get(app, "recharge/history", Auth.Bearer, c => Wrap(List(c.Sim, "recharges").Where(c.InRange).OrderByDescending(r => Date(r["date"]))
                .GroupBy(r => Date(r["date"]).ToString("MMMM yyyy", It))
                .Select(g => Section(g.Key, g.Select(r => new JsonObject
                {
                    ["labelTopLeft"] = Date(r["date"]).ToString("dd/MM/yyyy"), ["labelTopRight"] = $"{Amount(Num(r["amount"]))["value"]}€", ["labelLeft"] = Str(r["channel"]), ["hasNoCost"] = false,
                })))));

            // Traffic and costs
            Get(app, "trafficCosts/summary", Auth.Bearer, c =>
            {
                var traffic = List(c.Sim, "traffic").Where(c.InRange).ToList();
                return new JsonObject
                {
                    ["footerSx"] = "Totale speso", ["footerDx"] = Amount(traffic.Sum(t => Num(t["cost"]))),
                    ["listaSezioni"] = Array(Channels.Select(ch => traffic.Where(t => Str(t["channel"]) == ch).ToList()).Where(g => g.Count > 0).Select(g => new JsonObject
                    {
                        ["label"] = Str(g[0]["channel"]), ["typeChannel"] = Str(g[0]["channel"]), ["labelSx"] = new JsonArray($"{g.Count} eventi", Quantity(Str(g[0]["channel"]), g.Sum(t => Num(t["quantity"])))),
                        ["labelDx"] = Amount(g.Sum(t => Num(t["cost"]))), ["hasNoCost"] = g.All(t => Num(t["cost"]) == 0), ["hasDetails"] = true,
                    }).Append(new JsonObject
                    {
                        ["label"] = "Dettaglio costi", ["typeChannel"] = "total_cost", ["labelSx"] = new JsonArray($"{traffic.Count(t => Num(t["cost"]) > 0)} eventi con costo"),
                        ["labelDx"] = Amount(traffic.Sum(t => Num(t["cost"]))), ["hasNoCost"] = false, ["hasDetails"] = true,
                    }).Append(new JsonObject
                    {
                        ["label"] = "Storico ricariche", ["typeChannel"] = "recharges_history", ["labelSx"] = new JsonArray($"{List(c.Sim, "recharges").Count(c.InRange)} ricariche"),
                        ["labelDx"] = Amount(List(c.Sim, "recharges").Where(c.InRange).Sum(r => Num(r["amount"]))), ["hasNoCost"] = false, ["hasDetails"] = true,
                    })),
                };
            });
            Get(app, "trafficCosts/details", Auth.Bearer, c => new JsonObject
            {
                ["titles"] = Array(new[] { ("Data", 25), ("Tipo", 15), ("Dettaglio", 40), ("Costo", 20) }.Select(t => new JsonObject { ["value"] = t.Item1, ["widthPercentage"] = t.Item2 })),
                ["listDetails"] = Array(List(c.Sim, "traffic").Where(c.InRange).OrderByDescending(t => Date(t["date"])).Select(t => new JsonObject
                {
                    ["details"] = new JsonArray(Date(t["date"]).ToString("dd/MM/yyyy HH:mm"), Str(t["channel"]), $"{Str(t["detail"])} ({Quantity(Str(t["channel"]), Num(t["quantity"]))})", $"{Amount(Num(t["cost"]))["value"]}€"),
                })),
            });
            Get(app, "trafficCosts/details/channels_v1", Auth.Bearer, c => Wrap(List(c.Sim, "traffic").Where(c.InRange).Where(t => Str(t["channel"]) == c.Arg("channelType"))
                .OrderByDescending(t => Date(t["date"])).GroupBy(t => Date(t["date"]).ToString("dd/MM/yyyy"))
                .Select(g => Section(g.Key, g.Select(t => new JsonObject
                {
                    ["labelTopLeft"] = Date(t["date"]).ToString("HH:mm"), ["labelTopRight"] = $"{Amount(Num(t["cost"]))["value"]}€", ["labelLeft"] = Str(t["detail"]),
                    ["labelRight"] = Quantity(Str(t["channel"]), Num(t["quantity"])), ["hasNoCost"] = Num(t["cost"]) == 0,
                })))));

            // GigaRegalo: give a monthly amount of data to another RenlaRia number
            Get(app, "gigaRegalo/testiSezione", Auth.Bearer, c =>
            {
                var reason = CanGift(c, c.Sim);
                var gift = Quantity("internet", Num(c.State.Data["giftMb"]));
                return new JsonObject
                {
                    ["userConsumer"] = true, ["userMicrobusiness"] = false, ["showPopupAlert"] = reason != null, ["titoloPopupAlert"] = "GigaRegalo", ["testoPopupAlert"] = reason,
                    ["testiForm"] = new JsonObject { ["labelCampoInput"] = "Numero a cui regalare", ["descrizione"] = $"Regala {gift} del tuo traffico a un numero RenlaRia, una volta al mese" },
                    ["testiPopup"] = new JsonObject { ["titoloSezione"] = "GigaRegalo", ["titolo"] = $"Regala {gift}", ["descrizione"] = "I Giga regalati si aggiungono alla promozione del destinatario", ["linkEsterni"] = new JsonArray() },
                };
            });
            Get(app, "gigaRegalo/checkNumero", Auth.Bearer, c => c.State.FindSim(c.Arg("phoneNumber")) is JsonObject receiver && List(receiver, "promos").Any()
                ? new JsonObject { ["sim"] = c.Arg("phoneNumber") } : throw new ApiException(404, "Il numero non può ricevere Giga"));
            Post(app, "gigaRegalo/regalaGiga", Auth.Bearer, c =>
            {
                var donor = c.State.SimOf(c.User, c.Arg("msisdnDonor"));
                var receiver = c.State.FindSim(c.Arg("msisdnReceiver"));
                var receiverPromo = receiver == null ? null : List(receiver, "promos").FirstOrDefault(p => Num(c.State.Promo(Str(p["id"]))["allowance"]?["internet"]) > 0);
                var reason = CanGift(c, donor) ?? (receiverPromo == null || receiver == donor ? "Il numero indicato non può ricevere Giga" : null);
                if (reason != null)
                {
                    throw new ApiException(409, reason);
                }
                var giftMb = Num(c.State.Data["giftMb"]);
                var donorPromo = List(donor, "promos").Select(p => p.AsObject()).First(p => c.State.Allowance(donor, p, "internet") is var a && a.Total - a.Used >= giftMb);
                donorPromo["used"]["internet"] = Num(donorPromo["used"]["internet"]) + giftMb;
                receiverPromo["bonusMb"] = Num(receiverPromo["bonusMb"]) + giftMb;
                donor["lastGift"] = DateTime.Today.ToString("yyyy-MM");
                return new JsonObject
                {
                    ["cf"] = Str(c.User["cf"]), ["screenName"] = Str(c.User["screenName"]), ["userConsumer"] = true, ["userMicrobusiness"] = false,
                    ["titoloPopupAlert"] = "GigaRegalo inviato", ["testoPopupAlert"] = $"Hai regalato {Quantity("internet", giftMb)} al numero {Str(receiver["phone"])}",
                };
            });

            // GigaSpesa: data bonus tied to a chosen shop cooperative
            Get(app, "gigaSpesa/listaCooperative", Auth.Bearer, c => new JsonObject
            {
                ["descrizione"] = Str(c.State.Data["gigaSpesaText"]) + (c.Sim["cooperativa"] == null ? "" : $" Attiva con {Str(Cooperative(c, Str(c.Sim["cooperativa"]))["nomeCooperativa"])}."),
                ["listaCooperativa"] = Array(c.State.Seed("cooperatives").Select(k => new JsonObject
                {
                    ["idCooperativa"] = Str(k["idCooperativa"]), ["nomeCooperativa"] = Str(k["nomeCooperativa"]),
                })),
            });
            Post(app, "gigaSpesa/popup", Auth.Bearer, c =>
            {
                var cooperative = Cooperative(c, c.Arg("idCooperativa"));
                return new JsonObject
                {
                    ["titolo"] = $"Attiva GigaSpesa con {Str(cooperative["nomeCooperativa"])}", ["descrizione"] = $"Ogni spesa da {Str(cooperative["nomeCooperativa"])} ti regala Giga sul numero {c.Arg("msisdn")}",
                    ["labelCheckBox"] = "Accetto il regolamento", ["linkEsterni"] = new JsonArray(new JsonObject { ["label"] = "Regolamento", ["url"] = $"{c.BaseUrl}/gigaspesa/regolamento" }),
                };
            });
            Post(app, "gigaSpesa/activation", Auth.Bearer, c =>
            {
                var cooperative = Cooperative(c, c.Arg("idCooperativa"));
                var sim = c.State.SimOf(c.User, c.Arg("msisdn"));
                var already = Str(sim["cooperativa"]) == Str(cooperative["idCooperativa"]);
                sim["cooperativa"] = Str(cooperative["idCooperativa"]);
                return new JsonObject { ["sim"] = Str(sim["phone"]), ["erroreAttivazione"] = already, ["messageErrorAttivazione"] = already ? "GigaSpesa è già attiva con questa cooperativa" : null };
            });

            // Wallet sharing: SIMs of the profile that use the credit of a main SIM
            Get(app, "walletSharing/infoButton", Auth.Bearer, c => new JsonObject
            {
                ["sim"] = Str(c.Sim["phone"]),
                ["linkInformativo"] = List(c.User, "sims").Count > 1 ? new JsonObject { ["testoButton"] = List(c.Sim, "walletSecondaries").Count > 0 ? "Gestisci credito condiviso" : "Condividi il credito", ["urlLink"] = $"{c.BaseUrl}/info/wallet" } : null,
                ["walletType"] = List(c.User, "sims").Count < 2 ? "walletType_noShowButton" : List(c.Sim, "walletSecondaries").Count > 0 ? "walletType_configuraWallet"
                    : c.State.AllSims.Any(s => List(s, "walletSecondaries").Any(p => Str(p) == Str(c.Sim["phone"]))) ? "walletType_showOnlyInfoButton" : "walletType_attivaWallet",
            });
            Get(app, "walletSharing/detail", Auth.Bearer, c =>
            {
                var main = c.Sim;
                return new JsonObject
                {
                    ["descrizionePromo"] = Str(c.State.Data["walletSharingText"]), ["linkDescrizione"] = $"{c.BaseUrl}/info/wallet", ["promoId"] = "WALLET",
                    ["popupObj"] = new JsonObject { ["title"] = "Credito condiviso", ["body"] = "Le SIM secondarie usano il credito della principale", ["urlInformativa"] = $"{c.BaseUrl}/info/wallet" },
                    ["listRow"] = Array(List(c.User, "sims").Select(s => new JsonObject
                    {
                        ["idRiga"] = Str(s["phone"]), ["phoneNumber"] = Str(s["phone"]), ["nickname"] = Str(s["nickName"]), ["isPrincipale"] = s == main,
                        ["isSecondaria"] = List(main, "walletSecondaries").Any(p => Str(p) == Str(s["phone"])),
                    })),
                };
            });
            Post(app, "walletSharing/confermaConfigurazione", Auth.Bearer, c =>
            {
                var main = c.State.SimOf(c.User, c.Arg("simPrincipale"));
                var secondaries = List(c.Body, "listaSim").Where(s => Bool(s["simSecondaria"])).Select(s => c.State.SimOf(c.User, Str(s["idRiga"]))).ToList();
                if (secondaries.Contains(main))
                {
                    throw new ApiException(400, "La SIM principale non può essere anche secondaria");
                }
                main["walletSecondaries"] = Array(secondaries.Select(s => (JsonNode)Str(s["phone"])));
                return new JsonObject { ["sim"] = Str(main["phone"]) };
            });
        }

        #region Builders

        private static List<string> Incompatible(Call c, JsonObject sim, JsonObject promo) => List(sim, "promos").Select(p => c.State.Promo(Str(p["id"])))
            .Where(p => List(promo, "incompatible").Any(i => Str(i) == Str(p["id"])) || List(p, "incompatible").Any(i => Str(i) == Str(promo["id"]))).Select(p => Str(p["title"])).ToList();

        private static JsonObject PromotionBase(Call c, JsonObject promo) => new JsonObject
        {
            ["id"] = Str(promo["id"]), ["title"] = Str(promo["title"]), ["description"] = Str(promo["description"]), ["cost"] = Amount(Num(promo["cost"])),
            ["imgInfo"] = new JsonObject { ["url"] = $"{c.BaseUrl}/img/{Str(promo["id"])}.png", ["timestamp"] = "2024-01-01T00:00:00" }, ["imgLabels"] = new JsonArray(),
            ["sharingInfo"] = new JsonObject { ["enabled"] = true, ["subject"] = Str(promo["title"]), ["description"] = $"Scopri {Str(promo["title"])} di RenlaRia" },
            ["tariffs"] = Array(Channels.Where(ch => Num(promo["allowance"]?[ch]) > 0).Select(ch => new JsonObject { ["label"] = ch, ["value"] = Quantity(ch, Num(promo["allowance"][ch])) })),
        };

        private static JsonObject ActivePromotion(Call c, JsonObject sim, JsonObject active)
        {
            var promo = c.State.Promo(Str(active["id"]));
            var dto = PromotionBase(c, promo);
            var scheduled = Bool(active["scheduledDeactivation"]);
            dto["promotionId"] = Str(promo["id"]);
            dto["hasCost"] = Num(promo["cost"]) > 0;
            dto["rows"] = Array(Counters(c, sim, active).Select(x => new JsonObject { ["label"] = x.Channel, ["value"] = $"{Quantity(x.Channel, x.Left)} di {Quantity(x.Channel, x.Total)}" }));
            dto["hasRows"] = true;
            dto["activationDate"] = Date(active["activationDate"]).ToString("dd/MM/yyyy");
            dto["renewDate"] = Date(active["renewDate"]).ToString("dd/MM/yyyy");
            dto["expirationDate"] = scheduled ? dto["renewDate"].ToString() : null;
            dto["footerStatusLabel"] = new JsonArray(scheduled ? "Disattivazione programmata al prossimo rinnovo" : Num(sim["credit"]) < Num(promo["cost"]) ? "Credito insufficiente per il prossimo rinnovo" : "Attiva");
            dto["typeWalletSharing"] = false;
            dto["deactivationTypes"] = new JsonObject { ["istant"] = new JsonObject { ["enabled"] = true, ["mode"] = "IMMEDIATA" }, ["scheduled"] = new JsonObject { ["enabled"] = !scheduled, ["mode"] = "scheduled" } };
            dto["buttons"] = new JsonObject { ["showDeactivation"] = true, ["showAddOns"] = true, ["showRenews"] = Num(sim["credit"]) >= Num(promo["cost"]), ["showOthersPromo"] = true, ["showPromoDetail"] = true, ["showPersonalizza"] = false };
            dto["statoPromo"] = new JsonObject { ["attiva"] = true, ["attivaSospesa"] = Bool(active["suspended"]), ["attivabile"] = false };
            return dto;
        }

        private static JsonObject AvailablePromotion(Call c, JsonObject sim, JsonObject promo)
        {
            var dto = PromotionBase(c, promo);
            var incompatible = Incompatible(c, sim, promo);
            var active = c.State.ActivePromo(sim, Str(promo["id"])) != null;
            dto["incompatiblePromo"] = incompatible.Count > 0;
            dto["incompatiblePromos"] = Array(incompatible.Select(t => new JsonObject { ["name"] = t }));
            dto["incompatiblePianotariffario"] = false;
            dto["activationCost"] = Amount(Num(promo["activationCost"]));
            dto["showActivationCost"] = Num(promo["activationCost"]) > 0;
            dto["statoPromo"] = new JsonObject { ["attiva"] = active, ["attivaSospesa"] = false, ["attivabile"] = !active && incompatible.Count == 0 };
            return dto;
        }

        private static JsonObject AvailablePages(Call c)
        {
            var sim = c.Sim;
            var promos = c.State.Seed("promotions").Select(p => p.AsObject()).Where(p => c.State.ActivePromo(sim, Str(p["id"])) == null).ToList();
            return Wrap(promos.GroupBy(p => Str(p["category"])).Select(g => new JsonObject
            {
                ["title"] = g.Key, ["promotions"] = Array(g.Select(p => AvailablePromotion(c, sim, p))), ["IsShowNoPromotions"] = false,
            }), "pages");
        }

        private static JsonObject AddOnDto(JsonNode addOn, bool enabled) => new JsonObject
        {
            ["id"] = Str(addOn["id"]), ["quantity"] = (int)Num(addOn["quantity"]), ["quantityLabel"] = Quantity(Str(addOn["channelType"]), Num(addOn["quantity"])),
            ["cost"] = Amount(Num(addOn["cost"])), ["channelType"] = Str(addOn["channelType"]), ["isEnabled"] = enabled, ["isDisabled"] = false,
        };

        private static JsonObject Amounts(Call c, string seedKey, string key, string above = null) => new JsonObject
        {
            [key] = Array(c.State.Seed(seedKey).Where(a => above == null || Num(a) > Num(above)).Select(a => new JsonObject { ["label"] = Amount(Num(a)), ["value"] = Str(a) })),
        };

        private static JsonObject RechargeTarget(Call c, string amountsKey)
        {
            var sim = c.State.FindSim(c.Arg("phoneNumber")) ?? throw new ApiException(404, "Il numero non è un numero RenlaRia");
            return c.State.Seed(amountsKey).Any(a => Num(a) == Num(c.Arg("amount"))) ? sim : throw new ApiException(400, "Taglio di ricarica non disponibile");
        }

        private static JsonObject OnlineRecharge(Call c, bool paypal)
        {
            var sim = RechargeTarget(c, "rechargeAmounts");
            var id = c.State.NewPayment(new JsonObject
            {
                ["kind"] = "recharge", ["user"] = Str(c.User["username"]), ["phone"] = Str(sim["phone"]), ["amount"] = Num(c.Arg("amount")), ["paypal"] = paypal, ["saveCard"] = Bool(c.Body?["flagSalvaCarta"]),
            });
            return new JsonObject { ["url"] = $"{c.BaseUrl}/payment?idPayment={id}", ["sim"] = Str(sim["phone"]) };
        }

        private static JsonObject RechargeResult(Call c, JsonObject sim, double amount, bool success, string contractId)
        {
            var affordable = c.State.Seed("promotions").Where(p => c.State.ActivePromo(sim, Str(p["id"])) == null && Num(p["cost"]) <= Num(sim["credit"])).ToList();
            return new JsonObject
            {
                ["importo"] = Amount(amount), ["telefono"] = Str(sim["phone"]), ["contractId"] = contractId, ["successRicarica"] = success, ["tokenId"] = Str(c.User["cardToken"]),
                ["messageTitle"] = success ? "Ricarica effettuata" : "Pagamento non completato",
                ["messageDescription"] = success ? $"Hai ricaricato {Amount(amount)["value"]}€ sul numero {Str(sim["phone"])}. Credito attuale {Amount(Num(sim["credit"]))["value"]}€" : "Il pagamento non risulta ancora eseguito",
                ["showListaPromoAttivabili"] = success && affordable.Count > 0, ["promosAttivabiliTitle"] = "Promozioni che puoi attivare",
                ["promosAttivabili"] = Array(affordable.Select(p => new JsonObject { ["promoId"] = Str(p["id"]), ["title"] = Str(p["title"]), ["description"] = Str(p["description"]), ["type"] = "promo" })),
                ["showSezioneRicaricaAutomatica"] = success && sim["automatic"] == null, ["ricaricaFacileAttivabile"] = false,
                ["panCarta"] = contractId == null ? null : Str(List(c.User, "cards").FirstOrDefault(k => Str(k["contractId"]) == contractId)?["numeroCarta"]),
                ["rechargesSectionTitle"] = "Non restare senza credito",
                ["autoricarica"] = new JsonObject { ["title"] = "Ricarica automatica", ["description"] = "Ricarica da sola quando il credito scende sotto la soglia", ["type"] = "automatic" },
            };
        }

        private static JsonObject Section(string title, IEnumerable<JsonNode> details) => new JsonObject { ["title"] = title, ["detailsList"] = Array(details) };

        /// <summary>Why the SIM cannot give data this month, or null when it can.</summary>
        private static string CanGift(Call c, JsonObject sim) => Str(sim["lastGift"]) == DateTime.Today.ToString("yyyy-MM") ? "Hai già usato GigaRegalo questo mese"
            : List(sim, "promos").Any(p => c.State.Allowance(sim, p.AsObject(), "internet") is var a && a.Total - a.Used >= Num(c.State.Data["giftMb"])) ? null
            : "Non hai abbastanza Giga da regalare";

        private static JsonObject Cooperative(Call c, string id) => c.State.Seed("cooperatives").FirstOrDefault(k => Str(k["idCooperativa"]) == id)?.AsObject() ?? throw new ApiException(404, "Cooperativa non trovata");

        #endregion
    }
}
