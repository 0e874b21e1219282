// Stand-in for the billing service's payment page (top-ups and card registrations): it shows whether the payment
// went through and links back to the app with the payment id, as the real page does when the customer leaves it.
// Nothing here pays: only a test's own call (BackendState.MarkPaid) does.
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using static RenlaRia.Backend.BackendState;

namespace RenlaRia.Backend
{
    public static partial class BackendServer
    {
        private static void MapTopUp(WebApplication app)
        {
            app.MapGet("/payment", (HttpContext http) =>
            {
                var state = http.RequestServices.GetRequiredService<BackendState>();
                string id = http.Request.Query["idPayment"];
                bool? paid;
                lock (state.Lock)
                {
                    var payment = state.Seed("payments").FirstOrDefault(p => Str(p["id"]) == id);
                    paid = payment == null ? null : Bool(payment["paid"]);
                }
                var back = $"{http.Request.Scheme}://{http.Request.Host}{http.Request.PathBase}/paymentResponseFromApp/{id}";
                var status = paid == null ? "Pagamento sconosciuto" : paid.Value ? "Pagamento eseguito" : "Pagamento in attesa";
                return Results.Content($"<html><body><p>{status}</p><a href=\"{back}\">Torna all'app</a></body></html>", "text/html");
            });
            app.MapGet("/paymentResponseFromApp/{id}", (string id) => Results.Content($"<html><body><p>Pagamento {id}</p></body></html>", "text/html"));
        }
    }
}
