using System.IO;
using System.Diagnostics;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Reflection;
using Microsoft.Win32;

namespace PulseDeckClient.Services;

public static class UpdateService
{
    private const string VersionUrl = "https://downloads.vendor.example/downloads/version.json";

    private sealed class UpdateInfo
    {
        [JsonPropertyName("version")]  public string Version  { get; set; } = "";
        [JsonPropertyName("url")]      public string Url      { get; set; } = "";
        [JsonPropertyName("filename")] public string Filename { get; set; } = "";
    }

    static readonly JsonSerializerOptions JsonOpts = new() { PropertyNameCaseInsensitive = true };

    public static async Task CheckAndPromptAsync()
    {
        await Task.Delay(TimeSpan.FromSeconds(5)); // Wait 5 seconds after application starts
        try
        {
            using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
            var json = await http.GetStringAsync(VersionUrl);
            var info = JsonSerializer.Deserialize<UpdateInfo>(json, JsonOpts);
            if (info is null) return;

            var current = new Version(InstalledVersion());
            if (new Version(info.Version) <= current) return; // Already up to date

            var result = System.Windows.MessageBox.Show(
                $"PulseDeck {info.Version} mevcut. Guncellemek ister misiniz?",
                "Guncelleme Mevcut",
                System.Windows.MessageBoxButton.YesNo,
                System.Windows.MessageBoxImage.Information);
            if (result != System.Windows.MessageBoxResult.Yes) return;

            var fileName = Path.GetFileName(info.Filename);
            if (string.IsNullOrEmpty(fileName)) return;
            var msiPath = Path.Combine(Path.GetTempPath(), fileName);
            using var response = await http.GetAsync(info.Url, HttpCompletionOption.ResponseHeadersRead);
            response.EnsureSuccessStatusCode();
            await using (var stream = await response.Content.ReadAsStreamAsync())
            await using (var file   = File.Create(msiPath))
            {
                await stream.CopyToAsync(file);
            }

            Process.Start(new ProcessStartInfo { FileName = msiPath, UseShellExecute = true });
            System.Windows.Application.Current.Shutdown();
        }
        catch { }
    }

    private static string InstalledVersion()
    {
        using var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PulseDeck");
        var val = key?.GetValue("Version")?.ToString();
        if (!string.IsNullOrEmpty(val)) return val;
        return Assembly.GetEntryAssembly()?.GetName().Version?.ToString(3) ?? "1.0.0";
    }
}
