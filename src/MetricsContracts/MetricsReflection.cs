#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace MetricsContracts {

  #region Messages
  /// <summary>Holder for reflection information generated from metrics.proto</summary>
  public static class MetricsReflection {

    #region Descriptor
    /// <summary>File descriptor for metrics.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // C# runs the static constructor before this getter's first access, so callers never see the
      // field before it is set.
      get { return descriptor; }
    }
    /// <summary>
    /// The static constructor is the only code here that assigns this field.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once, before the class is first used, so the descriptor is built a
    /// single time.
    /// </summary>
    static MetricsReflection() {
      // The pieces are joined and then Base64-decoded. Any edit must keep the text valid Base64.
      // Otherwise FromBase64String throws FormatException, the type initializer fails and every
      // later use of the class throws.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cg1tZXRyaWNzLnByb3RvEgdtZXRyaWNzIuwHCg9TbmFwc2hvdFJlcXVlc3QS",
            "EQoJZGV2aWNlX2lkGB0gASgJEhQKDGNsaWVudF90b2tlbhgeIAEoCRIQCghj",
            "cHVfbG9hZBgBIAEoARIVCghjcHVfdGVtcBgCIAEoAUgAiAEBEhkKDGNwdV9m",
            "cmVxX2doehgDIAEoAUgBiAEBEhgKC2NwdV92b2x0YWdlGAQgASgBSAKIAQES",
            "EAoIY3B1X25hbWUYBSABKAkSEAoIcmFtX2xvYWQYBiABKAESEwoLcmFtX3Vz",
            "ZWRfZ2IYByABKAESFAoMcmFtX3RvdGFsX2diGAggASgBEhAKCGdwdV9sb2Fk",
            "GAkgASgBEhUKCGdwdV90ZW1wGAogASgBSAOIAQESGQoMZ3B1X2ZyZXFfbWh6",
            "GAsgASgBSASIAQESHQoQZ3B1X3ZyYW1fdXNlZF9nYhgMIAEoAUgFiAEBEh4K",
            "EWdwdV92cmFtX3RvdGFsX2diGA0gASgBSAaIAQESFgoJZ3B1X3dhdHRzGA4g",
            "ASgBSAeIAQESEAoIZ3B1X25hbWUYDyABKAkSEgoKbmV0X3J4X2JwcxgQIAEo",
            "ARISCgpuZXRfdHhfYnBzGBEgASgBEh0KEG1vdGhlcmJvYXJkX3RlbXAYEiAB",
            "KAFICIgBARIVCgh2cm1fdGVtcBgTIAEoAUgJiAEBEhUKCHNzZF90ZW1wGBQg",
            "ASgBSAqIAQESGAoLY3B1X2Zhbl9ycG0YFSABKAFIC4gBARIYCgtncHVfZmFu",
            "X3JwbRgWIAEoAUgMiAEBEhoKDWNhc2VfZmFuMV9ycG0YFyABKAFIDYgBARIa",
            "Cg1jYXNlX2ZhbjJfcnBtGBggASgBSA6IAQESGAoQbW90aGVyYm9hcmRfbmFt",
            "ZRgZIAEoCRIPCgdvc19uYW1lGBogASgJEh0KFXN5c3RlbV91cHRpbWVfc2Vj",
            "b25kcxgbIAEoAxIZChF0aW1lc3RhbXBfdW5peF9tcxgcIAEoAxIQCgNmcHMY",
            "HyABKAFID4gBAUILCglfY3B1X3RlbXBCDwoNX2NwdV9mcmVxX2doekIOCgxf",
            "Y3B1X3ZvbHRhZ2VCCwoJX2dwdV90ZW1wQg8KDV9ncHVfZnJlcV9taHpCEwoR",
            "X2dwdV92cmFtX3VzZWRfZ2JCFAoSX2dwdV92cmFtX3RvdGFsX2diQgwKCl9n",
            "cHVfd2F0dHNCEwoRX21vdGhlcmJvYXJkX3RlbXBCCwoJX3ZybV90ZW1wQgsK",
            "CV9zc2RfdGVtcEIOCgxfY3B1X2Zhbl9ycG1CDgoMX2dwdV9mYW5fcnBtQhAK",
            "Dl9jYXNlX2ZhbjFfcnBtQhAKDl9jYXNlX2ZhbjJfcnBtQgYKBF9mcHMiIwoQ",
            "U25hcHNob3RSZXNwb25zZRIPCgdzdWNjZXNzGAEgASgIMlUKDk1ldHJpY3NT",
            "ZXJ2aWNlEkMKDFNlbmRTbmFwc2hvdBIYLm1ldHJpY3MuU25hcHNob3RSZXF1",
            "ZXN0GhkubWV0cmljcy5TbmFwc2hvdFJlc3BvbnNlQhOqAhBNZXRyaWNzQ29u",
            "dHJhY3RzYgZwcm90bzM="));
      // No dependency descriptors are passed. The library pairs the type infos by position with
      // the messages in the descriptor: SnapshotRequest with 31 property names, then
      // SnapshotResponse with one. The second array for SnapshotRequest lists 16 oneof names
      // matching some of its properties, so reordering either list would misbind fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::MetricsContracts.SnapshotRequest), global::MetricsContracts.SnapshotRequest.Parser, new[]{ "DeviceId", "ClientToken", "CpuLoad", "CpuTemp", "CpuFreqGhz", "CpuVoltage", "CpuName", "RamLoad", "RamUsedGb", "RamTotalGb", "GpuLoad", "GpuTemp", "GpuFreqMhz", "GpuVramUsedGb", "GpuVramTotalGb", "GpuWatts", "GpuName", "NetRxBps", "NetTxBps", "MotherboardTemp", "VrmTemp", "SsdTemp", "CpuFanRpm", "GpuFanRpm", "CaseFan1Rpm", "CaseFan2Rpm", "MotherboardName", "OsName", "SystemUptimeSeconds", "TimestampUnixMs", "Fps" }, new[]{ "CpuTemp", "CpuFreqGhz", "CpuVoltage", "GpuTemp", "GpuFreqMhz", "GpuVramUsedGb", "GpuVramTotalGb", "GpuWatts", "MotherboardTemp", "VrmTemp", "SsdTemp", "CpuFanRpm", "GpuFanRpm", "CaseFan1Rpm", "CaseFan2Rpm", "Fps" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MetricsContracts.SnapshotResponse), global::MetricsContracts.SnapshotResponse.Parser, new[]{ "Success" }, null, null, null, null)
          }));
    }
    #endregion

  }
  #endregion

}

#endregion Designer generated code
