/*
 * Checks for a required hardware-access driver by its uninstall registry entry and, if it is
 * absent, offers to download and run its installer. When the user agrees, the installer is saved
 * to the temp folder, run and awaited. This program then starts a new copy of itself and shuts
 * down. Any failure in the download, launch or restart shows a warning instead.
 */
using System.IO;
using System.Diagnostics;
using System.Net.Http;
using Microsoft.Win32;

namespace PulseDeckClient.Services;

public static class PawnIoService
{
    private const string InstallerUrl =
        "https://github.com/namazso/PawnIO.Setup/releases/latest/download/PawnIO_setup.exe";

    public static bool IsInstalled()
    {
        // WOW6432Node holds the entries of 32-bit installers on 64-bit Windows, so both views are
        // searched.
        return HasUninstallEntry(Registry.LocalMachine,
                   @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall")
            || HasUninstallEntry(Registry.LocalMachine,
                   @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall");
    }

    private static bool HasUninstallEntry(RegistryKey root, string path)
    {
        using var key = root.OpenSubKey(path);
        if (key is null) return false;
        // Matches DisplayName case-insensitively; subkeys that cannot be opened or lack a string
        // DisplayName are skipped.
        foreach (var sub in key.GetSubKeyNames())
        {
            using var subKey = key.OpenSubKey(sub);
            var name = subKey?.GetValue("DisplayName") as string;
            if (name is not null
                && name.Contains("PawnIO", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }
        return false;
    }

    public static async Task CheckAndPromptAsync()
    {
        if (IsInstalled()) return;

        var result = System.Windows.MessageBox.Show(
            "The PawnIO driver is required to read CPU temperature sensors. Would you like to download and install it now?",
            "PawnIO Required",
            System.Windows.MessageBoxButton.YesNo,
            System.Windows.MessageBoxImage.Information);
        if (result != System.Windows.MessageBoxResult.Yes) return;

        try
        {
            using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
            // The path is fixed, so File.Create overwrites any earlier download.
            var setupPath = Path.Combine(Path.GetTempPath(), "PawnIO_setup.exe");

            // Headers-read mode streams the body to disk, and the block closes the file before the
            // installer starts.
            using (var response = await http.GetAsync(InstallerUrl, HttpCompletionOption.ResponseHeadersRead))
            {
                response.EnsureSuccessStatusCode();
                await using var stream = await response.Content.ReadAsStreamAsync();
                await using var file = File.Create(setupPath);
                await stream.CopyToAsync(file);
            }

            // Shell execute lets Windows show any elevation prompt; declining it throws and lands
            // in the catch.
            var proc = Process.Start(new ProcessStartInfo
            {
                FileName = setupPath,
                UseShellExecute = true
            });
            // Process.Start can return null under shell execute, and the restart then follows
            // without waiting.
            if (proc is not null)
                await proc.WaitForExitAsync();

            // Yeni driver'ı yüklemek için uygulamayı yeniden başlat
            Process.Start(new ProcessStartInfo { FileName = Environment.ProcessPath, UseShellExecute = true });
            System.Windows.Application.Current.Shutdown();
        }
        catch (Exception)
        {
            System.Windows.MessageBox.Show(
                "PawnIO could not be downloaded. Please install it manually from pawnio.eu.",
                "PulseDeck",
                System.Windows.MessageBoxButton.OK,
                System.Windows.MessageBoxImage.Warning);
        }
    }
}
