/*
 * Serves PDF payment slips built by BollettiniPA.BollettinoPA.Create. GET on the root returns a
 * sample slip, and POST renders one from the posted data. Both routes first compare the
 * Authorization header with the "Auth" configuration value, while /health answers without any
 * check.
 */
using Microsoft.AspNetCore.HttpOverrides;

namespace Web;

public class Program
{
    static void Main(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Services.Configure<ForwardedHeadersOptions>(opts =>
        {
            // Lets the client address and scheme sent by a proxy replace the connection's own
            // values.
            opts.ForwardedHeaders = ForwardedHeaders.XForwardedFor | ForwardedHeaders.XForwardedProto;
        });

        var app = builder.Build();

        app.MapGet("/health", (HttpContext ctx, IConfiguration config) =>
        {
            return Results.Text("online");
        });

        app.MapGet("/", (HttpContext ctx, IConfiguration config) =>
        {
            var code = ctx.Request.Headers.Authorization;
            // A request with no Authorization header is refused before comparison, and any other
            // value that differs from the configured one also gets 401.
            if (code.Count == 0 || !code.Equals(config.GetValue<string>("Auth")))
                return Results.Unauthorized();

            // Generazione di un bollettino d'esempio
            var bytes = BollettiniPA.BollettinoPA.Create(BollettiniPA.BollettinoPAData.GetExample());
            return Results.Bytes(bytes, "application/pdf");
        });

        // The slip data is bound from the request body.
        app.MapPost("/", (HttpContext ctx, IConfiguration config, BollettiniPA.BollettinoPAData data) =>
        {
            var code = ctx.Request.Headers.Authorization;
            if (code.Count == 0 || !code.Equals(config.GetValue<string>("Auth")))
                return Results.Unauthorized();

            var bytes = BollettiniPA.BollettinoPA.Create(data);
            return Results.Bytes(bytes, "application/pdf");
        });

        // Applies the forwarded-header options configured above to incoming requests.
        app.UseForwardedHeaders();
        app.Run();
    }
}
