// Stand-in for LibreHardwareMonitorLib's Computer (not served by the package registry here). It reads
// this Linux machine for real: CPU name, clocks and total load from /proc/cpuinfo and /proc/stat,
// memory from /proc/meminfo, the motherboard's name from /sys/class/dmi/id. A sensor it cannot read
// here (GPU, storage, temperatures, fans) is left out, never made up.
namespace LibreHardwareMonitor.Hardware;

public sealed class Computer
{
    private (long Idle, long Total)? _lastCpuTimes;

    public bool IsCpuEnabled { get; set; }
    public bool IsGpuEnabled { get; set; }
    public bool IsMemoryEnabled { get; set; }
    public bool IsMotherboardEnabled { get; set; }
    public bool IsStorageEnabled { get; set; }

    public IList<IHardware> Hardware { get; } = new List<IHardware>();

    /// <summary>
    /// IsGpuEnabled and IsStorageEnabled are never read here, so no GPU or storage hardware is ever
    /// added, unlike the library's Computer, which adds GPU and storage hardware found when those
    /// flags are set.
    /// </summary>
    public void Open()
    {
        if (IsCpuEnabled && File.Exists("/proc/cpuinfo"))
        {
            var name = CpuInfo("model name").FirstOrDefault() ?? "CPU";
            _lastCpuTimes = ReadCpuTimes();
            Hardware.Add(new LinuxHardware(HardwareType.Cpu, name, "cpu/0", ReadCpu));
        }
        if (IsMemoryEnabled && File.Exists("/proc/meminfo"))
            Hardware.Add(new LinuxHardware(HardwareType.Memory, "Total Memory", "ram", ReadMemory));
        if (IsMotherboardEnabled)
        {
            var name = string.Join(' ', new[] { "board_vendor", "board_name" }
                .Select(f => ReadText("/sys/class/dmi/id/" + f)).Where(s => !string.IsNullOrEmpty(s)));
            if (name.Length > 0) Hardware.Add(new LinuxHardware(HardwareType.Motherboard, name, "motherboard"));
        }
    }

    public void Close() => Hardware.Clear();

    private void ReadCpu(LinuxHardware cpu)
    {
        var clocks = CpuInfo("cpu MHz").ToList();
        for (var i = 0; i < clocks.Count; i++)
            if (float.TryParse(clocks[i], System.Globalization.CultureInfo.InvariantCulture, out var mhz))
                cpu.Set(SensorType.Clock, $"Core #{i + 1}", mhz);

        var now = ReadCpuTimes();
        if (_lastCpuTimes is { } last && now is { } current && current.Total > last.Total)
            cpu.Set(SensorType.Load, "CPU Total",
                100f * (1f - (float)(current.Idle - last.Idle) / (current.Total - last.Total)));
        _lastCpuTimes = now;
    }

    private static void ReadMemory(LinuxHardware memory)
    {
        var kb = File.ReadLines("/proc/meminfo")
            .Select(l => l.Split(':', 2))
            .Where(p => p.Length == 2)
            .ToDictionary(p => p[0], p => long.Parse(p[1].Trim().Split(' ')[0]));
        if (!kb.TryGetValue("MemTotal", out var total) || !kb.TryGetValue("MemAvailable", out var available)) return;
        const float KbPerGb = 1024f * 1024f;
        memory.Set(SensorType.Load, "Memory", 100f * (total - available) / total);
        memory.Set(SensorType.Data, "Memory Used", (total - available) / KbPerGb);
        memory.Set(SensorType.Data, "Memory Available", available / KbPerGb);
    }

    /// <summary>The idle (idle + iowait) and total jiffies of the aggregate "cpu" line of /proc/stat.</summary>
    private static (long Idle, long Total)? ReadCpuTimes()
    {
        var line = File.ReadLines("/proc/stat").FirstOrDefault(l => l.StartsWith("cpu "));
        if (line is null) return null;
        var fields = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).Take(8).Select(long.Parse).ToArray();
        return (fields[3] + fields[4], fields.Sum());
    }

    private static IEnumerable<string> CpuInfo(string key) => File.ReadLines("/proc/cpuinfo")
        .Select(l => l.Split(':', 2))
        .Where(p => p.Length == 2 && p[0].Trim() == key)
        .Select(p => p[1].Trim());

    private static string? ReadText(string path)
    {
        try { return File.ReadAllText(path).Trim(); }
        catch (Exception) { return null; }
    }
}
