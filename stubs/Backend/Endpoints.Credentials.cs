// Stand-in for the operator's backend: recovery of the credentials. The number of a line with an account gets a ticket,
// the code sent to it by SMS (or by e-mail) confirms it, the confirmed ticket signs the account in, and the new password replaces the old.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using static RenlaRia.Backend.BackendState;

namespace RenlaRia.Backend
{
    public static partial class BackendServer
    {
        private static void MapCredentials(WebApplication app)
        {
            Post(app, "credentials/verifyNumber", Auth.None, c =>
            {
                var sim = c.State.FindSim(c.Arg("phoneNumber"));
                if (sim == null || c.State.OwnerOf(sim) == null)
                    throw new ApiException(404, "Il numero non è associato a un account RenlaRia");
                var ticket = c.State.NewId("REC-");
                (c.State.Data["recoveries"] ??= new JsonObject())[ticket] = new JsonObject { ["phone"] = Str(sim["phone"]) };
                return new JsonObject { ["uidVerifyCode"] = ticket };
            });
            Post(app, "credentials/username", Auth.None, c =>
            {
                c.State.SendSmsCode(Str(Recovery(c, c.Arg("uidVerifyCode"))["phone"]));
                return new JsonObject { ["uidVerifyCode"] = c.Arg("uidVerifyCode") };
            });
            Post(app, "credentials/mailCode", Auth.None, c =>
            {
                var ticket = c.State.Data["recoveries"]?.AsObject().LastOrDefault(r => Str(r.Value["phone"]) == c.Arg("phoneNumber")).Key;
                var recovery = Recovery(c, ticket);
                var email = Str(List(Owner(c, recovery), "contacts").FirstOrDefault(k => Str(k["key"]) == "email")?["value"])
                    ?? throw new ApiException(404, "Nessun indirizzo e-mail nel profilo: usa il codice via SMS");
                recovery["mailCode"] = Random.Shared.Next(100000, 999999).ToString();
                Console.WriteLine($"[E-mail to {email}] RenlaRia: il tuo codice di verifica è {recovery["mailCode"]}");
                return new JsonObject { ["uidVerifyCode"] = ticket, ["emailSendedTo"] = email };
            });
            Post(app, "credentials/otp", Auth.None, c =>
            {
                var recovery = Recovery(c, c.Arg("uidVerifyCode"));
                var (phone, code) = (Str(recovery["phone"]), c.Arg("verifyCode"));
                if (phone != c.Arg("phoneNumber") || !(c.State.CheckSmsCode(phone, code) || code != null && code == Str(recovery["mailCode"])))
                    throw new ApiException(400, "Codice di verifica non valido");
                recovery.Remove("mailCode");
                recovery["uidResetPsw"] = c.State.NewId("RST-");
                var social = List(Owner(c, recovery), "social");
                string Social(string key) => social.Where(s => Str(s["key"]) == key && Bool(s["enable"])).Select(s => Str(s["descrption"])).FirstOrDefault();
                return new JsonObject
                {
                    ["uidVerifyCode"] = c.Arg("uidVerifyCode"), ["uidResetPsw"] = Str(recovery["uidResetPsw"]), ["registrationStandard"] = social.Count == 0 || Social("standard") != null,
                    ["loginSocial"] = new JsonObject { ["googleLogin"] = Social("google"), ["facebookLogin"] = Social("facebook"), ["twitterLogin"] = Social("twitter") },
                };
            });
            Post(app, "credentials/resetPassword", Auth.None, c =>
            {
                var recovery = Recovery(c, c.Arg("uidVerifyCode"));
                if (recovery["uidResetPsw"] == null || Str(recovery["uidResetPsw"]) != c.Arg("uidResetPsw"))
                    throw new ApiException(400, "Verifica prima il numero con il codice ricevuto");
                var owner = Owner(c, recovery);
                var (user, token, widgetToken) = c.State.Login(Str(owner["username"]), Str(owner["password"]));
                c.State.Data["recoveries"].AsObject().Remove(c.Arg("uidVerifyCode"));
                c.State.Data["passwordReset"] = Str(user["username"]);
                var answer = LoginAnswer(c, user, token, widgetToken);
                answer["changePasswordRequired"] = true;
                return answer;
            });
            // The request names no account (it goes without a token): the password is the one of the account whose reset came last.
            Post(app, "credentials/passwordChange", Auth.None, c =>
            {
                var user = c.State.Users.FirstOrDefault(u => Str(u["username"]) == Str(c.State.Data["passwordReset"])) ?? throw new ApiException(404, "Recupero scaduto: ricomincia");
                if (Strength(c.Arg("password")) < 2)
                    throw new ApiException(400, "La password deve avere almeno 8 caratteri, con lettere e numeri");
                user["password"] = c.Arg("password");
                user["changePasswordRequired"] = false;
                c.State.Data.Remove("passwordReset");
                return new JsonObject();
            });
        }

        private static JsonObject Recovery(Call c, string ticket) =>
            c.State.Data["recoveries"]?[ticket ?? ""]?.AsObject() ?? throw new ApiException(404, "Recupero scaduto: ricomincia");

        private static JsonObject Owner(Call c, JsonObject recovery) => c.State.OwnerOf(c.State.FindSim(Str(recovery["phone"])));
    }
}
