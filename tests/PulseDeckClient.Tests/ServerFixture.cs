using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using PulseDeckClient.Models;
using PulseDeckClient.Services;
using PulseDeckServer;
using Xunit;

namespace PulseDeckClient.Tests;

/// <summary>The stand-in server, started in-process on free loopback ports.</summary>
public sealed class ServerFixture : IAsyncLifetime
{
    private WebApplication _app = null!;

    public string RestUrl { get; } = $"http://127.0.0.1:{FreePort()}";
    public string GrpcUrl { get; } = $"http://127.0.0.1:{FreePort()}";
    /// <summary>
    /// Resolves the same singleton the server's routes write to, so tests can read the server's
    /// state directly; it is usable only after InitializeAsync.
    /// </summary>
    public ServerState State => _app.Services.GetRequiredService<ServerState>();

    public async Task InitializeAsync()
    {
        // The host's command-line configuration turns "--rest URL" into the key "rest", which the
        // server reads for its listen address.
        _app = StandInServer.Create(["--rest", RestUrl, "--grpc", GrpcUrl]);
        await _app.StartAsync();
    }

    public async Task DisposeAsync() => await _app.DisposeAsync();

    /// <summary>Settings pointed at the stand-in through ClientSettings' own properties.</summary>
    public ClientSettings Settings() => new()
    {
        RestUrl = RestUrl,
        GrpcUrl = GrpcUrl,
        AuthUrl = RestUrl + "/realms/pulsedeck",
        OtlpUrl = RestUrl,
    };

    /// <summary>Pairs a device as the client and the phone do: a code is requested, then claimed.</summary>
    public async Task<(string DeviceId, string ClientToken)> PairAsync(ClientSettings settings, ClientTokenService tokens)
    {
        using var pairing = new PairingService(settings, tokens);
        var request = await pairing.RequestPairingAsync("cpu", "gpu", "board", "os", 16);
        // The code is claimed before the single poll, so that poll already returns the device id
        // and client token.
        await SendAsPhoneAsync(tokens, HttpMethod.Post, "/api/pair/claim", new { pairingCode = request!.PairingCode });
        var status = await pairing.PollStatusAsync(request.PairingToken);
        return (status!.DeviceId!, status.ClientToken!);
    }

    /// <summary>What the phone app sends, signed in with a token from the same realm.</summary>
    public async Task<HttpStatusCode> SendAsPhoneAsync(ClientTokenService tokens, HttpMethod method, string path, object? body = null)
    {
        using var http = new HttpClient { BaseAddress = new Uri(RestUrl) };
        using var request = new HttpRequestMessage(method, path) { Content = body is null ? null : JsonContent.Create(body) };
        request.Headers.Authorization = new("Bearer", await tokens.GetTokenAsync());
        return (await http.SendAsync(request)).StatusCode;
    }

    private static int FreePort()
    {
        // Binding port 0 lets the OS pick a free loopback port; disposing the listener frees it
        // for Kestrel to bind later.
        using var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }
}

[CollectionDefinition(Name)]
public sealed class ServerCollection : ICollectionFixture<ServerFixture>
{
    public const string Name = "stand-in server";
}
