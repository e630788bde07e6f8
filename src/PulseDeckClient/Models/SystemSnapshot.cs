/*
 * Holds one immutable sample of CPU, RAM, GPU, network, thermal, fan and system readings as a
 * single positional record.
 */
using System;
namespace PulseDeckClient.Models
{
    /// <summary>
    /// Readings typed double? may be null, while loads, RAM figures and network rates always carry
    /// a value; as a record, two snapshots with equal members compare equal.
    /// </summary>
    public record SystemSnapshot(
        // CPU Metrics
        double CpuLoad, double? CpuTemp, double? CpuFreqGHz, double? CpuVoltage, string CpuName, 
        // RAM Metrics
        double RamLoad, double RamUsedGb, double RamTotalGb, 
        // GPU Metrics
        double GpuLoad, double? GpuTemp, double? GpuFreqMHz, double? GpuVramUsedGb, double? GpuVramTotalGb, double? GpuWatts, string GpuName, 
        // Network Metrics
        double NetRxBps, double NetTxBps, 
        // Thermal & Fan Sensors
        double? MotherboardTemp, double? VrmTemp, double? SsdTemp, 
        double? CpuFanRpm, double? GpuFanRpm, double? CaseFan1Rpm, double? CaseFan2Rpm, 
        // System Info & Performance Frames
        string MotherboardName, string OsName, TimeSpan SystemUptime, double? Fps
    );
}
