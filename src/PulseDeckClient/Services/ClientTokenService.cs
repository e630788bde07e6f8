/*
 * Obtains an OAuth client-credentials access token from a Keycloak-style token endpoint and caches
 * it until shortly before it expires. GetTokenAsync returns the cached token when it is still
 * valid. Otherwise it takes a one-slot semaphore, checks the cache again, and only then calls
 * FetchTokenAsync, so callers arriving together share a single request. FetchTokenAsync posts the
 * credentials form, parses the JSON reply, and stores the token and its expiry in shared fields.
 * HTTP failures, bad replies and exceptions are logged, marked as errors on the tracing span, and
 * returned as null instead of being thrown.
 */
using System.Diagnostics;
using System.Net.Http;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using PulseDeckClient.Models;

namespace PulseDeckClient.Services;

public sealed class ClientTokenService : IDisposable
{
    private static readonly ActivitySource _activity = OtelService.Source;
    private readonly ILogger<ClientTokenService> _logger;
    private readonly HttpClient _http;
    private readonly ClientSettings _settings;

    private string? _cachedToken;
    /// <summary>
    /// Starting at MinValue makes the first call always fetch.
    /// </summary>
    private DateTimeOffset _expiresAt = DateTimeOffset.MinValue;
    private readonly SemaphoreSlim _lock = new(1, 1);

    public ClientTokenService(ClientSettings settings)
    {
        _logger = OtelService.Current?.GetLogger<ClientTokenService>()
            ?? Microsoft.Extensions.Logging.Abstractions.NullLoggerFactory.Instance.CreateLogger<ClientTokenService>();
        _settings = settings;
        _http = new HttpClient();
    }

    public async Task<string?> GetTokenAsync(CancellationToken ct = default)
    {
        // Fast path without the lock; any race with a refresh is settled by the second check under
        // the lock.
        if (_cachedToken is not null && DateTimeOffset.UtcNow < _expiresAt)
            return _cachedToken;

        await _lock.WaitAsync(ct);
        try
        {
            // Another caller may have refreshed the token while this one waited for the lock.
            if (_cachedToken is not null && DateTimeOffset.UtcNow < _expiresAt)
                return _cachedToken;

            return await FetchTokenAsync(ct);
        }
        finally
        {
            _lock.Release();
        }
    }

    private async Task<string?> FetchTokenAsync(CancellationToken ct)
    {
        // The path is appended directly, so AuthUrl is expected to be the realm base address.
        var url = _settings.AuthUrl + "/protocol/openid-connect/token";
        using var span = _activity.StartActivity("FetchClientToken", ActivityKind.Internal);
        var form = new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["grant_type"]    = "client_credentials",
            ["scope"]         = "openid",
            ["client_id"]     = _settings.KeycloakClientId,
            ["client_secret"] = _settings.KeycloakClientSecret,
        });

        try
        {
            var resp = await _http.PostAsync(url, form, ct);
            if (!resp.IsSuccessStatusCode)
            {
                span?.SetStatus(ActivityStatusCode.Error, $"HTTP {(int)resp.StatusCode}");
                _logger.LogWarning("Token request failed with status {StatusCode}", resp.StatusCode);
                return null;
            }

            var json = await resp.Content.ReadAsStringAsync(ct);
            var token = JsonSerializer.Deserialize<TokenResponse>(json);
            // A missing body or missing access_token returns null and leaves any earlier cached
            // values unchanged.
            if (token?.AccessToken is null) return null;

            _cachedToken = token.AccessToken;
            // The token is refreshed 30 seconds before the server's expiry; for example,
            // expires_in 300 keeps it cached for 270 seconds.
            _expiresAt   = DateTimeOffset.UtcNow.AddSeconds(token.ExpiresIn - 30);
            _logger.LogInformation("Keycloak token fetched, expires at {ExpiresAt}", _expiresAt);
            return _cachedToken;
        }
        catch (Exception ex)
        {
            // Network errors, cancellation and JSON parse errors all end here as a null result.
            span?.SetStatus(ActivityStatusCode.Error, ex.Message);
            _logger.LogError(ex, "Exception fetching Keycloak token");
            return null;
        }
    }

    public void Dispose()
    {
        _http.Dispose();
        _lock.Dispose();
    }

    /// <summary>
    /// Only access_token and expires_in are mapped; other fields in the reply are ignored.
    /// </summary>
    private sealed record TokenResponse(
        [property: System.Text.Json.Serialization.JsonPropertyName("access_token")] string AccessToken,
        [property: System.Text.Json.Serialization.JsonPropertyName("expires_in")]   int ExpiresIn);
}
