// Stand-in for the operator's fast top-up ("Ricarica Facile"): a SIM of the user tied to one of the user's cards, topped up
// in one tap. The card is charged by the billing service, so a fast top-up stays unpaid (no credit) until a test's own
// call (BackendState.MarkPaid) pays it.
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using static RenlaRia.Backend.BackendState;

namespace RenlaRia.Backend
{
    public static partial class BackendServer
    {
        private static void MapFastTopUp(WebApplication app)
        {
            // A SIM whose card was deleted has no fast top-up any more.
            Get(app, "recharge/fast/available", Auth.Bearer, c => Wrap(List(c.User, "sims").Where(s => List(c.User, "cards").Any(k => Str(k["contractId"]) == Str(s["fast"]?["contractId"]))).Select(s => new JsonObject
            {
                ["phoneNumber"] = Str(s["phone"]), ["nickname"] = Str(s["nickName"]), ["creditCard"] = Card(c, Str(s["fast"]["contractId"])).DeepClone(),
            })));
            Get(app, "recharge/fast/amounts", Auth.Bearer, c => Amounts(c, "rechargeAmounts", "tagliRicarica"));
            Post(app, "recharge/fast", Auth.Bearer, c =>
            {
                c.Sim["fast"] = new JsonObject { ["contractId"] = Str(Card(c, c.Arg("contractId"))["contractId"]) };
                return null;
            });
            Delete(app, "recharge/fast", Auth.Bearer, c =>
            {
                var sim = c.Sim;
                if (Str(sim["fast"]?["contractId"]) != c.Arg("contractId"))
                {
                    throw new ApiException(404, "Nessuna Ricarica Facile con questa carta");
                }
                sim["fast"] = null;
                return null;
            });
            Post(app, "recharge/fast/execute", Auth.Bearer, c =>
            {
                var sim = RechargeTarget(c, "rechargeAmounts");
                var contractId = Str(c.State.SimOf(c.User, Str(sim["phone"]))["fast"]?["contractId"]) ?? throw new ApiException(409, "Ricarica Facile non configurata per questo numero");
                Card(c, contractId);
                c.State.NewPayment(new JsonObject
                {
                    ["kind"] = "recharge", ["user"] = Str(c.User["username"]), ["phone"] = Str(sim["phone"]), ["amount"] = Num(c.Arg("amount")), ["contractId"] = contractId,
                });
                return RechargeResult(c, sim, Num(c.Arg("amount")), false, contractId);
            });
            Post(app, "recharge/fast/activateAndRegister", Auth.Bearer, c =>
            {
                var payment = c.State.Payment(c.User, c.Arg("idPayment"));
                if (!Bool(payment["paid"]) || Str(payment["contractId"]) == null)
                {
                    throw new ApiException(409, "Il pagamento non risulta eseguito con una carta");
                }
                c.State.SimOf(c.User, Str(payment["phone"]))["fast"] = new JsonObject { ["contractId"] = Str(payment["contractId"]) };
                return null;
            });
        }
    }
}
