/*
 * Sends system snapshots to a gRPC metrics service and registers device info and a hardware
 * catalog over REST. Each call carries a bearer token from ClientTokenService and runs under a
 * tracing span whose context is forwarded as a W3C traceparent header. The device id and client
 * token are mutable state: UpdateCredentials sets them and ClearCredentials empties them. Every
 * send method returns silently while the device id is empty or no token is available. When the
 * server answers a snapshot with Success false, credentials are cleared and DeviceUnpaired is
 * raised, so later sends do nothing until credentials are set again.
 */
using Grpc.Net.Client;
using MetricsContracts;
using Microsoft.Extensions.Logging;
using PulseDeckClient.Models;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Json;

namespace PulseDeckClient.Services;

public sealed class MetricsApiService : IDisposable
{
    /// <summary>
    /// StartActivity returns null when nothing listens to this shared source, which is why every
    /// span use below goes through the null-conditional operator.
    /// </summary>
    private static readonly ActivitySource _activity = OtelService.Source;

    private readonly ILogger<MetricsApiService> _logger;
    private readonly GrpcChannel _channel;
    private readonly MetricsService.MetricsServiceClient _client;
    private readonly ClientTokenService _tokenService;
    private readonly HttpClient _http;
    /// <summary>
    /// Replaced by UpdateCredentials and ClearCredentials. An empty value turns all three send
    /// methods into no-ops.
    /// </summary>
    private string _deviceId;
    private string _clientToken;

    /// <summary>
    /// Raised only from TrySendSnapshotAsync, after the credentials have already been cleared.
    /// </summary>
    public event Action? DeviceUnpaired;

    public MetricsApiService(ClientSettings settings, ClientTokenService tokenService)
    {
        // Falls back to a no-op logger when no OtelService exists yet, so an OtelService must be
        // created before this service for its logs to be exported.
        _logger = OtelService.Current?.GetLogger<MetricsApiService>() ?? Microsoft.Extensions.Logging.Abstractions.NullLoggerFactory.Instance.CreateLogger<MetricsApiService>();
        _deviceId = settings.DeviceId ?? string.Empty;
        _clientToken = settings.ClientToken ?? string.Empty;
        _tokenService = tokenService;

        // With DisposeHttpClient set, disposing the channel also disposes the HttpClient built
        // around this handler.
        _channel = GrpcChannel.ForAddress(settings.GrpcUrl, new GrpcChannelOptions { HttpHandler = new SocketsHttpHandler(), DisposeHttpClient = true });
        _client = new MetricsService.MetricsServiceClient(_channel);

        _http = new HttpClient(new HttpClientHandler())
        {
            BaseAddress = new Uri(settings.RestUrl)
        };
        _http.DefaultRequestHeaders.Add("X-Auth-Provider", "keycloak");
        _http.DefaultRequestHeaders.Add("X-Channel", "client");
    }

    /// <summary>
    /// Exceptions from the token service are thrown before the try, so they reach the caller.
    /// Inside the try, only RpcException is caught and logged.
    /// </summary>
    public async Task TrySendSnapshotAsync(SystemSnapshot snapshot)
    {
        if (string.IsNullOrEmpty(_deviceId)) return;

        var token = await _tokenService.GetTokenAsync();
        if (token == null) return;

        _logger.LogInformation("Sending snapshot for device {DeviceId}", _deviceId);
        using var span = _activity.StartActivity("SendSnapshot", ActivityKind.Internal);
        span?.SetTag("device.id", _deviceId);
        span?.SetTag("cpu.load", snapshot.CpuLoad);
        span?.SetTag("gpu.load", snapshot.GpuLoad);

        // The bearer token and traceparent travel as gRPC metadata rather than as fields of the
        // request message.
        var grpcHeaders = new Grpc.Core.Metadata { { "Authorization", $"Bearer {token}" } };
        InjectTraceparent(grpcHeaders, span);

        try
        {
            var resp = await _client.SendSnapshotAsync(
                BuildRequest(snapshot),
                new Grpc.Core.CallOptions(grpcHeaders));

            // A completed call with Success false is treated as the server having dropped this
            // device, unlike an RpcException, which leaves the credentials intact.
            if (!resp.Success)
            {
                span?.SetStatus(ActivityStatusCode.Error, "Device unpaired by server");
                _logger.LogWarning("Device unpaired by server for device {DeviceId}", _deviceId);
                ClearCredentials();
                DeviceUnpaired?.Invoke();
            }
        }
        catch (Grpc.Core.RpcException ex)
        {
            span?.SetStatus(ActivityStatusCode.Error, ex.Status.Detail);
            span?.SetTag("rpc.status", ex.StatusCode.ToString());
            _logger.LogWarning("Failed to send snapshot: {StatusCode}: {Detail}", ex.StatusCode, ex.Status.Detail);
        }
    }

