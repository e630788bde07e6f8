/*
 * Records for two JSON pairing replies bound by camelCase keys: one with a pairing token, a code
 * and a long expiry stamp, and one with a claimed flag, a nullable device id and a nullable client
 * token.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace PulseDeckClient.Services;

public record PairRequestResult(
    [property: JsonPropertyName("pairingToken")] string PairingToken,
    [property: JsonPropertyName("pairingCode")] string PairingCode,
    [property: JsonPropertyName("expiresAtMs")] long ExpiresAtMs);

public record PairStatusResult(
    [property: JsonPropertyName("claimed")] bool Claimed,
    [property: JsonPropertyName("deviceId")] string? DeviceId,
    [property: JsonPropertyName("clientToken")] string? ClientToken);
