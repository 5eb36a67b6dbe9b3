// Stand-in for the CloudKassir web API: a small working replacement bound to 127.0.0.1, written
// from the plug-in's callers in src/Api. Every route is POST under /api/v5/; state is in memory.
namespace CloudKassirApi;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

public static class Program {
    public static void Main(string[] args) => Build(args).Run();

    /// <summary>
    /// Settings: --urls, --Login, --Password, --Delay (seconds a document stays queued, default 1),
    /// --FnSerialNumber and --DeviceNumber (what fiscalized documents report).
    /// </summary>
    public static WebApplication Build(string[] args) {
        var builder = WebApplication.CreateBuilder(args);
        var config = builder.Configuration;
        if (config["urls"] == null)
            builder.WebHost.UseUrls("http://127.0.0.1:5080");
        builder.Services.AddSingleton(new Kkt(
            TimeSpan.FromSeconds(config.GetValue("Delay", 1.0)),
            config["FnSerialNumber"] ?? "9999078902004321",
            config["DeviceNumber"] ?? "0000000001023456"));

        var app = builder.Build();
        var kkt = app.Services.GetRequiredService<Kkt>();
        var credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(
            (config["Login"] ?? "login") + ":" + (config["Password"] ?? "password")));
        app.Use(async (context, next) => {
            // Any request without exactly this Basic header gets a 401 with an empty body. Login
            // and password default to fixed values when --Login or --Password is not given,
            // whereas the real service checks an account's own credentials.
            if (context.Request.Headers.Authorization.ToString() != "Basic " + credentials) {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }
            await next();
        });

        var api = app.MapGroup("/api/v5");
        api.MapPost("test", () => Reply(new JsonObject { ["Success"] = true }));
        api.MapPost("kkt/receipt", async (HttpRequest request) =>
            Reply(kkt.Register(await Read(request), request.Headers["X-Request-ID"].ToString(), correction: false)));
        api.MapPost("kkt/receipt/status/get", async (HttpRequest request) => Reply(kkt.Status(await Read(request), correction: false)));
        api.MapPost("kkt/receipt/get", async (HttpRequest request) => Reply(kkt.Get(await Read(request), correction: false)));
        api.MapPost("kkt/correction-receipt", async (HttpRequest request) =>
            Reply(kkt.Register(await Read(request), null, correction: true)));
        api.MapPost("kkt/correction-receipt/status/get", async (HttpRequest request) => Reply(kkt.Status(await Read(request), correction: true)));
        api.MapPost("kkt/correction-receipt/get", async (HttpRequest request) => Reply(kkt.Get(await Read(request), correction: true)));
        api.MapPost("kkt/validate-mark-code", async (HttpRequest request) => Reply(Kkt.ValidateMark(await Read(request))));
        return app;
    }

    private static async Task<JsonObject> Read(HttpRequest request) {
        using var reader = new StreamReader(request.Body, Encoding.UTF8);
        return JsonNode.Parse(await reader.ReadToEndAsync()) as JsonObject ?? new JsonObject();
    }

    private static IResult Reply(JsonObject response) => Results.Text(response.ToJsonString(new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }), "application/json", Encoding.UTF8);
}
