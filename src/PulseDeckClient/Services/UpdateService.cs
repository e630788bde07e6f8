/*
 * After a delay, fetches a JSON version manifest. If it lists a newer version than the installed
 * one, asks the user, downloads the named installer to the temp folder, runs it and shuts this
 * program down. Before launch, WinVerifyTrust must accept the file's Authenticode signature, and
 * its signer Subject must equal that of this program's own executable. Every error is caught; a
 * warning appears only if it happens after the user agreed.
 */
using System.IO;
using System.Diagnostics;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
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
        // Set once the user says yes, so failures before that point, such as no network or a bad
        // manifest, stay silent.
        var agreed = false;
        try
        {
            using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
            var json = await http.GetStringAsync(VersionUrl);
            var info = JsonSerializer.Deserialize<UpdateInfo>(json, JsonOpts);
            if (info is null) return;

            // Version parsing throws on text like 1.2-beta or an empty string, which ends in the
            // catch with no message.
            var current = new Version(InstalledVersion());
            // Compares field by field: 1.10.0 is newer than 1.9.3, and a manifest 1.2.0 is newer
            // than an installed 1.2, because a missing build field ranks below 0.
            if (new Version(info.Version) <= current) return; // Already up to date

            var result = System.Windows.MessageBox.Show(
                $"PulseDeck {info.Version} mevcut. Guncellemek ister misiniz?",
                "Guncelleme Mevcut",
                System.Windows.MessageBoxButton.YesNo,
                System.Windows.MessageBoxImage.Information);
            if (result != System.Windows.MessageBoxResult.Yes) return;
            agreed = true;

            // Keeps only the last path segment, e.g. dir/x.msi becomes x.msi, so the file lands
            // directly in the temp folder; an empty name returns with no message.
            var fileName = Path.GetFileName(info.Filename);
            if (string.IsNullOrEmpty(fileName)) return;
            var msiPath = Path.Combine(Path.GetTempPath(), fileName);
            using var response = await http.GetAsync(info.Url, HttpCompletionOption.ResponseHeadersRead);
            response.EnsureSuccessStatusCode();
            // The nested usings close the file before the signature checks and the launch read it.
            await using (var stream = await response.Content.ReadAsStreamAsync())
            await using (var file   = File.Create(msiPath))
            {
                await stream.CopyToAsync(file);
            }

            // Only an installer that carries a valid signature of this program's own publisher is run.
            if (!IsSignedBySamePublisher(msiPath))
                throw new InvalidDataException("The installer's signature could not be verified.");
            Process.Start(new ProcessStartInfo { FileName = msiPath, UseShellExecute = true });
            System.Windows.Application.Current.Shutdown();
        }
        catch
        {
            if (agreed)
                System.Windows.MessageBox.Show(
                    "Guncelleme yuklenemedi.",
                    "PulseDeck",
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Warning);
        }
    }

    private static bool IsSignedBySamePublisher(string path)
    {
        var pFile = Marshal.AllocHGlobal(Marshal.SizeOf<WinTrustFileInfo>());
        try
        {
            // StructureToPtr also allocates an unmanaged copy of the path string, which
            // DestroyStructure frees in finally; false because the fresh block holds nothing to
            // free yet.
            Marshal.StructureToPtr(new WinTrustFileInfo { cbStruct = (uint)Marshal.SizeOf<WinTrustFileInfo>(), pcwszFilePath = path }, pFile, false);
            // Fields left at zero include dwStateAction, so no state handle is opened and none
            // needs closing.
            var data = new WinTrustData { cbStruct = (uint)Marshal.SizeOf<WinTrustData>(), dwUIChoice = 2 /* WTD_UI_NONE */, dwUnionChoice = 1 /* WTD_CHOICE_FILE */, pFile = pFile };
            var verifyV2 = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE"); // WINTRUST_ACTION_GENERIC_VERIFY_V2
            // Any nonzero status, such as for an unsigned or altered file, gives false.
            if (WinVerifyTrust(IntPtr.Zero, ref verifyV2, ref data) != 0) return false;
        }
        finally
        {
            Marshal.DestroyStructure<WinTrustFileInfo>(pFile);
            Marshal.FreeHGlobal(pFile);
        }
        // Throws when this program itself is unsigned: then no installer is trusted.
#pragma warning disable SYSLIB0057 // X509CertificateLoader reads no signed files
        return X509Certificate.CreateFromSignedFile(path).Subject
            == X509Certificate.CreateFromSignedFile(Environment.ProcessPath!).Subject;
#pragma warning restore SYSLIB0057
    }

    /// <summary>
    /// Mirrors WINTRUST_FILE_INFO; the Unicode setting marshals the path as the wide string the API
    /// reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct WinTrustFileInfo
    {
        public uint cbStruct;
        public string pcwszFilePath;
        public IntPtr hFile;
        public IntPtr pgKnownSubject;
    }

    /// <summary>
    /// Mirrors WINTRUST_DATA field for field; its IntPtr fields make its size differ between 32-bit
    /// and 64-bit processes, hence cbStruct is measured at run time.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct WinTrustData
    {
        public uint cbStruct;
        public IntPtr pPolicyCallbackData;
        public IntPtr pSIPClientData;
        public uint dwUIChoice;
        public uint fdwRevocationChecks;
        public uint dwUnionChoice;
        public IntPtr pFile;
        public uint dwStateAction;
        public IntPtr hWVTStateData;
        public IntPtr pwszURLReference;
        public uint dwProvFlags;
        public uint dwUIContext;
        public IntPtr pSignatureSettings;
    }

    [DllImport("wintrust.dll")]
    private static extern int WinVerifyTrust(IntPtr hwnd, ref Guid pgActionID, ref WinTrustData pWVTData);

    /// <summary>
    /// Uses the Version value under this program's HKLM\SOFTWARE key when present, else the entry
    /// assembly's major.minor.build, else 1.0.0.
    /// </summary>
    private static string InstalledVersion()
    {
        using var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PulseDeck");
        var val = key?.GetValue("Version")?.ToString();
        if (!string.IsNullOrEmpty(val)) return val;
        return Assembly.GetEntryAssembly()?.GetName().Version?.ToString(3) ?? "1.0.0";
    }
}
