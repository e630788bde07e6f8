/*
 * Builds point-in-time readings of CPU, GPU, memory, motherboard and storage sensors through
 * LibreHardwareMonitor. It adds network throughput from the OS interface counters and the OS name
 * from WMI. The constructor opens the Computer and Dispose closes it. GetSnapshot refreshes
 * top-level hardware and its direct sub-hardware, then picks values by sensor type and name
 * substring, leaving null where nothing reads. Network rates are measured against counters and a
 * tick stamp kept from the previous call, so the first snapshot measures from construction.
 */
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using LibreHardwareMonitor.Hardware;

namespace PulseDeckClient.Models;

public record HardwareEntry(string HardwareType, string Name, string? ParentName, List<SensorEntry> Sensors);
public record SensorEntry(string SensorType, string Name, string Identifier);

/// <summary>
/// Reads this PC's sensors through LibreHardwareMonitor, network throughput from the network
/// interfaces and the OS caption from WMI.
/// </summary>
public sealed class HardwareService : IDisposable
{
    private readonly Computer _computer = new()
    {
        IsCpuEnabled = true,
        IsGpuEnabled = true,
        IsMemoryEnabled = true,
        IsMotherboardEnabled = true,
        IsStorageEnabled = true
    };
    private readonly string _osName = ReadOsName();
    private (long Rx, long Tx) _lastNetBytes = ReadNetworkBytes();
    private long _lastNetTicks = Environment.TickCount64;

    public HardwareService() => _computer.Open();

    public SystemSnapshot GetSnapshot()
    {
        foreach (var hardware in AllHardware()) hardware.Update();

        var cpu = First(HardwareType.Cpu);
        var memory = First(HardwareType.Memory);
        // The first GPU of any vendor in enumeration order is used; any others are ignored.
        var gpu = First(HardwareType.GpuNvidia, HardwareType.GpuAmd, HardwareType.GpuIntel);
        var board = First(HardwareType.Motherboard);
        // Motherboard readings come only from its sub-hardware, not from the board's own Sensors
        // list.
        var boardSensors = board?.SubHardware.SelectMany(h => h.Sensors).ToArray() ?? [];
        // Fans whose name lacks "CPU" (case-sensitive) count as case fans, in sensor order; the
        // first two fill CaseFan1Rpm and CaseFan2Rpm, and a missing one stays null.
        var caseFans = boardSensors.Where(s => s.SensorType == SensorType.Fan && !s.Name.Contains("CPU")).ToArray();
        // Averages the core clocks in MHz: cores at 4000 and 4400 give 4200, reported as 4.2 GHz.
        // With no core reading, the frequency is null.
        var cpuClocks = cpu?.Sensors
            .Where(s => s.SensorType == SensorType.Clock && s.Name.StartsWith("Core") && s.Value.HasValue)
            .Select(s => (double)s.Value!.Value).ToArray() ?? [];
        // RAM total below is used plus available, e.g. 12.5 + 19.3 = 31.8 GB; a missing reading
        // counts as 0.
        var ramUsed = Read(memory?.Sensors, SensorType.Data, "Memory Used") ?? 0;
        var (rxBps, txBps) = NetworkRates();

        // Where several names are given, Read returns the first sensor in list order that matches
        // any of them, not the first name. VRAM values are divided by 1024 to give GB, e.g. 8192
        // gives 8; a missing sensor stays null, since null / 1024 is null.
        return new SystemSnapshot(
            CpuLoad: Read(cpu?.Sensors, SensorType.Load, "CPU Total") ?? 0,
            CpuTemp: Read(cpu?.Sensors, SensorType.Temperature, "Package", "Tctl"),
            CpuFreqGHz: cpuClocks.Length > 0 ? cpuClocks.Average() / 1000 : null,
            CpuVoltage: Read(cpu?.Sensors, SensorType.Voltage, "Core"),
            CpuName: cpu?.Name ?? string.Empty,
            RamLoad: Read(memory?.Sensors, SensorType.Load, "Memory") ?? 0,
            RamUsedGb: ramUsed,
            RamTotalGb: ramUsed + (Read(memory?.Sensors, SensorType.Data, "Memory Available") ?? 0),
            GpuLoad: Read(gpu?.Sensors, SensorType.Load, "GPU Core") ?? 0,
            GpuTemp: Read(gpu?.Sensors, SensorType.Temperature, "GPU Core"),
            GpuFreqMHz: Read(gpu?.Sensors, SensorType.Clock, "GPU Core"),
            GpuVramUsedGb: Read(gpu?.Sensors, SensorType.SmallData, "GPU Memory Used") / 1024,
            GpuVramTotalGb: Read(gpu?.Sensors, SensorType.SmallData, "GPU Memory Total") / 1024,
            GpuWatts: Read(gpu?.Sensors, SensorType.Power, "GPU Package", "GPU Power"),
            GpuName: gpu?.Name ?? string.Empty,
            NetRxBps: rxBps,
            NetTxBps: txBps,
            MotherboardTemp: Read(boardSensors, SensorType.Temperature, "Motherboard", "System"),
            VrmTemp: Read(boardSensors, SensorType.Temperature, "VRM"),
            SsdTemp: Read(First(HardwareType.Storage)?.Sensors, SensorType.Temperature, "Temperature"),
            CpuFanRpm: Read(boardSensors, SensorType.Fan, "CPU"),
            GpuFanRpm: Read(gpu?.Sensors, SensorType.Fan, "GPU"),
            CaseFan1Rpm: caseFans.ElementAtOrDefault(0)?.Value,
            CaseFan2Rpm: caseFans.ElementAtOrDefault(1)?.Value,
            MotherboardName: board?.Name ?? string.Empty,
            OsName: _osName,
            SystemUptime: TimeSpan.FromMilliseconds(Environment.TickCount64),
            // Nothing here measures frame rates.
            Fps: null);
    }

