// Stand-in for the PulseDeck server (REST API and gRPC metrics service), its Keycloak realm's token
// endpoint, an OTLP collector, and the phone's part of pairing (claiming a code, removing a device).
// State is in memory; each request it takes is printed as one line.
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Server.Kestrel.Core;

namespace PulseDeckServer;

public static class StandInServer
{
    private const string CodeAlphabet = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

    /// <summary>Options: --rest URL (default http://127.0.0.1:5080) and --grpc URL (default http://127.0.0.1:5081, HTTP/2 only).</summary>
    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var restUrl = builder.Configuration["rest"] ?? "http://127.0.0.1:5080";
        var grpcUrl = builder.Configuration["grpc"] ?? "http://127.0.0.1:5081";
        builder.WebHost.ConfigureKestrel(kestrel =>
        {
            kestrel.Listen(Endpoint(restUrl), o => o.Protocols = HttpProtocols.Http1);
            kestrel.Listen(Endpoint(grpcUrl), o => o.Protocols = HttpProtocols.Http2);
        });
        Print($"REST, token endpoint and OTLP on {restUrl}; gRPC on {grpcUrl}");
        builder.Services.AddGrpc();
        builder.Services.AddSingleton<ServerState>();

        var app = builder.Build();
        var state = app.Services.GetRequiredService<ServerState>();
        app.MapGrpcService<MetricsStandIn>();

        app.MapPost("/realms/{realm}/protocol/openid-connect/token", async (string realm, HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            Print($"token request for client '{form["client_id"]}' in realm {realm}, grant_type={form["grant_type"]}");
            if (form["grant_type"] != "client_credentials") return Results.BadRequest(new { error = "unsupported_grant_type" });
            var token = RandomNumberGenerator.GetHexString(40, lowercase: true);
            // Any realm and any client_id get a token here and client_secret is never read,
            // whereas Keycloak rejects an unknown realm and authenticates the client before it
            // grants client_credentials.
            state.AccessTokens[token] = form["client_id"].ToString();
            return Results.Ok(new { access_token = token, expires_in = 300, token_type = "Bearer" });
        });

        app.Use(async (context, next) =>
        {
            if (!context.Request.Path.StartsWithSegments("/api") || state.IsIssued(context.Request.Headers.Authorization))
            {
                await next(context);
                return;
            }
            Print($"{context.Request.Method} {context.Request.Path} refused: no bearer token issued here");
            context.Response.StatusCode = StatusCodes.Status401Unauthorized;
        });
        var api = app.MapGroup("/api");

        api.MapPost("/pair/request", (JsonElement details) =>
        {
            var pairing = new Pairing(RandomNumberGenerator.GetHexString(32, lowercase: true),
                RandomNumberGenerator.GetString(CodeAlphabet, 8),
                DateTimeOffset.UtcNow.AddMinutes(5).ToUnixTimeMilliseconds(), details);
            state.Pairings[pairing.Token] = pairing;
            Print($"pairing requested with {details.GetRawText()}: code {pairing.Code}");
            return Results.Ok(new { pairingToken = pairing.Token, pairingCode = pairing.Code, expiresAtMs = pairing.ExpiresAtMs });
        });

        api.MapGet("/pair/status/{pairingToken}", (string pairingToken) =>
        {
            var known = state.Pairings.TryGetValue(pairingToken, out var pairing);
            Print($"pairing status polled: {(known ? pairing!.DeviceId is null ? "pending" : "claimed" : "unknown token")}");
            return known
                ? Results.Ok(new { claimed = pairing!.DeviceId is not null, deviceId = pairing.DeviceId, clientToken = pairing.ClientToken })
                : Results.NotFound();
        });

        api.MapPost("/pair/claim", (ClaimBody body) =>
        {
            var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            var pairing = state.Pairings.Values.FirstOrDefault(p => p.Code == body.PairingCode && p.DeviceId is null && p.ExpiresAtMs > now);
            Print($"code {body.PairingCode} claimed: {(pairing is null ? "unknown or expired" : "ok")}");
            if (pairing is null) return Results.NotFound();
            var device = new Device(Guid.NewGuid().ToString(), RandomNumberGenerator.GetHexString(40, lowercase: true), pairing.Details);
            state.Devices[device.Id] = device;
            pairing.ClientToken = device.ClientToken;
            pairing.DeviceId = device.Id;
            return Results.Ok(new { deviceId = device.Id });
        });

        api.MapDelete("/pair/{deviceId}", (string deviceId, [FromBody] ClientTokenBody body) =>
        {
            var result = CheckDevice(state, deviceId, body.ClientToken, out _);
            Print($"unpair of device {deviceId}: {result}");
            if (result != "ok") return Refusal(result);
            state.Devices.TryRemove(deviceId, out _);
            return Results.NoContent();
        });

        api.MapPut("/devices/{deviceId}/info", (string deviceId, JsonElement body) => Store(state, deviceId, body, (d, b) => d.Info = b));
        api.MapPut("/devices/{deviceId}/hardware", (string deviceId, JsonElement body) => Store(state, deviceId, body, (d, b) => d.Hardware = b));

        api.MapDelete("/devices/{deviceId}", (string deviceId) =>
        {
            var removed = state.Devices.TryRemove(deviceId, out _);
            Print($"device {deviceId} removed from the phone: {(removed ? "ok" : "unknown device")}");
            return removed ? Results.NoContent() : Results.NotFound();
        });

        foreach (var signal in new[] { "traces", "logs" })
        {
            app.MapPost($"/v1/{signal}", async (HttpRequest request) =>
            {
                using var body = new MemoryStream();
                await request.Body.CopyToAsync(body);
                var user = BasicAuthUser(request.Headers.Authorization.ToString());
                state.Exports.Enqueue(new OtlpExport(signal, user, body.ToArray()));
                Print($"OTLP {signal}: {body.Length} bytes from user '{user}'");
                return Results.Ok();
            });
        }

        return app;
    }

    internal static void Print(string line) => Console.WriteLine($"[stand-in server] {line}");

    private static IPEndPoint Endpoint(string url)
    {
        var uri = new Uri(url);
        return new IPEndPoint(IPAddress.Parse(uri.Host), uri.Port);
    }

    private static IResult Store(ServerState state, string deviceId, JsonElement body, Action<Device, JsonElement> store)
    {
        var token = body.TryGetProperty("clientToken", out var t) ? t.GetString() : null;
        var result = CheckDevice(state, deviceId, token, out var device);
        Print($"device {deviceId} sent {body.GetRawText().Length} bytes of details: {result}");
        if (result != "ok") return Refusal(result);
        store(device!, body);
        return Results.NoContent();
    }

    private static string CheckDevice(ServerState state, string deviceId, string? clientToken, out Device? device)
        => !state.Devices.TryGetValue(deviceId, out device) ? "unknown device"
            : device.ClientToken != clientToken ? "wrong client token"
            : "ok";

    private static IResult Refusal(string result)
        => result == "unknown device" ? Results.NotFound() : Results.StatusCode(StatusCodes.Status403Forbidden);

    private static string? BasicAuthUser(string authorization)
    {
        if (!authorization.StartsWith("Basic ")) return null;
        var userAndPassword = Encoding.UTF8.GetString(Convert.FromBase64String(authorization["Basic ".Length..]));
        return userAndPassword.Split(':', 2)[0];
    }

    private sealed record ClaimBody(string PairingCode);
    private sealed record ClientTokenBody(string ClientToken);
}
