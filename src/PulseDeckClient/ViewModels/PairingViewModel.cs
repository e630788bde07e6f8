/*
 * Runs the device pairing screen. It asks PairingService for a pairing token, shows it as a QR
 * code and a split pairing code, counts down to its expiry, and polls until a mobile app claims
 * it. StartAsync, RefreshAsync and the Refresh command all reset state and then go through
 * LoadQrAsync. LoadQrAsync starts a one-second DispatcherTimer for the countdown and then awaits
 * the poll loop, which _pollCts stops. When the token is claimed, the device id and client token
 * are saved to ClientSettings and PairingCompleted is awaited. Unpair clears those values and
 * raises UnpairRequested.
 */
using System.IO;
using System.Text.Json;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PulseDeckClient.Models;
using PulseDeckClient.Services;
using QRCoder;

namespace PulseDeckClient.ViewModels;

public sealed partial class PairingViewModel : ObservableObject
{
    private readonly ClientSettings _settings;
    private readonly PairingService _pairingService;
    /// <summary>
    /// Refresh, expiry and Cancel cancel this to end the current poll loop.
    /// </summary>
    private CancellationTokenSource? _pollCts;
    private readonly DispatcherTimer _expiryTimer = new() { Interval = TimeSpan.FromSeconds(1) };
    private DateTimeOffset _expiresAt;
    /// <summary>
    /// Time from load to expiry, used as the denominator of the progress bar.
    /// </summary>
    private TimeSpan _totalDuration;
    /// <summary>
    /// Kept so that refreshes and new QR requests send the same hardware details.
    /// </summary>
    private (string? CpuName, string? GpuName, string? MotherboardName, string? OsName, double? RamTotalGb) _deviceInfo;

    [ObservableProperty] private BitmapSource? _qrImage;
    [ObservableProperty] private string _pairingCode = string.Empty;
    [ObservableProperty] private string _statusText = "Generating QR code...";
    [ObservableProperty] private bool _isLoading = true;
    [ObservableProperty] private bool _isPaired;
    [ObservableProperty] private bool _canRefresh;
    [ObservableProperty] private string _expiryText = string.Empty;
    [ObservableProperty] private double _expiryProgress = 1;
    [ObservableProperty] private Brush _expiryColor = Brushes.Transparent;
    [ObservableProperty] private string _serverUrl = string.Empty;

    public event Func<Task>? PairingCompleted;
    public event Action? UnpairRequested;

    public PairingViewModel(ClientSettings settings, ClientTokenService tokenService)
    {
        _settings = settings;
        _pairingService = new PairingService(settings, tokenService);
        ServerUrl = settings.RestUrl;
        _expiryTimer.Tick += OnExpiryTick;
    }

    public async Task StartAsync(string? cpuName = null, string? gpuName = null, string? motherboardName = null, string? osName = null, double? ramTotalGb = null)
    {
        _deviceInfo = (cpuName, gpuName, motherboardName, osName, ramTotalGb);
        await LoadQrAsync();
    }

    public async Task RefreshAsync(string? cpuName, string? gpuName, string? motherboardName, string? osName, double? ramTotalGb)
    {
        _deviceInfo = (cpuName, gpuName, motherboardName, osName, ramTotalGb);
        // The old countdown and poll loop are stopped first so they cannot overwrite state for the
        // new token.
        _expiryTimer.Stop();
        _pollCts?.Cancel();
        QrImage = null;
        PairingCode = string.Empty;
        IsPaired = false;
        IsLoading = true;
        CanRefresh = true;
        ExpiryText = string.Empty;
        ExpiryProgress = 1;
        ExpiryColor = Brushes.Transparent;
        StatusText = "Device was unpaired. Scan the QR code to pair again.";
        await LoadQrAsync();
    }

    [RelayCommand]
    private async Task Unpair()
    {
        // Nothing is unpaired unless both a device id and a client token are stored.
        if (string.IsNullOrEmpty(_settings.DeviceId) || string.IsNullOrEmpty(_settings.ClientToken))
            return;

        CanRefresh = false;
        StatusText = "Unpairing...";

        // Local credentials are cleared only if this call completes without throwing.
        await _pairingService.UnpairAsync(_settings.DeviceId, _settings.ClientToken);

        _settings.DeviceId = null;
        _settings.ClientToken = null;
        _settings.Save();

        UnpairRequested?.Invoke();
    }

    [RelayCommand]
    private async Task Refresh()
    {
        CanRefresh = false;
        _expiryTimer.Stop();
        _pollCts?.Cancel();
        QrImage = null;
        PairingCode = string.Empty;
        IsPaired = false;
        IsLoading = true;
        ExpiryText = string.Empty;
        ExpiryProgress = 1;
        ExpiryColor = Brushes.Transparent;
        StatusText = "Generating new QR code...";
        await LoadQrAsync();
    }