    /// <summary>
    /// Sends a REST PUT. Every exception after the token is obtained is logged and swallowed, and a
    /// non-success status is only logged, so the caller never learns whether the registration
    /// succeeded.
    /// </summary>
    public async Task RegisterDeviceInfoAsync(string cpuName, string gpuName, string motherboardName, string osName, double ramTotalGb)
    {
        if (string.IsNullOrEmpty(_deviceId)) return;

        var token = await _tokenService.GetTokenAsync();
        if (token == null) return;

        _logger.LogInformation("Registering device info for {DeviceId}", _deviceId);
        using var span = _activity.StartActivity("RegisterDeviceInfo", ActivityKind.Internal);
        span?.SetTag("device.id", _deviceId);

        try
        {
            using var req = new HttpRequestMessage(HttpMethod.Put, $"/api/devices/{_deviceId}/info");
            req.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            InjectTraceparent(req, span);
            req.Content = JsonContent.Create(new
            {
                clientToken = _clientToken,
                cpuName,
                gpuName,
                motherboardName,
                osName,
                ramTotalGb
            });
            var resp = await _http.SendAsync(req);
            if (!resp.IsSuccessStatusCode)
                _logger.LogWarning("Device info registration failed with {StatusCode}", resp.StatusCode);
        }
        catch (Exception ex)
        {
            span?.SetStatus(ActivityStatusCode.Error, ex.Message);
            _logger.LogError(ex, "Failed to register device info for {DeviceId}", _deviceId);
        }
    }

    /// <summary>
    /// A null list throws at the log call, which sits outside the try, so that exception reaches
    /// the caller.
    /// </summary>
    public async Task RegisterHardwareCatalogAsync(List<HardwareEntry> hardware)
    {
        if (string.IsNullOrEmpty(_deviceId)) return;

        var token = await _tokenService.GetTokenAsync();
        if (token == null) return;

        _logger.LogInformation("Registering hardware catalog for device {DeviceId} ({Count} entries)", _deviceId, hardware.Count);
        using var span = _activity.StartActivity("RegisterHardwareCatalog", ActivityKind.Internal);
        span?.SetTag("device.id", _deviceId);

        try
        {
            using var req = new HttpRequestMessage(HttpMethod.Put, $"/api/devices/{_deviceId}/hardware");
            req.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            InjectTraceparent(req, span);
            req.Content = JsonContent.Create(new
            {
                clientToken = _clientToken,
                hardware = hardware.Select(h => new
                {
                    hardwareType = h.HardwareType,
                    name = h.Name,
                    parentName = h.ParentName,
                    sensors = h.Sensors.Select(s => new
                    {
                        sensorType = s.SensorType,
                        name = s.Name,
                        identifier = s.Identifier
                    })
                })
            });
            var resp = await _http.SendAsync(req);
            if (!resp.IsSuccessStatusCode)
                _logger.LogWarning("Hardware catalog registration failed with {StatusCode}", resp.StatusCode);
        }
        catch (Exception ex)
        {
            span?.SetStatus(ActivityStatusCode.Error, ex.Message);
            _logger.LogError(ex, "Failed to register hardware catalog for {DeviceId}", _deviceId);
        }
    }

    /// <summary>
    /// Nothing is validated here, so passing an empty device id stops sending just as
    /// ClearCredentials does.
    /// </summary>
    public void UpdateCredentials(string deviceId, string clientToken)
    {
        _logger.LogInformation("Credentials updated for device {DeviceId}", deviceId);
        _deviceId = deviceId;
        _clientToken = clientToken;
    }

