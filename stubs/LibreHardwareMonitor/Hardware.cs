// Stand-in for LibreHardwareMonitorLib (not served by the package registry here): only the types
// and members that PulseDeckClient's HardwareService uses, written from that caller.
namespace LibreHardwareMonitor.Hardware;

public enum HardwareType { Motherboard, SuperIO, Cpu, Memory, GpuNvidia, GpuAmd, GpuIntel, Storage }

public enum SensorType { Voltage, Clock, Temperature, Load, Fan, Power, Data, SmallData }

public sealed class Identifier(params string[] parts)
{
    public override string ToString() => "/" + string.Join('/', parts);
}

public interface ISensor
{
    SensorType SensorType { get; }
    string Name { get; }
    float? Value { get; }
    Identifier Identifier { get; }
}

public interface IHardware
{
    HardwareType HardwareType { get; }
    string Name { get; }
    ISensor[] Sensors { get; }
    IHardware[] SubHardware { get; }
    void Update();
}

internal sealed class Sensor(SensorType type, string name, Identifier identifier) : ISensor
{
    public SensorType SensorType => type;
    public string Name => name;
    public float? Value { get; set; }
    public Identifier Identifier => identifier;
}

/// <summary>One piece of hardware whose sensors are refreshed by the given reader on Update.</summary>
internal sealed class LinuxHardware(HardwareType type, string name, string id, Action<LinuxHardware>? read = null) : IHardware
{
    private readonly List<Sensor> _sensors = [];

    public HardwareType HardwareType => type;
    public string Name => name;
    public ISensor[] Sensors => [.. _sensors];
    public IHardware[] SubHardware => [];
    public void Update() => read?.Invoke(this);

    /// <summary>Sets a sensor's reading, adding the sensor the first time it is read.</summary>
    public void Set(SensorType sensorType, string sensorName, float value)
    {
        var sensor = _sensors.Find(s => s.SensorType == sensorType && s.Name == sensorName);
        if (sensor is null)
        {
            var index = _sensors.Count(s => s.SensorType == sensorType);
            sensor = new Sensor(sensorType, sensorName, new Identifier(id, sensorType.ToString().ToLowerInvariant(), index.ToString()));
            _sensors.Add(sensor);
        }
        sensor.Value = value;
    }
}