    public List<HardwareEntry> GetHardwareCatalog()
    {
        var entries = new List<HardwareEntry>();
        foreach (var hardware in _computer.Hardware) Add(hardware, null);
        return entries;

        void Add(IHardware hardware, string? parentName)
        {
            entries.Add(new HardwareEntry(hardware.HardwareType.ToString(), hardware.Name, parentName,
                hardware.Sensors.Select(s => new SensorEntry(s.SensorType.ToString(), s.Name, s.Identifier.ToString())).ToList()));
            foreach (var sub in hardware.SubHardware) Add(sub, hardware.Name);
        }
    }

    /// <summary>
    /// Reaches only one level of sub-hardware; deeper nodes are not updated.
    /// </summary>
    private IEnumerable<IHardware> AllHardware() => _computer.Hardware.Concat(_computer.Hardware.SelectMany(h => h.SubHardware));

    /// <summary>
    /// Searches top-level hardware only and returns the first whose type is listed, or null.
    /// </summary>
    private IHardware? First(params HardwareType[] types) => _computer.Hardware.FirstOrDefault(h => types.Contains(h.HardwareType));

    /// <summary>The value of the first sensor of this type whose name contains one of the names; null if none reads.</summary>
    private static double? Read(IEnumerable<ISensor>? sensors, SensorType type, params string[] names)
        => sensors?.FirstOrDefault(s => s.SensorType == type && s.Value.HasValue && names.Any(s.Name.Contains))?.Value;

    /// <summary>Bytes per second received and sent since the previous call.</summary>
    private (double Rx, double Tx) NetworkRates()
    {
        var now = ReadNetworkBytes();
        var ticks = Environment.TickCount64;
        // E.g. stamps 2500 ms apart give 2.5 s, and 5,000,000 newly received bytes then give
        // 2,000,000 B/s.
        var seconds = (ticks - _lastNetTicks) / 1000.0;
        // Two calls in the same millisecond report zero instead of dividing by zero, and a total
        // that falls is clamped to zero rather than going negative.
        var rates = seconds > 0
            ? (Math.Max(0, now.Rx - _lastNetBytes.Rx) / seconds, Math.Max(0, now.Tx - _lastNetBytes.Tx) / seconds)
            : (0, 0);
        // The baseline advances on every call, so each rate covers only the interval since the
        // previous one.
        _lastNetBytes = now;
        _lastNetTicks = ticks;
        return rates;
    }

    private static (long Rx, long Tx) ReadNetworkBytes()
    {
        // Only interfaces that are up and not loopback count; one going down drops out of the sum
        // and lowers the total.
        var stats = NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            .Select(n => n.GetIPStatistics()).ToList();
        return (stats.Sum(s => s.BytesReceived), stats.Sum(s => s.BytesSent));
    }

    private static string ReadOsName()
    {
        try
        {
            using var searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem");
            foreach (var os in searcher.Get())
                if (os["Caption"]?.ToString()?.Trim() is { Length: > 0 } caption) return caption;
        }
        catch (Exception)
        {
            // No WMI here (as on Linux): fall back to the runtime's description below.
        }
        return RuntimeInformation.OSDescription;
    }

    public void Dispose() => _computer.Close();
}