    private async Task LoadQrAsync()
    {
        try
        {
            var result = await _pairingService.RequestPairingAsync(_deviceInfo.CpuName, _deviceInfo.GpuName, _deviceInfo.MotherboardName, _deviceInfo.OsName, _deviceInfo.RamTotalGb);
            // A null result means the pairing request failed; the user can retry with Refresh.
            if (result is null)
            {
                StatusText = "Could not connect to API. Make sure the server is running.";
                IsLoading = false;
                CanRefresh = true;
                return;
            }

            // Expiry comes from the server in Unix milliseconds but is measured against the local
            // clock, so any clock difference shifts the countdown.
            _expiresAt = DateTimeOffset.FromUnixTimeMilliseconds(result.ExpiresAtMs);
            _totalDuration = _expiresAt - DateTimeOffset.UtcNow;

            // The QR payload holds the pairing token and both server addresses, so the scanning
            // app knows where to claim it.
            var payload = JsonSerializer.Serialize(new { token = result.PairingToken, url = _settings.RestUrl, ws = _settings.WsUrl });
            QrImage = GenerateQrCode(payload);
            // For example, "ABCD1234" becomes "ABCD 1234"; a code shorter than four characters
            // throws and is reported through the catch below.
            PairingCode = result.PairingCode.Substring(0, 4) + " " + result.PairingCode.Substring(4);
            IsLoading = false;
            CanRefresh = true;
            StatusText = "Scan the QR code in the mobile app and sign in with Google.";
            UpdateExpiryVisuals(_totalDuration);
            _expiryTimer.Start();

            _pollCts = new CancellationTokenSource();
            // This await lasts until the token is claimed or polling is cancelled, so awaiting
            // StartAsync or Refresh waits just as long.
            await PollForConfirmationAsync(result.PairingToken, _pollCts.Token);
        }
        catch (Exception ex)
        {
            StatusText = $"Hata: {ex.Message}";
            IsLoading = false;
            CanRefresh = true;
        }
    }

    private void OnExpiryTick(object? sender, EventArgs e)
    {
        var remaining = _expiresAt - DateTimeOffset.UtcNow;
        // On expiry the timer stops, the QR code is hidden and polling is cancelled, which leaves
        // Refresh as the way forward.
        if (remaining <= TimeSpan.Zero)
        {
            _expiryTimer.Stop();
            ExpiryText = "00:00";
            ExpiryProgress = 0;
            ExpiryColor = new SolidColorBrush(Color.FromRgb(255, 34, 34));
            StatusText = "QR code expired. Click refresh to generate a new one.";
            QrImage = null;
            CanRefresh = true;
            _pollCts?.Cancel();
            return;
        }

        UpdateExpiryVisuals(remaining);
    }

    private void UpdateExpiryVisuals(TimeSpan remaining)
    {
        // Total minutes are used so that times of an hour or more still show correctly; for
        // example, 125 seconds shows "02:05".
        ExpiryText = $"{(int)remaining.TotalMinutes:D2}:{remaining.Seconds:D2}";
        // Guards against division by zero when the server's expiry had already passed at load
        // time.
        ExpiryProgress = _totalDuration.TotalSeconds > 0
            ? remaining.TotalSeconds / _totalDuration.TotalSeconds
            : 0;
        // Green above two minutes left, yellow above one minute, red for the last minute.
        ExpiryColor = remaining.TotalSeconds switch
        {
            > 120 => new SolidColorBrush(Color.FromRgb(0, 204, 102)),
            > 60  => new SolidColorBrush(Color.FromRgb(255, 204, 0)),
            _     => new SolidColorBrush(Color.FromRgb(255, 68, 68)),
        };
    }

    private async Task PollForConfirmationAsync(string pairingToken, CancellationToken ct)
    {
        while (!ct.IsCancellationRequested)
        {
            // Each check waits two seconds first; cancellation during the wait ends the loop.
            try { await Task.Delay(2000, ct); }
            catch (TaskCanceledException) { break; }

            var status = await _pairingService.PollStatusAsync(pairingToken, ct);
            // An unclaimed or incomplete status just loops for another check.
            if (status is { Claimed: true, DeviceId: not null, ClientToken: not null })
            {
                _settings.DeviceId = status.DeviceId;
                _settings.ClientToken = status.ClientToken;
                _settings.Save();

                _expiryTimer.Stop();
                IsLoading = false;
                IsPaired = true;
                CanRefresh = false;
                ExpiryText = string.Empty;
                ExpiryColor = Brushes.Transparent;
                StatusText = "Pairing complete!";
                // Awaited so that handlers finish before the poll method returns.
                if (PairingCompleted is not null) await PairingCompleted();
                return;
            }
        }
    }

    private static BitmapSource GenerateQrCode(string content)
    {
        using var gen = new QRCodeGenerator();
        // Medium error correction, drawn as a PNG at 10 pixels per module.
        using var data = new PngByteQRCode(gen.CreateQrCode(content, QRCodeGenerator.ECCLevel.M));
        var bytes = data.GetGraphic(10);
        using var ms = new MemoryStream(bytes);
        var bmp = new BitmapImage();
        bmp.BeginInit();
        // OnLoad decodes the image during EndInit, so the MemoryStream can be disposed when the
        // method returns.
        bmp.CacheOption = BitmapCacheOption.OnLoad;
        bmp.StreamSource = ms;
        bmp.EndInit();
        // Freezing makes the bitmap immutable and usable from other threads.
        bmp.Freeze();
        return bmp;
    }

    public void Cancel()
    {
        _expiryTimer.Stop();
        _pollCts?.Cancel();
        // Once disposed, the pairing service is not meant to be used again, so Cancel is intended
        // as the last call on this view model.
        _pairingService.Dispose();
    }
}
