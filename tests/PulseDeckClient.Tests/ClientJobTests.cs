using System.Net;
using System.Text;
using Microsoft.Extensions.Logging;
using PulseDeckClient.Models;
using PulseDeckClient.Services;
using Xunit;

namespace PulseDeckClient.Tests;

/// <summary>The client's jobs, through its own services built as App builds them, against the stand-in server.</summary>
[Collection(ServerCollection.Name)]
public sealed class ClientJobTests : IDisposable
{
    private readonly ServerFixture _server;
    private readonly ClientSettings _settings;
    private readonly ClientTokenService _tokens;

    /// <summary>
    /// xUnit builds one instance per test method, so each test gets its own settings and token
    /// service, disposed by Dispose, while the fixture lives for the whole collection.
    /// </summary>
    public ClientJobTests(ServerFixture server)
    {
        _server = server;
        _settings = server.Settings();
        _tokens = new ClientTokenService(_settings);
    }

    public void Dispose() => _tokens.Dispose();

    [Fact]
    public async Task Pairing_gives_a_code_that_polls_as_claimed_once_the_phone_claims_it()
    {
        using var pairing = new PairingService(_settings, _tokens);

        var request = await pairing.RequestPairingAsync("cpu", "gpu", "board", "os", 16);
        Assert.NotNull(request);
        Assert.Equal(8, request.PairingCode.Length);
        Assert.True(request.ExpiresAtMs > DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
        // Before the phone claims it, the pairing has no device id, so it polls as unclaimed.
        Assert.False((await pairing.PollStatusAsync(request.PairingToken))!.Claimed);

        await _server.SendAsPhoneAsync(_tokens, HttpMethod.Post, "/api/pair/claim", new { pairingCode = request.PairingCode });

        var status = await pairing.PollStatusAsync(request.PairingToken);
        Assert.True(status!.Claimed);
        var device = _server.State.Devices[status.DeviceId!];
        Assert.Equal(device.ClientToken, status.ClientToken);
        // The details sent with the code request are stored on the device, so the motherboard name
        // passed in is found under its JSON property name.
        Assert.Equal("board", device.Details.GetProperty("motherboardName").GetString());
    }

    [Fact]
    public async Task Pairing_fails_as_null_for_an_unknown_token_or_an_unreachable_token_endpoint()
    {
        using var pairing = new PairingService(_settings, _tokens);
        Assert.Null(await pairing.PollStatusAsync("unknown-pairing-token"));

        var unreachable = _server.Settings();
        // Nothing is expected to listen on port 1, so the service token fetch fails and the code
        // request is expected to yield null.
        unreachable.AuthUrl = "http://127.0.0.1:1/realms/pulsedeck";
        using var noTokens = new ClientTokenService(unreachable);
        using var cutOff = new PairingService(unreachable, noTokens);
        Assert.Null(await cutOff.RequestPairingAsync("cpu", "gpu", "board", "os", 16));
    }

    [Fact]
    public async Task Unpair_succeeds_only_with_the_devices_client_token()
    {
        var (deviceId, clientToken) = await _server.PairAsync(_settings, _tokens);
        using var pairing = new PairingService(_settings, _tokens);

        // A wrong token gives 403 and leaves the device in place, so the right token can then
        // remove it.
        Assert.False(await pairing.UnpairAsync(deviceId, "wrong-client-token"));
        Assert.True(await pairing.UnpairAsync(deviceId, clientToken));
        Assert.False(_server.State.Devices.ContainsKey(deviceId));
    }

    [Fact]
    public async Task Snapshot_reaches_the_server_with_absent_and_zero_readings_kept_apart()
    {
        var (deviceId, clientToken) = await _server.PairAsync(_settings, _tokens);
        using var hardware = new HardwareService();
        using var metrics = new MetricsApiService(_settings, _tokens);
        // A zero reading and a missing one must stay apart on the wire: CpuTemp 0 arrives with
        // HasCpuTemp set, while a null Fps arrives with HasFps clear.
        var snapshot = hardware.GetSnapshot() with { CpuTemp = 0, Fps = null };

        // No credentials have been given yet, so this send must not reach the server.
        await metrics.TrySendSnapshotAsync(snapshot);
        Assert.Empty(_server.State.Devices[deviceId].Snapshots);

        metrics.UpdateCredentials(deviceId, clientToken);
        await metrics.TrySendSnapshotAsync(snapshot);

        var sent = Assert.Single(_server.State.Devices[deviceId].Snapshots);
        Assert.Equal(snapshot.RamTotalGb, sent.RamTotalGb);
        Assert.Equal(snapshot.CpuLoad, sent.CpuLoad);
        Assert.True(sent.HasCpuTemp);
        Assert.Equal(0, sent.CpuTemp);
        Assert.False(sent.HasFps);
    }

    [Fact]
    public async Task Device_removed_on_the_server_raises_DeviceUnpaired_once_and_stops_sending()
    {
        var (deviceId, _) = await _server.PairAsync(_settings, _tokens);
        var paired = _server.Settings();
        (paired.DeviceId, paired.ClientToken) = (deviceId, _server.State.Devices[deviceId].ClientToken);
        using var hardware = new HardwareService();
        using var metrics = new MetricsApiService(paired, _tokens);
        var unpaired = 0;
        metrics.DeviceUnpaired += () => unpaired++;

        // Once the phone has removed the device, both sends are refused; the count of one shows
        // the event fires once, not on every refused send.
        Assert.Equal(HttpStatusCode.NoContent, await _server.SendAsPhoneAsync(_tokens, HttpMethod.Delete, $"/api/devices/{deviceId}"));
        await metrics.TrySendSnapshotAsync(hardware.GetSnapshot());
        await metrics.TrySendSnapshotAsync(hardware.GetSnapshot());

        Assert.Equal(1, unpaired);
    }

    [Fact]
    public async Task Device_details_and_hardware_catalog_are_stored_as_sent()
    {
        var (deviceId, clientToken) = await _server.PairAsync(_settings, _tokens);
        using var hardware = new HardwareService();
        using var metrics = new MetricsApiService(_settings, _tokens);
        metrics.UpdateCredentials(deviceId, clientToken);
        var catalog = hardware.GetHardwareCatalog();

        // 31.5 shows the RAM total is passed through as a double, unrounded.
        await metrics.RegisterDeviceInfoAsync("cpu", "gpu", "board", "os", 31.5);
        await metrics.RegisterHardwareCatalogAsync(catalog);

        var device = _server.State.Devices[deviceId];
        Assert.Equal("board", device.Info!.Value.GetProperty("motherboardName").GetString());
        Assert.Equal(31.5, device.Info.Value.GetProperty("ramTotalGb").GetDouble());
        var stored = device.Hardware!.Value.GetProperty("hardware").EnumerateArray().ToList();
        Assert.Equal(catalog.Select(h => h.Name), stored.Select(h => h.GetProperty("name").GetString()));
        // Only the first hardware entry's sensor identifiers are compared, and in order, since
        // Assert.Equal compares sequences element by element.
        Assert.Equal(catalog[0].Sensors.Select(s => s.Identifier),
            stored[0].GetProperty("sensors").EnumerateArray().Select(s => s.GetProperty("identifier").GetString()));
    }

    [Fact]
    public async Task Service_token_is_fetched_once_and_fetched_again_after_a_refusal()
    {
        // The count is read first because the shared server also holds tokens issued to earlier
        // tests.
        var issued = _server.State.AccessTokens.Count;
        var first = await _tokens.GetTokenAsync();
        // The second call returns the same token and the count grows by just one, so the token is
        // cached after the first fetch.
        Assert.Equal(first, await _tokens.GetTokenAsync());
        Assert.Equal(issued + 1, _server.State.AccessTokens.Count);

        var refusedSettings = _server.Settings();
        refusedSettings.AuthUrl = _server.RestUrl + "/not-a-realm";
        using var refused = new ClientTokenService(refusedSettings);
        Assert.Null(await refused.GetTokenAsync());
        refusedSettings.AuthUrl = _settings.AuthUrl;
        Assert.NotNull(await refused.GetTokenAsync());
    }

    [Fact]
    public void Telemetry_exports_spans_and_logs_with_basic_auth()
    {
        _settings.OtlpPassword = "secret";
        var before = _server.State.Exports.Count;
        // The assertions run after the block, so they rely on disposing the service to export the
        // buffered span and log line.
        using (var otel = new OtelService(_settings.OtlpUrl, _settings.OtlpUsername, _settings.OtlpPassword, "device-1"))
        {
            using (OtelService.Source.StartActivity("TelemetryTestSpan")) { }
            otel.GetLogger<ClientJobTests>().LogInformation("Telemetry test log line");
        }

        // Skip(before) drops exports left by earlier tests and other OtelService instances.
        var exports = _server.State.Exports.Skip(before).ToList();
        Assert.All(exports, e => Assert.Equal(_settings.OtlpUsername, e.User));
        Assert.Contains(exports, e => e.Signal == "traces" && Contains(e.Body, "TelemetryTestSpan"));
        Assert.Contains(exports, e => e.Signal == "logs" && Contains(e.Body, "Telemetry test log line"));
    }

    /// <summary>
    /// The export body is not decoded; the text is looked for as its UTF-8 bytes among the raw
    /// bytes.
    /// </summary>
    private static bool Contains(byte[] body, string text)
        => body.AsSpan().IndexOf(Encoding.UTF8.GetBytes(text)) >= 0;
}
