/*
 * Holds the client's endpoint and credential values and persists its pairing state as indented
 * JSON in a settings file under the user's application data folder. Properties marked JsonIgnore
 * keep their built-in values and never reach the file. Load decrypts the stored token into
 * ClientToken. When the file still carries a plaintext token, Load saves at once so that only the
 * protected form remains. Save always derives the protected form from ClientToken.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace PulseDeckClient.Models;

public class ClientSettings
{
    [JsonIgnore] public string RestUrl { get; set; } = "https://api.vendor.example";
    [JsonIgnore] public string GrpcUrl { get; set; } = "https://grpc.vendor.example";
    [JsonIgnore] public string WsUrl { get; set; } = "wss://api.vendor.example";
    [JsonIgnore] public string AuthUrl { get; set; } = "https://keycloak.vendor.example/realms/pulsedeck";
    [JsonIgnore] public string KeycloakClientId { get; set; } = "YOUR_KEYCLOAK_CLIENT_ID";
    [JsonIgnore] public string KeycloakClientSecret { get; set; } = Deobfuscate("");
    [JsonIgnore] public string OtlpUrl { get; set; } = "https://otlp.vendor.example";
    [JsonIgnore] public string OtlpUsername { get; set; } = "metrics";
    [JsonIgnore] public string OtlpPassword { get; set; } = Deobfuscate("");

    public string? DeviceId { get; set; }
    /// <summary>
    /// Base64 of the token encrypted with DPAPI under the current Windows user, so another account
    /// cannot decrypt it.
    /// </summary>
    public string? ClientTokenProtected { get; set; }
    /// <summary>
    /// Binds the old JSON key ClientToken; Save sets it to null, and WhenWritingNull then drops the
    /// key from the file.
    /// </summary>
    [JsonPropertyName("ClientToken")] public string? LegacyClientToken { get; set; }
    [JsonIgnore] public string? ClientToken { get; set; }

    /// <summary>
    /// A protected token that fails to decrypt, with no legacy token to fall back on, leaves
    /// ClientToken null, so the client reads as unpaired.
    /// </summary>
    public bool IsPaired => !string.IsNullOrEmpty(DeviceId) && !string.IsNullOrEmpty(ClientToken);

    private static readonly string SettingsPath =
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PulseDeck", "settings.json");

    private static readonly JsonSerializerOptions JsonOpts = new()
    {
        WriteIndented = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
    };

    public static ClientSettings Load()
    {
        // A missing, unreadable or malformed file gives defaults with no pairing.
        if (!File.Exists(SettingsPath)) return new ClientSettings();
        ClientSettings settings;
        try
        {
            settings = JsonSerializer.Deserialize<ClientSettings>(File.ReadAllText(SettingsPath)) ?? new ClientSettings();
        }
        catch
        {
            return new ClientSettings();
        }
        settings.ClientToken = Unprotect(settings.ClientTokenProtected) ?? settings.LegacyClientToken;
        // Migrate legacy plaintext settings to DPAPI-protected storage.
        if (settings.LegacyClientToken is not null) settings.Save();
        return settings;
    }

    public void Save()
    {
        // Persist the secret only via DPAPI; a plaintext legacy value must not survive save.
        ClientTokenProtected = Protect(ClientToken);
        LegacyClientToken = null;
        Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath)!);
        // Written beside the file, then moved over it, so a save cut short never leaves it half written.
        File.WriteAllText(SettingsPath + ".tmp", JsonSerializer.Serialize(this, JsonOpts));
        File.Move(SettingsPath + ".tmp", SettingsPath, true);
    }

    /// <summary>
    /// Null or empty gives null, so Save writes no protected key at all.
    /// </summary>
    private static string? Protect(string? value)
        => string.IsNullOrEmpty(value) ? null : Convert.ToBase64String(
            ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser));

    private static string? Unprotect(string? value)
    {
        if (string.IsNullOrEmpty(value)) return null;
        // Bad base64, or data encrypted for another user, throws and becomes null.
        try { return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser)); }
        catch { return null; }
    }

    private static string Deobfuscate(string encoded)
    {
        var bytes = Convert.FromBase64String(encoded);
        // Each byte is XORed with 0x5A plus its index, kept to one byte: index 0 uses 0x5A, and
        // index 166 wraps to 0x00.
        for (var i = 0; i < bytes.Length; i++) bytes[i] ^= (byte)((0x5A + i) & 0xFF);
        return Encoding.UTF8.GetString(bytes);
    }
}
