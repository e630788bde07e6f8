/*
 * Starts the WPF client and wires its services together: settings are loaded, telemetry is built,
 * then the token, hardware, metrics and pairing objects, and the pairing window is shown. A timer
 * sends a hardware snapshot every second for the whole run. When pairing completes, the metrics
 * service gets the credentials and the device is registered. An unpair from the window or from the
 * server clears the credentials and starts pairing over. OnExit stops the timer and disposes the
 * services in reverse order of creation.
 */
using System.Windows;
using System.Windows.Threading;
using PulseDeckClient.Models;
using PulseDeckClient.Services;
using PulseDeckClient.ViewModels;
using PulseDeckClient.Views;

namespace PulseDeckClient;

public partial class App : Application
{
    /// <summary>
    /// Being a DispatcherTimer, each tick and its await run on the UI thread. It sends whether
    /// paired or not, leaving TrySendSnapshotAsync to hold a send back while it has no credentials.
    /// </summary>
    private readonly DispatcherTimer _snapshotTimer = new() { Interval = TimeSpan.FromSeconds(1) };
    private ClientSettings _settings = null!;
    private OtelService? _otel;
    private ClientTokenService? _tokenService;
    private HardwareService? _hardware;
    private MetricsApiService? _metrics;
    private PairingViewModel? _pairing;
    /// <summary>The first snapshot, whose device details go with every pairing request and registration.</summary>
    private SystemSnapshot _device = null!;

    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        _settings = ClientSettings.Load();
        // Built before the services, since they take their logger from OtelService.Current.
        _otel = new OtelService(_settings.OtlpUrl, _settings.OtlpUsername, _settings.OtlpPassword, _settings.DeviceId ?? "");
        _tokenService = new ClientTokenService(_settings);
        _hardware = new HardwareService();
        _metrics = new MetricsApiService(_settings, _tokenService);
        _pairing = new PairingViewModel(_settings, _tokenService);
        _device = _hardware.GetSnapshot();

        var window = new PairingWindow { DataContext = _pairing };
        MainWindow = window;
        window.Show();

        _pairing.PairingCompleted += async () =>
        {
            _metrics.UpdateCredentials(_settings.DeviceId!, _settings.ClientToken!);
            await RegisterDeviceAsync();
        };
        _pairing.UnpairRequested += async () =>
        {
            _metrics.ClearCredentials();
            await RefreshPairingAsync();
        };
        // Raised by the metrics service rather than by the window, so the work is marshalled onto
        // the UI thread before the settings are cleared and saved and the pairing view is
        // refreshed.
        _metrics.DeviceUnpaired += () => Dispatcher.InvokeAsync(async () =>
        {
            _settings.DeviceId = null;
            _settings.ClientToken = null;
            _settings.Save();
            await RefreshPairingAsync();
        });

        _snapshotTimer.Tick += async (_, _) => await _metrics.TrySendSnapshotAsync(_hardware.GetSnapshot());
        _snapshotTimer.Start();
        // Not awaited, so startup goes on while both checks run.
        _ = UpdateService.CheckAndPromptAsync();
        _ = PawnIoService.CheckAndPromptAsync();

        // With a saved pairing, the metrics service already took the credentials from these
        // settings when it was built, so only the device details and catalog are sent again.
        if (_settings.IsPaired)
        {
            _pairing.IsPaired = true;
            _pairing.IsLoading = false;
            _pairing.StatusText = "Pairing complete!";
            _ = RegisterDeviceAsync();
        }
        else
        {
            _ = _pairing.StartAsync(_device.CpuName, _device.GpuName, _device.MotherboardName, _device.OsName, _device.RamTotalGb);
        }
    }

    private async Task RegisterDeviceAsync()
    {
        await _metrics!.RegisterDeviceInfoAsync(_device.CpuName, _device.GpuName, _device.MotherboardName, _device.OsName, _device.RamTotalGb);
        await _metrics.RegisterHardwareCatalogAsync(_hardware!.GetHardwareCatalog());
    }

    private Task RefreshPairingAsync()
        => _pairing!.RefreshAsync(_device.CpuName, _device.GpuName, _device.MotherboardName, _device.OsName, _device.RamTotalGb);

    protected override void OnExit(ExitEventArgs e)
    {
        _snapshotTimer.Stop();
        _pairing?.Cancel();
        _metrics?.Dispose();
        _hardware?.Dispose();
        _tokenService?.Dispose();
        _otel?.Dispose();
        base.OnExit(e);
    }
}
