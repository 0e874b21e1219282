// Stand-in for the operator's REST backend: an ASP.NET Core minimal API on http://localhost:5001/coop-api/
// serving the paths of 002's BaseRenlaRiaServices in the BaseRenlaRiaResponse envelope.
// Run alone: dotnet run --project stubs/Backend [-- URL]; in-process: BackendServer.Start(url), then app.State().
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace RenlaRia.Backend
{
    public enum Auth
    {
        None,
        Bearer,
        Widget,
    }

    /// <summary>One request: caller, arguments (query, route or JSON body) and state.</summary>
    public sealed class Call
    {
        public BackendState State { get; set; }
        public JsonObject User { get; set; }
        public HttpRequest Request { get; set; }
        public JsonObject Body { get; set; }

        public string BaseUrl => $"{Request.Scheme}://{Request.Host}{Request.PathBase}";

        public string Arg(string name) => Request.Query.TryGetValue(name, out var q) ? q.ToString()
            : Request.RouteValues.TryGetValue(name, out var r) ? r?.ToString() : BackendState.Str(Body?[name]);

        public JsonObject Sim => State.SimOf(User, Arg("phoneNumber"));

        public DateTime? DateArg(string name) => DateTime.TryParseExact(Arg(name), "dd/MM/yyyy HH:mm:ss", BackendState.It, System.Globalization.DateTimeStyles.None, out var d) ? d : (DateTime?)null;

        // The end date names a day: the whole of it is in the range.
        public bool InRange(JsonNode entry) => BackendState.Date(entry["date"]) is var d && (DateArg("startDate") is not DateTime s || d >= s) && (DateArg("endDate") is not DateTime e || d < e.Date.AddDays(1));
    }

    public static partial class BackendServer
    {
        public const string DefaultUrl = "http://localhost:5001";
        public const string PathBase = "/coop-api";
        private const string Root = "/renlaRiaAngular-portlet/rest_renlaRia_app/v0";

        public static void Main(string[] args)
        {
            var app = Start(args.FirstOrDefault() ?? DefaultUrl);
            Console.WriteLine($"RenlaRia backend stand-in listening on {app.Urls.First()}{PathBase}/ (Ctrl+C to stop)");
            app.WaitForShutdown();
        }

        /// <summary>Starts the backend (seeded from seed.json beside the assembly unless another file is named) and returns once it listens.</summary>
        public static WebApplication Start(string url = DefaultUrl, string seedPath = null)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            builder.Services.AddSingleton(new BackendState(seedPath ?? Path.Combine(AppContext.BaseDirectory, "seed.json")));
            var app = builder.Build();
            app.Urls.Add(url);
            app.UsePathBase(PathBase);
            MapAccount(app);
            MapOffers(app);
            MapDashboard(app);
            MapTopUp(app);
            MapSocialAccounts(app);
            MapRegistration(app);
            MapCredentials(app);
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        public static BackendState State(this WebApplication app) => app.Services.GetRequiredService<BackendState>();

        private static void Map(WebApplication app, string method, string path, Auth auth, Func<Call, JsonNode> handler)
        {
            app.MapMethods($"{Root}/{(auth == Auth.Bearer ? "secure/" : "")}{path}", new[] { method }, (RequestDelegate)(async http =>
            {
                var state = http.RequestServices.GetRequiredService<BackendState>();
                var text = await new StreamReader(http.Request.Body).ReadToEndAsync();
                JsonObject envelope = null;
                lock (state.Lock)
                {
                    var bearer = http.Request.Headers.Authorization.ToString();
                    var user = auth == Auth.Bearer ? state.UserByToken(bearer.StartsWith("Bearer ") ? bearer.Substring(7) : null)
                        : auth == Auth.Widget ? state.UserByWidgetToken(http.Request.Query["tokenAuthentication"]) : null;
                    if (auth == Auth.None || user != null)
                    {
                        try
                        {
                            var call = new Call { State = state, User = user, Request = http.Request, Body = string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text) as JsonObject };
                            if (BackendState.Str(state.Data["upgradeRequired"]) is string upgrade) throw new ApiException(426, upgrade);
                            envelope = Envelope("SUCCESS", "OK", null, null, handler(call) ?? new JsonObject { ["sim"] = call.Arg("phoneNumber") });
                        }
                        catch (ApiException e)
                        {
                            envelope = Envelope("ERROR", "KO", e.Code, e.Message, null);
                        }
                    }
                }
                if (envelope == null)
                {
                    http.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return;
                }
                http.Response.ContentType = "application/json";
                await http.Response.WriteAsync(envelope.ToJsonString());
            }));
        }

        private static JsonObject Envelope(string type, string code, int? errorCode, string message, JsonNode data) => new JsonObject
        {
            ["type"] = type, ["returnCode"] = code, ["returnErrorCode"] = errorCode, ["returnMessage"] = message, ["cacheTime"] = null, ["data"] = data,
        };

        private static void Get(WebApplication app, string path, Auth auth, Func<Call, JsonNode> handler) => Map(app, "GET", path, auth, handler);

        private static void Post(WebApplication app, string path, Auth auth, Func<Call, JsonNode> handler) => Map(app, "POST", path, auth, handler);

        private static void Put(WebApplication app, string path, Auth auth, Func<Call, JsonNode> handler) => Map(app, "PUT", path, auth, handler);

        private static void Delete(WebApplication app, string path, Auth auth, Func<Call, JsonNode> handler) => Map(app, "DELETE", path, auth, handler);

        private static JsonObject Wrap(IEnumerable<JsonNode> items, string key = "list") => new JsonObject { [key] = BackendState.Array(items) };
    }
}
