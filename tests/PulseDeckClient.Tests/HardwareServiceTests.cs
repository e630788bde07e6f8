/*
 * Reads the real machine through HardwareService and checks the snapshot's values for
 * plausibility. The catalog must hold exactly one CPU entry, named as the snapshot's CpuName and
 * with at least one sensor.
 */
using PulseDeckClient.Models;
using Xunit;

namespace PulseDeckClient.Tests;

public class HardwareServiceTests
{
    [Fact]
    public void Snapshot_and_catalog_read_this_machine()
    {
        using var hardware = new HardwareService();

        var snapshot = hardware.GetSnapshot();

        Assert.False(string.IsNullOrEmpty(snapshot.CpuName));
        Assert.True(snapshot.RamTotalGb > 0);
        Assert.InRange(snapshot.CpuLoad, 0, 100);
        Assert.True(snapshot.NetRxBps >= 0 && snapshot.NetTxBps >= 0);
        Assert.Null(snapshot.Fps);
        var cpu = Assert.Single(hardware.GetHardwareCatalog(), h => h.HardwareType == "Cpu");
        Assert.Equal(snapshot.CpuName, cpu.Name);
        Assert.NotEmpty(cpu.Sensors);
    }
}
