using System.Management;
using System.Net.NetworkInformation;
using LibreHardwareMonitor.Hardware;

namespace PulseDeckClient.Models;

public record HardwareEntry(string HardwareType, string Name, string? ParentName, List<SensorEntry> Sensors);
public record SensorEntry(string SensorType, string Name, string Identifier);
