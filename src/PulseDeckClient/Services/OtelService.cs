using Microsoft.Extensions.Logging;
using OpenTelemetry;
using OpenTelemetry.Logs;
using OpenTelemetry.Resources;
using OpenTelemetry.Trace;
using System.Diagnostics;
using System.Net.Http;

namespace PulseDeckClient.Services;

/// <summary>
/// Manages OpenTelemetry trace and log exporters for the desktop client.
/// Both traces and logs are exported over OTLP HTTP/Protobuf.
/// </summary>
public sealed class OtelService : IDisposable
{
    /// <summary>
    /// The name must match AddSource below, or spans started from it are not exported. Other
    /// services share this instance.
    /// </summary>
    public static readonly ActivitySource Source = new("PulseDeck.PulseDeckClient", "1.0.0");
    /// <summary>
    /// Assigned at the end of the constructor. Services built before then fall back to null
    /// loggers.
    /// </summary>
    public static OtelService? Current { get; private set; }

    private readonly TracerProvider _tracerProvider;
    private readonly ILoggerFactory _loggerFactory;
    private readonly HttpClient _exportClient;

    /// <summary>
    /// Initializes OpenTelemetry trace + log exporters.
    /// </summary>
    /// <param name="endpoint">Base URL of the OTLP collector (no trailing slash)</param>
    /// <param name="username">User name for Basic authentication at the collector</param>
    /// <param name="password">Password for Basic authentication at the collector</param>
    /// <param name="deviceId">Optional UUID of the paired device. Added as resource attribute for query/dashboard filtering.</param>
    public OtelService(string endpoint, string username, string password, string deviceId = "")
    {
        // A single client, carrying Basic auth, serves both exporters. This instance owns it.
        _exportClient = new HttpClient();
        // The header is base64 of UTF-8 "username:password", so "a:b" becomes "YTpi".
        _exportClient.DefaultRequestHeaders.Authorization =
            new System.Net.Http.Headers.AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(
                    System.Text.Encoding.UTF8.GetBytes($"{username}:{password}")));

        var serviceVersion = typeof(OtelService).Assembly.GetName().Version?.ToString(3) ?? "unknown";

        var resourceAttrs = new List<KeyValuePair<string, object>>
        {
            new("service.version", serviceVersion),
            new("client.platform", "windows"),
            new("os.version", Environment.OSVersion.VersionString),
        };
        // Left out when empty so records carry no blank device.id.
        if (!string.IsNullOrEmpty(deviceId))
            resourceAttrs.Add(new("device.id", deviceId));

        var resource = ResourceBuilder.CreateDefault()
            .AddService("pulsedeck-desktop")
            .AddAttributes(resourceAttrs);

        // ── Traces: HTTP/Protobuf ──────────────────────────────────────────────
        _tracerProvider = Sdk.CreateTracerProviderBuilder()
            .SetResourceBuilder(resource)
            .AddSource(Source.Name)
            .AddOtlpExporter(o =>
            {
                // The signal path is appended explicitly. A trailing slash on endpoint would
                // produce "//v1/traces".
                o.Endpoint = new Uri($"{endpoint}/v1/traces");
                o.Protocol = OpenTelemetry.Exporter.OtlpExportProtocol.HttpProtobuf;
                o.HttpClientFactory = () => _exportClient;
            })
            .Build();

        // ── Logs: HTTP/Protobuf ────────────────────────────────────────────────
        _loggerFactory = LoggerFactory.Create(builder =>
        {
            builder.SetMinimumLevel(LogLevel.Information);
            builder.AddOpenTelemetry(logging =>
            {
                logging.IncludeFormattedMessage = true;
                logging.IncludeScopes = true;
                // Template arguments become log attributes that can be queried.
                logging.ParseStateValues = true;
                logging.SetResourceBuilder(resource);
                logging.AddOtlpExporter(o =>
                {
                    o.Endpoint = new Uri($"{endpoint}/v1/logs");
                    o.Protocol = OpenTelemetry.Exporter.OtlpExportProtocol.HttpProtobuf;
                    o.HttpClientFactory = () => _exportClient;
                });
            });
        });

        // The last instance constructed wins.
        Current = this;
        _loggerFactory.CreateLogger<OtelService>().LogInformation(
            "OtelService started, exporting to {Endpoint}", endpoint);
    }

    public ILogger<T> GetLogger<T>() => _loggerFactory.CreateLogger<T>();

    public void Dispose()
    {
        // Only resets Current if no newer instance has replaced it. The providers are disposed
        // before the export client because they flush through it.
        if (Current == this) Current = null;
        _tracerProvider.Dispose();
        _loggerFactory.Dispose();
        _exportClient.Dispose();
    }
}