    public void ClearCredentials()
    {
        _logger.LogInformation("Credentials cleared for device {DeviceId}", _deviceId);
        _deviceId = string.Empty;
        _clientToken = string.Empty;
    }

    /// <summary>
    /// Required readings are always copied. Uptime is truncated to whole seconds, so 90.9 s becomes
    /// 90. The timestamp is the moment the request is built, not when the snapshot was captured.
    /// </summary>
    private SnapshotRequest BuildRequest(SystemSnapshot s)
    {
        var req = new SnapshotRequest
        {
            DeviceId = _deviceId,
            ClientToken = _clientToken,
            CpuLoad = s.CpuLoad,
            RamLoad = s.RamLoad,
            RamUsedGb = s.RamUsedGb,
            RamTotalGb = s.RamTotalGb,
            GpuLoad = s.GpuLoad,
            NetRxBps = s.NetRxBps,
            NetTxBps = s.NetTxBps,
            SystemUptimeSeconds = (long)s.SystemUptime.TotalSeconds,
            TimestampUnixMs = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
        };

        // Each nullable reading is assigned only when present, so a missing sensor leaves that
        // request field untouched instead of being set to zero.
        if (s.CpuTemp.HasValue) req.CpuTemp = s.CpuTemp.Value;
        if (s.CpuFreqGHz.HasValue) req.CpuFreqGhz = s.CpuFreqGHz.Value;
        if (s.CpuVoltage.HasValue) req.CpuVoltage = s.CpuVoltage.Value;
        if (s.GpuTemp.HasValue) req.GpuTemp = s.GpuTemp.Value;
        if (s.GpuFreqMHz.HasValue) req.GpuFreqMhz = s.GpuFreqMHz.Value;
        if (s.GpuVramUsedGb.HasValue) req.GpuVramUsedGb = s.GpuVramUsedGb.Value;
        if (s.GpuVramTotalGb.HasValue) req.GpuVramTotalGb = s.GpuVramTotalGb.Value;
        if (s.GpuWatts.HasValue) req.GpuWatts = s.GpuWatts.Value;
        if (s.MotherboardTemp.HasValue) req.MotherboardTemp = s.MotherboardTemp.Value;
        if (s.VrmTemp.HasValue) req.VrmTemp = s.VrmTemp.Value;
        if (s.SsdTemp.HasValue) req.SsdTemp = s.SsdTemp.Value;
        if (s.CpuFanRpm.HasValue) req.CpuFanRpm = s.CpuFanRpm.Value;
        if (s.GpuFanRpm.HasValue) req.GpuFanRpm = s.GpuFanRpm.Value;
        if (s.CaseFan1Rpm.HasValue) req.CaseFan1Rpm = s.CaseFan1Rpm.Value;
        if (s.CaseFan2Rpm.HasValue) req.CaseFan2Rpm = s.CaseFan2Rpm.Value;
        if (s.Fps.HasValue) req.Fps = s.Fps.Value;

        return req;
    }

    public void Dispose()
    {
        _channel.Dispose();
        _http.Dispose();
    }

    /// <summary>
    /// Builds the W3C trace-context header as version-traceid-spanid-flags, with flags 01 when the
    /// span is recorded and 00 otherwise. When there is no span, no header is added and the server
    /// sees no parent.
    /// </summary>
    private static void InjectTraceparent(Grpc.Core.Metadata grpcHeaders, Activity? span)
    {
        if (span == null) return;
        var flags = span.ActivityTraceFlags.HasFlag(ActivityTraceFlags.Recorded) ? "01" : "00";
        grpcHeaders.Add("traceparent", $"00-{span.TraceId}-{span.SpanId}-{flags}");
    }

    private static void InjectTraceparent(HttpRequestMessage req, Activity? span)
    {
        if (span == null) return;
        var flags = span.ActivityTraceFlags.HasFlag(ActivityTraceFlags.Recorded) ? "01" : "00";
        // TryAddWithoutValidation stores the value as-is, without the typed header parsing that
        // Add would apply.
        req.Headers.TryAddWithoutValidation("traceparent", $"00-{span.TraceId}-{span.SpanId}-{flags}");
    }
}
