// Stand-in for the operator's backend: sign-up of the holder of a line with no account. The number gets a ticket,
// the SMS code sent to it confirms it, and the password creates the account, whose username is the number.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using static RenlaRia.Backend.BackendState;

namespace RenlaRia.Backend
{
    public static partial class BackendServer
    {
        private static void MapRegistration(WebApplication app)
        {
            Get(app, "registration/privacy", Auth.None, c => new JsonObject { ["privacyUrl"] = $"{c.BaseUrl}/info/privacy" });
            Post(app, "users/registration/step1/p1verifyNumber", Auth.None, c =>
            {
                var phone = c.Arg("phoneNumber");
                var sim = c.State.Seed("otherSims").FirstOrDefault(s => Str(s["phone"]) == phone);
                if (sim == null || c.State.Users.Any(u => Str(u["cf"]) == Str(sim["cf"])))
                    throw new ApiException(404, c.State.FindSim(phone) == null ? "Il numero non è una SIM RenlaRia" : "Il numero è già registrato: accedi con le tue credenziali");
                var ticket = c.State.NewId("REG-");
                (c.State.Data["registrations"] ??= new JsonObject())[ticket] = new JsonObject { ["phone"] = phone, ["verified"] = false };
                return new JsonObject { ["uidVerifyCode"] = ticket };
            });
            Post(app, "users/registration/step2/sendSms", Auth.None, c =>
            {
                c.State.SendSmsCode(Str(Registration(c)["phone"]));
                return null;
            });
            Post(app, "users/registration/step2", Auth.None, c =>
            {
                var registration = Registration(c);
                if (!c.State.CheckSmsCode(Str(registration["phone"]), c.Arg("codiceSms")))
                    throw new ApiException(400, "Codice di verifica non valido");
                registration["verified"] = true;
                return null;
            });
            Post(app, "users/registration/checkPwd", Auth.None, c => new JsonObject { ["strength"] = Strength(c.Arg("password")) });
            Post(app, "users/registration/step3", Auth.None, c =>
            {
                var registration = Registration(c);
                if (!Bool(registration["verified"]))
                    throw new ApiException(400, "Verifica prima il numero con il codice ricevuto via SMS");
                if (Strength(c.Arg("password")) < 2)
                    throw new ApiException(400, "La password deve avere almeno 8 caratteri, con lettere e numeri");
                var phone = Str(registration["phone"]);
                var sim = c.State.Seed("otherSims").First(s => Str(s["phone"]) == phone);
                c.State.Seed("otherSims").Remove(sim);
                var uuid = c.State.NewId("u-");
                c.State.Seed("users").Add(new JsonObject
                {
                    ["username"] = phone, ["password"] = c.Arg("password"), ["cf"] = Str(sim["cf"]), ["screenName"] = Str(sim["nickName"]), ["uuid"] = uuid,
                    ["defaultNumber"] = phone, ["sims"] = new JsonArray(sim), ["avatar"] = new JsonObject { ["url"] = $"{c.BaseUrl}/avatar/{uuid}.png", ["timestamp"] = DateTime.UtcNow.ToString("s") },
                    ["registry"] = new JsonArray(new JsonObject { ["key"] = "cf", ["label"] = "Codice fiscale", ["value"] = Str(sim["cf"]) }), ["contacts"] = new JsonArray(),
                    ["alerts"] = new JsonObject { ["sms"] = new JsonObject { ["enable"] = true, ["sim"] = phone }, ["mail"] = new JsonObject { ["enable"] = false } },
                    ["social"] = Array(new[] { "standard", "facebook", "google", "twitter" }.Select(k => new JsonObject { ["key"] = k, ["enable"] = k == "standard", ["descrption"] = k == "standard" ? phone : "" })),
                    ["preferences"] = new JsonArray(new JsonObject { ["key"] = "privacy_marketing", ["type"] = "bool", ["value"] = Bool(c.Body?["privacy1"]) ? "1" : "0" }),
                });
                c.State.Data["registrations"].AsObject().Remove(c.Arg("token"));
                return null;
            });
        }

        private static JsonObject Registration(Call c) =>
            c.State.Data["registrations"]?[c.Arg("token") ?? ""]?.AsObject() ?? throw new ApiException(404, "Registrazione scaduta: ricomincia");

        // 0 without a letter and a digit, else one point each for 8 characters, lower case, upper case and other signs.
        private static int Strength(string password) => string.IsNullOrEmpty(password) || !password.Any(char.IsLetter) || !password.Any(char.IsDigit) ? 0
            : new[] { password.Length >= 8, password.Any(char.IsLower), password.Any(char.IsUpper), password.Any(char.IsDigit), password.Any(ch => !char.IsLetterOrDigit(ch)) }.Count(b => b) - 1;
    }
}
