/*
 * Wraps the server's REST pairing endpoints: requesting pairing with a hardware description,
 * polling pairing status by a pairing token, and unpairing a device with its id and client token.
 * Every call first fetches a bearer token and returns null or false when none is available. Error
 * handling differs per method: RequestPairingAsync lets exceptions reach the caller, while
 * PollStatusAsync and UnpairAsync catch and log them. Response bodies are deserialized with shared
 * case-insensitive options.
 */
using Microsoft.Extensions.Logging;
using PulseDeckClient.Models;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;

namespace PulseDeckClient.Services;

public sealed class PairingService : IDisposable
{
    private static readonly ActivitySource _activity = OtelService.Source;

    private readonly ILogger<PairingService> _logger;
    private readonly HttpClient _http;
    private readonly ClientTokenService _tokenService;

    public PairingService(ClientSettings settings, ClientTokenService tokenService)
    {
        _logger = OtelService.Current?.GetLogger<PairingService>() ?? Microsoft.Extensions.Logging.Abstractions.NullLoggerFactory.Instance.CreateLogger<PairingService>();
        _tokenService = tokenService;
        _http = new HttpClient(new HttpClientHandler())
        {
            BaseAddress = new Uri(settings.RestUrl)
        };
        // These fixed headers are sent on every request from this client.
        _http.DefaultRequestHeaders.Add("X-Auth-Provider", "keycloak");
        _http.DefaultRequestHeaders.Add("X-Channel", "client");
    }

    public async Task<PairRequestResult?> RequestPairingAsync(
        string cpuName, string gpuName, string motherboardName, string osName,
        double? ramTotalGb, CancellationToken ct = default)
    {
        _logger.LogInformation("Requesting device pairing");
        // The span is disposed in the finally below, so it ends even when an exception escapes.
        // There is no catch, so network errors, JSON errors and cancellation all reach the caller.
        var span = _activity.StartActivity("RequestPairing", ActivityKind.Internal);
        try
        {
            var token = await _tokenService.GetTokenAsync(ct);
            // A missing token returns null without marking the span as an error.
            if (token == null) return null;

            using var req = new HttpRequestMessage(HttpMethod.Post, "/api/pair/request");
            req.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            InjectTraceparent(req, span);
            req.Content = JsonContent.Create(new
            {
                cpuName,
                gpuName,
                motherboardName,
                osName,
                ramTotalGb
            });
            var resp = await _http.SendAsync(req, ct);
            if (!resp.IsSuccessStatusCode)
            {
                span?.SetStatus(ActivityStatusCode.Error, $"HTTP {(int)resp.StatusCode}");
                _logger.LogWarning("Pairing request failed with status {StatusCode}", resp.StatusCode);
                return null;
            }
            var json = await resp.Content.ReadAsStringAsync(ct);
            // Malformed JSON throws JsonException to the caller, while a body of literal null
            // yields a null result.
            return JsonSerializer.Deserialize<PairRequestResult>(json, JsonOpts);
        }
        finally
        {
            span?.Dispose();
        }
    }

    /// <summary>
    /// Adds no span or traceparent. Every exception, including cancellation, is caught and turned
    /// into null, so the caller cannot tell a failed poll from a non-success status or a missing
    /// token.
    /// </summary>
    public async Task<PairStatusResult?> PollStatusAsync(string pairingToken, CancellationToken ct = default)
    {
        try
        {
            var token = await _tokenService.GetTokenAsync(ct);
            if (token == null) return null;

            using var req = new HttpRequestMessage(HttpMethod.Get, $"/api/pair/status/{pairingToken}");
            req.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            var resp = await _http.SendAsync(req, ct);
            if (!resp.IsSuccessStatusCode) return null;
            var json = await resp.Content.ReadAsStringAsync(ct);
            return JsonSerializer.Deserialize<PairStatusResult>(json, JsonOpts);
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Pairing status poll failed");
            return null;
        }
    }

    /// <summary>
    /// Returns true only for a success status code. It returns false when there is no token, the
    /// status is non-success, or any exception occurs, including cancellation.
    /// </summary>
    public async Task<bool> UnpairAsync(string deviceId, string clientToken, CancellationToken ct = default)
    {
        _logger.LogInformation("Unpairing device {DeviceId}", deviceId);
        using var span = _activity.StartActivity("Unpair", ActivityKind.Internal);
        span?.SetTag("device.id", deviceId);
        try
        {
            var token = await _tokenService.GetTokenAsync(ct);
            if (token == null) return false;

            using var req = new HttpRequestMessage(HttpMethod.Delete, $"/api/pair/{deviceId}");
            req.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            InjectTraceparent(req, span);
            // The DELETE carries a JSON body holding the client token alongside the device id in
            // the path.
            req.Content = JsonContent.Create(new { clientToken });
            var resp = await _http.SendAsync(req, ct);
            if (!resp.IsSuccessStatusCode)
            {
                span?.SetStatus(ActivityStatusCode.Error, $"HTTP {(int)resp.StatusCode}");
                _logger.LogWarning("Unpair failed for device {DeviceId} with status {StatusCode}", deviceId, resp.StatusCode);
            }
            return resp.IsSuccessStatusCode;
        }
        catch (Exception ex)
        {
            span?.SetStatus(ActivityStatusCode.Error, ex.Message);
            _logger.LogError(ex, "Exception unpairing device {DeviceId}", deviceId);
            return false;
        }
    }

    public void Dispose() => _http.Dispose();
    /// <summary>
    /// Case-insensitive matching lets camelCase JSON properties bind to the PascalCase result
    /// properties.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOpts = new() { PropertyNameCaseInsensitive = true };

    /// <summary>
    /// Produces the same traceparent format as MetricsApiService, with flags 01 only for recorded
    /// spans.
    /// </summary>
    private static void InjectTraceparent(HttpRequestMessage req, Activity? span)
    {
        if (span == null) return;
        var flags = span.ActivityTraceFlags.HasFlag(ActivityTraceFlags.Recorded) ? "01" : "00";
        req.Headers.TryAddWithoutValidation("traceparent", $"00-{span.TraceId}-{span.SpanId}-{flags}");
    }
}
