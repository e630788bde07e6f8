// Stand-in for the PulseDeck server's storage: what the stand-in server has issued and received,
// kept in memory.
using System.Collections.Concurrent;
using System.Text.Json;
using MetricsContracts;

namespace PulseDeckServer;

public sealed class ServerState
{
    /// <summary>Access tokens issued by the token endpoint, with the client id each was issued to.</summary>
    public ConcurrentDictionary<string, string> AccessTokens { get; } = new();
    /// <summary>Pairings by pairing token.</summary>
    public ConcurrentDictionary<string, Pairing> Pairings { get; } = new();
    /// <summary>Paired devices by device id.</summary>
    public ConcurrentDictionary<string, Device> Devices { get; } = new();
    public ConcurrentQueue<OtlpExport> Exports { get; } = new();

    public bool IsIssued(string? authorization)
        => authorization is not null && authorization.StartsWith("Bearer ") && AccessTokens.ContainsKey(authorization["Bearer ".Length..]);
}

public sealed class Pairing(string token, string code, long expiresAtMs, JsonElement details)
{
    public string Token => token;
    public string Code => code;
    public long ExpiresAtMs => expiresAtMs;
    public JsonElement Details => details;
    public string? DeviceId { get; set; }
    public string? ClientToken { get; set; }
}

public sealed class Device(string id, string clientToken, JsonElement details)
{
    public string Id => id;
    public string ClientToken => clientToken;
    /// <summary>The device details sent with the pairing request.</summary>
    public JsonElement Details => details;
    public JsonElement? Info { get; set; }
    public JsonElement? Hardware { get; set; }
    public ConcurrentQueue<SnapshotRequest> Snapshots { get; } = new();
}

public sealed record OtlpExport(string Signal, string? User, byte[] Body);
