// Stand-in for the operator's backend: the social accounts linked to the user's sign-in.
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using static RenlaRia.Backend.BackendState;

namespace RenlaRia.Backend
{
    public static partial class BackendServer
    {
        private static void MapSocialAccounts(WebApplication app)
        {
            MapSocialLink(app);
            Get(app, "users/me/social", Auth.Bearer, c => new JsonObject { ["list"] = List(c.User, "social").DeepClone() });
            // Unlinks one account; the last way left to sign in stays.
            Delete(app, "users/me/social", Auth.Bearer, c =>
            {
                var account = Social(c, c.Arg("key"));
                if (!List(c.User, "social").Any(s => s != account && Bool(s["enable"])))
                    throw new ApiException(400, "Non puoi scollegare l'unico accesso rimasto");
                account["enable"] = false;
                account["descrption"] = "";
                return null;
            });
            // Links the account whose token the social sign-in gave.
            Post(app, "users/me/social/settings/{socialType}", Auth.Bearer, c =>
            {
                if (string.IsNullOrEmpty(c.Arg("oauthToken")))
                    throw new ApiException(400, "Autenticazione social non valida");
                var account = Social(c, c.Arg("socialType"));
                account["enable"] = true;
                account["descrption"] = Str(c.User["screenName"]);
                return null;
            });
        }

        // Links a social sign-in (its token) to the line's account, once the account's password is given; answers as a login.
        private static void MapSocialLink(WebApplication app) => Post(app, "social/linkAccount", Auth.None, c =>
        {
            var sim = c.State.FindSim(c.Arg("username"));
            var user = sim == null ? null : c.State.OwnerOf(sim);
            if (user == null || string.IsNullOrEmpty(c.Arg("token")))
                throw new ApiException(404, "Numero non associato a un account");
            var (_, token, widgetToken) = c.State.Login(Str(user["username"]), c.Arg("password"));
            var answer = LoginAnswer(c, user, token, widgetToken);
            answer["sim"] = Str(sim["phone"]);
            return answer;
        });

        private static JsonObject Social(Call c, string key) =>
            List(c.User, "social").FirstOrDefault(s => Str(s["key"]) == key)?.AsObject() ?? throw new ApiException(404, "Account social sconosciuto");
    }
}
