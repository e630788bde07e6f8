/*
 * Defines one protobuf message that carries a single device metrics sample: CPU, RAM, GPU,
 * network, board temperatures, fan speeds, names, uptime, a timestamp, a device id, a client token
 * and a frame rate. Callers fill it through properties, and the wire bytes are produced by
 * InternalWriteTo, with CalculateSize giving their length. Bytes are read back through
 * InternalMergeFrom, or through the static Parser. Sixteen double fields track explicit presence
 * in the shared _hasBits0 mask. The other fields count as set only when they are non-zero or
 * non-empty. The presence tests in the getters, Equals, GetHashCode, CalculateSize,
 * InternalWriteTo and MergeFrom must all agree, or sizes, equality and round trips drift apart.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace MetricsContracts {

  /// <summary>
  /// The message is sealed and implements IBufferMessage, so the library can serialize it through
  /// span-based WriteContext and ParseContext as well as through streams. The debugger display
  /// shows the diagnostic JSON from ToString instead of the raw fields.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class SnapshotRequest : pb::IMessage<SnapshotRequest>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory lambda builds an empty SnapshotRequest for each parse, which is
    /// then filled through InternalMergeFrom. Holding it in a static field means all parses reuse
    /// one parser object.
    /// </summary>
    private static readonly pb::MessageParser<SnapshotRequest> _parser = new pb::MessageParser<SnapshotRequest>(() => new SnapshotRequest());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SnapshotRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position 0 in the reflection class's message list. If
      // messages are reordered in the schema, this index must still point at this message.
      get { return global::MetricsContracts.MetricsReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The explicit interface member returns the same static descriptor, so code that holds an
      // IMessage reference sees the same schema as code that holds the concrete type.
      get { return Descriptor; }
    }

    /// <summary>
    /// Holds fields read from the wire whose tags this class does not recognise. It stays null
    /// until the first such field is seen. It is written back out, sized, compared and merged, so
    /// newer senders' data survives a parse and rewrite.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

#region Fields
    /// <summary>
    /// Presence mask for the sixteen optional doubles, one bit each: CpuTemp 1, CpuFreqGhz 2,
    /// CpuVoltage 4, GpuTemp 8, GpuFreqMhz 16, GpuVramUsedGb 32, GpuVramTotalGb 64, GpuWatts 128,
    /// MotherboardTemp 256, VrmTemp 512, SsdTemp 1024, CpuFanRpm 2048, GpuFanRpm 4096, CaseFan1Rpm
    /// 8192, CaseFan2Rpm 16384, Fps 32768. A new optional field would take bit 65536 and must be
    /// added to every place that tests these bits.
    /// </summary>
    private int _hasBits0;

    /// <summary>
    /// Field number 29 with length-delimited wire type 2 gives tag (29 &lt;&lt; 3) | 2 = 234. That
    /// value is at least 128, so it goes on the wire as the two varint bytes 234, 1. Declaration
    /// order here does not match field-number order.
    /// </summary>
    public const int DeviceIdFieldNumber = 29;
    private string deviceId_ = "";

    /// <summary>
    /// Field number 30 gives tag 242, also two bytes on the wire. Like DeviceId, it starts as an
    /// empty string, so it is never null.
    /// </summary>
    public const int ClientTokenFieldNumber = 30;
    private string clientToken_ = "";

    /// <summary>
    /// Field 1 uses implicit presence: there is no has-bit, so a value of 0 is treated as unset and
    /// is left off the wire. Its tag is (1 &lt;&lt; 3) | 1 = 9, since doubles use the 64-bit wire
    /// type 1.
    /// </summary>
    public const int CpuLoadFieldNumber = 1;
    private double cpuLoad_;

    public const int CpuTempFieldNumber = 2;
    /// <summary>
    /// Each optional double has a default that the getter returns while its has-bit is clear. All
    /// of these defaults are 0D, so an unset field reads the same as one explicitly set to zero;
    /// only the Has property tells them apart.
    /// </summary>
    private readonly static double CpuTempDefaultValue = 0D;

    private double cpuTemp_;

    public const int CpuFreqGhzFieldNumber = 3;
    private readonly static double CpuFreqGhzDefaultValue = 0D;

    private double cpuFreqGhz_;

    public const int CpuVoltageFieldNumber = 4;
    private readonly static double CpuVoltageDefaultValue = 0D;

    private double cpuVoltage_;

    /// <summary>
    /// Field 5, a string, gives tag (5 &lt;&lt; 3) | 2 = 42, a single byte because it is below 128.
    /// </summary>
    public const int CpuNameFieldNumber = 5;
    private string cpuName_ = "";

    public const int RamLoadFieldNumber = 6;
    private double ramLoad_;

    public const int RamUsedGbFieldNumber = 7;
    private double ramUsedGb_;

    public const int RamTotalGbFieldNumber = 8;
    private double ramTotalGb_;

    public const int GpuLoadFieldNumber = 9;
    private double gpuLoad_;

    public const int GpuTempFieldNumber = 10;
    private readonly static double GpuTempDefaultValue = 0D;

    private double gpuTemp_;

    public const int GpuFreqMhzFieldNumber = 11;
    private readonly static double GpuFreqMhzDefaultValue = 0D;

    private double gpuFreqMhz_;

    public const int GpuVramUsedGbFieldNumber = 12;
    private readonly static double GpuVramUsedGbDefaultValue = 0D;

    private double gpuVramUsedGb_;

    public const int GpuVramTotalGbFieldNumber = 13;
    private readonly static double GpuVramTotalGbDefaultValue = 0D;

    private double gpuVramTotalGb_;

    public const int GpuWattsFieldNumber = 14;
    private readonly static double GpuWattsDefaultValue = 0D;

    private double gpuWatts_;

    public const int GpuNameFieldNumber = 15;
    private string gpuName_ = "";

    /// <summary>
    /// Field 16 is the first field number whose tag, (16 &lt;&lt; 3) | 1 = 129, no longer fits in
    /// one varint byte. From here on, every tag costs two bytes, which is why CalculateSize
    /// switches from 9 to 2 + 8 for doubles.
    /// </summary>
    public const int NetRxBpsFieldNumber = 16;
    private double netRxBps_;

    public const int NetTxBpsFieldNumber = 17;
    private double netTxBps_;

    public const int MotherboardTempFieldNumber = 18;
    private readonly static double MotherboardTempDefaultValue = 0D;

    private double motherboardTemp_;

    public const int VrmTempFieldNumber = 19;
    private readonly static double VrmTempDefaultValue = 0D;

    private double vrmTemp_;

    public const int SsdTempFieldNumber = 20;
    private readonly static double SsdTempDefaultValue = 0D;

    private double ssdTemp_;

    public const int CpuFanRpmFieldNumber = 21;
    private readonly static double CpuFanRpmDefaultValue = 0D;

    private double cpuFanRpm_;

    public const int GpuFanRpmFieldNumber = 22;
    private readonly static double GpuFanRpmDefaultValue = 0D;

    private double gpuFanRpm_;

    public const int CaseFan1RpmFieldNumber = 23;
    private readonly static double CaseFan1RpmDefaultValue = 0D;

    private double caseFan1Rpm_;

    public const int CaseFan2RpmFieldNumber = 24;
    private readonly static double CaseFan2RpmDefaultValue = 0D;

    private double caseFan2Rpm_;

    public const int MotherboardNameFieldNumber = 25;
    private string motherboardName_ = "";

    public const int OsNameFieldNumber = 26;
    private string osName_ = "";

    /// <summary>
    /// Field 27 is a 64-bit integer sent as a varint (wire type 0), so its tag is 27 &lt;&lt; 3 =
    /// 216. The value length depends on magnitude, not a fixed 8 bytes.
    /// </summary>
    public const int SystemUptimeSecondsFieldNumber = 27;
    private long systemUptimeSeconds_;

    public const int TimestampUnixMsFieldNumber = 28;
    private long timestampUnixMs_;

    /// <summary>
    /// Field 31 is the highest field number in the message. It uses presence bit 32768, the last of
    /// the sixteen bits taken in _hasBits0.
    /// </summary>
    public const int FpsFieldNumber = 31;
    private readonly static double FpsDefaultValue = 0D;

    private double fps_;

    #endregion

    #region Constructors
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SnapshotRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SnapshotRequest(SnapshotRequest other) : this() {
      // Copying the whole mask first keeps every Has property of the copy identical to the source.
      // The backing fields below are copied even when their bits are clear, so a cleared field
      // keeps its stale backing value, but getters still hide it.
      _hasBits0 = other._hasBits0;
      deviceId_ = other.deviceId_;
      clientToken_ = other.clientToken_;
      cpuLoad_ = other.cpuLoad_;
      cpuTemp_ = other.cpuTemp_;
      cpuFreqGhz_ = other.cpuFreqGhz_;
      cpuVoltage_ = other.cpuVoltage_;
      cpuName_ = other.cpuName_;
      ramLoad_ = other.ramLoad_;
      ramUsedGb_ = other.ramUsedGb_;
      ramTotalGb_ = other.ramTotalGb_;
      gpuLoad_ = other.gpuLoad_;
      gpuTemp_ = other.gpuTemp_;
      gpuFreqMhz_ = other.gpuFreqMhz_;
      gpuVramUsedGb_ = other.gpuVramUsedGb_;
      gpuVramTotalGb_ = other.gpuVramTotalGb_;
      gpuWatts_ = other.gpuWatts_;
      gpuName_ = other.gpuName_;
      netRxBps_ = other.netRxBps_;
      netTxBps_ = other.netTxBps_;
      motherboardTemp_ = other.motherboardTemp_;
      vrmTemp_ = other.vrmTemp_;
      ssdTemp_ = other.ssdTemp_;
      cpuFanRpm_ = other.cpuFanRpm_;
      gpuFanRpm_ = other.gpuFanRpm_;
      caseFan1Rpm_ = other.caseFan1Rpm_;
      caseFan2Rpm_ = other.caseFan2Rpm_;
      motherboardName_ = other.motherboardName_;
      osName_ = other.osName_;
      systemUptimeSeconds_ = other.systemUptimeSeconds_;
      timestampUnixMs_ = other.timestampUnixMs_;
      fps_ = other.fps_;
      // Unknown fields are cloned rather than shared, so merging more unknown data into the copy
      // cannot change the source message.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SnapshotRequest Clone() {
      // Clone delegates to the copy constructor, so a new field must be added there to be carried
      // over by Clone.
      return new SnapshotRequest(this);
    }
    #endregion

    #region Properties
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DeviceId {
      get { return deviceId_; }
      set {
        // Null is rejected here by the protobuf precondition check, which keeps the non-null
        // invariant that Length checks elsewhere rely on. Clearing a string means assigning "".
        deviceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ClientToken {
      get { return clientToken_; }
      set {
        clientToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double CpuLoad {
      get { return cpuLoad_; }
      set {
        // With no has-bit, assigning 0 makes the field count as unset: it will not be written,
        // hashed or merged.
        cpuLoad_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double CpuTemp {
      // The getter returns the backing field only while bit 1 is set. After ClearCpuTemp, it
      // returns 0 even though cpuTemp_ still holds the old value.
      get { if ((_hasBits0 & 1) != 0) { return cpuTemp_; } else { return CpuTempDefaultValue; } }
      set {
        // The bit is set for any assigned value, including 0, so CpuTemp = 0 still makes
        // HasCpuTemp true and writes 9 bytes on the wire.
        _hasBits0 |= 1;
        cpuTemp_ = value;
      }
    }
    /// <summary>Gets whether the "cpu_temp" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasCpuTemp {
      get { return (_hasBits0 & 1) != 0; }
    }
    /// <summary>Clears the value of the "cpu_temp" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearCpuTemp() {
      // Only the bit is cleared; cpuTemp_ is left unchanged. ~1 is all bits except bit 0, so the
      // other fifteen presence flags survive.
      _hasBits0 &= ~1;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double CpuFreqGhz {
      // Bit 2 guards CpuFreqGhz; the get, set, Has and Clear members of this field all use the
      // same mask value.
      get { if ((_hasBits0 & 2) != 0) { return cpuFreqGhz_; } else { return CpuFreqGhzDefaultValue; } }
      set {
        _hasBits0 |= 2;
        cpuFreqGhz_ = value;
      }
    }
    /// <summary>Gets whether the "cpu_freq_ghz" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasCpuFreqGhz {
      get { return (_hasBits0 & 2) != 0; }
    }
    /// <summary>Clears the value of the "cpu_freq_ghz" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearCpuFreqGhz() {
      _hasBits0 &= ~2;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double CpuVoltage {
      get { if ((_hasBits0 & 4) != 0) { return cpuVoltage_; } else { return CpuVoltageDefaultValue; } }
      set {
        _hasBits0 |= 4;
        cpuVoltage_ = value;
      }
    }
    /// <summary>Gets whether the "cpu_voltage" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasCpuVoltage {
      get { return (_hasBits0 & 4) != 0; }
    }
    /// <summary>Clears the value of the "cpu_voltage" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearCpuVoltage() {
      _hasBits0 &= ~4;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string CpuName {
      get { return cpuName_; }
      set {
        cpuName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double RamLoad {
      get { return ramLoad_; }
      set {
        ramLoad_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double RamUsedGb {
      get { return ramUsedGb_; }
      set {
        ramUsedGb_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double RamTotalGb {
      get { return ramTotalGb_; }
      set {
        ramTotalGb_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double GpuLoad {
      get { return gpuLoad_; }
      set {
        gpuLoad_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double GpuTemp {
      // GpuTemp uses bit 8; the same get, set, Has and Clear pattern as CpuTemp applies with that
      // mask.
      get { if ((_hasBits0 & 8) != 0) { return gpuTemp_; } else { return GpuTempDefaultValue; } }
      set {
        _hasBits0 |= 8;
        gpuTemp_ = value;
      }
    }
    /// <summary>Gets whether the "gpu_temp" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasGpuTemp {
      get { return (_hasBits0 & 8) != 0; }
    }
    /// <summary>Clears the value of the "gpu_temp" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearGpuTemp() {
      _hasBits0 &= ~8;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double GpuFreqMhz {
      get { if ((_hasBits0 & 16) != 0) { return gpuFreqMhz_; } else { return GpuFreqMhzDefaultValue; } }
      set {
        _hasBits0 |= 16;
        gpuFreqMhz_ = value;
      }
    }
    /// <summary>Gets whether the "gpu_freq_mhz" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasGpuFreqMhz {
      get { return (_hasBits0 & 16) != 0; }
    }
    /// <summary>Clears the value of the "gpu_freq_mhz" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearGpuFreqMhz() {
      _hasBits0 &= ~16;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double GpuVramUsedGb {
      get { if ((_hasBits0 & 32) != 0) { return gpuVramUsedGb_; } else { return GpuVramUsedGbDefaultValue; } }
      set {
        _hasBits0 |= 32;
        gpuVramUsedGb_ = value;
      }
    }
    /// <summary>Gets whether the "gpu_vram_used_gb" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasGpuVramUsedGb {
      get { return (_hasBits0 & 32) != 0; }
    }
    /// <summary>Clears the value of the "gpu_vram_used_gb" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearGpuVramUsedGb() {
      _hasBits0 &= ~32;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double GpuVramTotalGb {
      get { if ((_hasBits0 & 64) != 0) { return gpuVramTotalGb_; } else { return GpuVramTotalGbDefaultValue; } }
      set {
        _hasBits0 |= 64;
        gpuVramTotalGb_ = value;
      }
    }
    /// <summary>Gets whether the "gpu_vram_total_gb" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasGpuVramTotalGb {
      get { return (_hasBits0 & 64) != 0; }
    }
    /// <summary>Clears the value of the "gpu_vram_total_gb" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearGpuVramTotalGb() {
      _hasBits0 &= ~64;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double GpuWatts {
      get { if ((_hasBits0 & 128) != 0) { return gpuWatts_; } else { return GpuWattsDefaultValue; } }
      set {
        _hasBits0 |= 128;
        gpuWatts_ = value;
      }
    }
    /// <summary>Gets whether the "gpu_watts" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasGpuWatts {
      get { return (_hasBits0 & 128) != 0; }
    }
    /// <summary>Clears the value of the "gpu_watts" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearGpuWatts() {
      _hasBits0 &= ~128;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string GpuName {
      get { return gpuName_; }
      set {
        gpuName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double NetRxBps {
      get { return netRxBps_; }
      set {
        netRxBps_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double NetTxBps {
      get { return netTxBps_; }
      set {
        netTxBps_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double MotherboardTemp {
      // MotherboardTemp uses bit 256, so its flag is kept in the second byte of the mask.
      get { if ((_hasBits0 & 256) != 0) { return motherboardTemp_; } else { return MotherboardTempDefaultValue; } }
      set {
        _hasBits0 |= 256;
        motherboardTemp_ = value;
      }
    }
    /// <summary>Gets whether the "motherboard_temp" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasMotherboardTemp {
      get { return (_hasBits0 & 256) != 0; }
    }
    /// <summary>Clears the value of the "motherboard_temp" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMotherboardTemp() {
      _hasBits0 &= ~256;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double VrmTemp {
      get { if ((_hasBits0 & 512) != 0) { return vrmTemp_; } else { return VrmTempDefaultValue; } }
      set {
        _hasBits0 |= 512;
        vrmTemp_ = value;
      }
    }
    /// <summary>Gets whether the "vrm_temp" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasVrmTemp {
      get { return (_hasBits0 & 512) != 0; }
    }
    /// <summary>Clears the value of the "vrm_temp" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearVrmTemp() {
      _hasBits0 &= ~512;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double SsdTemp {
      get { if ((_hasBits0 & 1024) != 0) { return ssdTemp_; } else { return SsdTempDefaultValue; } }
      set {
        _hasBits0 |= 1024;
        ssdTemp_ = value;
      }
    }
    /// <summary>Gets whether the "ssd_temp" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasSsdTemp {
      get { return (_hasBits0 & 1024) != 0; }
    }
    /// <summary>Clears the value of the "ssd_temp" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearSsdTemp() {
      _hasBits0 &= ~1024;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double CpuFanRpm {
      get { if ((_hasBits0 & 2048) != 0) { return cpuFanRpm_; } else { return CpuFanRpmDefaultValue; } }
      set {
        _hasBits0 |= 2048;
        cpuFanRpm_ = value;
      }
    }
    /// <summary>Gets whether the "cpu_fan_rpm" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasCpuFanRpm {
      get { return (_hasBits0 & 2048) != 0; }
    }
    /// <summary>Clears the value of the "cpu_fan_rpm" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearCpuFanRpm() {
      _hasBits0 &= ~2048;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double GpuFanRpm {
      get { if ((_hasBits0 & 4096) != 0) { return gpuFanRpm_; } else { return GpuFanRpmDefaultValue; } }
      set {
        _hasBits0 |= 4096;
        gpuFanRpm_ = value;
      }
    }
    /// <summary>Gets whether the "gpu_fan_rpm" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasGpuFanRpm {
      get { return (_hasBits0 & 4096) != 0; }
    }
    /// <summary>Clears the value of the "gpu_fan_rpm" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearGpuFanRpm() {
      _hasBits0 &= ~4096;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double CaseFan1Rpm {
      get { if ((_hasBits0 & 8192) != 0) { return caseFan1Rpm_; } else { return CaseFan1RpmDefaultValue; } }
      set {
        _hasBits0 |= 8192;
        caseFan1Rpm_ = value;
      }
    }
    /// <summary>Gets whether the "case_fan_1_rpm" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasCaseFan1Rpm {
      get { return (_hasBits0 & 8192) != 0; }
    }
    /// <summary>Clears the value of the "case_fan_1_rpm" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearCaseFan1Rpm() {
      _hasBits0 &= ~8192;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double CaseFan2Rpm {
      get { if ((_hasBits0 & 16384) != 0) { return caseFan2Rpm_; } else { return CaseFan2RpmDefaultValue; } }
      set {
        _hasBits0 |= 16384;
        caseFan2Rpm_ = value;
      }
    }
    /// <summary>Gets whether the "case_fan_2_rpm" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasCaseFan2Rpm {
      get { return (_hasBits0 & 16384) != 0; }
    }
    /// <summary>Clears the value of the "case_fan_2_rpm" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearCaseFan2Rpm() {
      _hasBits0 &= ~16384;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string MotherboardName {
      get { return motherboardName_; }
      set {
        motherboardName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string OsName {
      get { return osName_; }
      set {
        osName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long SystemUptimeSeconds {
      get { return systemUptimeSeconds_; }
      set {
        systemUptimeSeconds_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long TimestampUnixMs {
      get { return timestampUnixMs_; }
      set {
        timestampUnixMs_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double Fps {
      // Fps uses bit 32768, which is the highest bit used and still well inside an int.
      get { if ((_hasBits0 & 32768) != 0) { return fps_; } else { return FpsDefaultValue; } }
      set {
        _hasBits0 |= 32768;
        fps_ = value;
      }
    }
    /// <summary>Gets whether the "fps" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasFps {
      get { return (_hasBits0 & 32768) != 0; }
    }
    /// <summary>Clears the value of the "fps" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearFps() {
      // ~32768 clears only the Fps bit, leaving the other optional fields' presence flags as they
      // were.
      _hasBits0 &= ~32768;
    }
    #endregion

    #region Equals
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A value that is not a SnapshotRequest, or is null, becomes null through the as cast and
      // then fails the null check in the typed overload.
      return Equals(other as SnapshotRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SnapshotRequest other) {
      // The null test comes before the reference test, and either one returns before any field is
      // read.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Comparisons go through the public getters, so a cleared optional field compares as 0
      // whatever its backing field holds. Presence bits are not compared directly: a field
      // explicitly set to 0 equals one that was never set.
      if (DeviceId != other.DeviceId) return false;
      if (ClientToken != other.ClientToken) return false;
      // Doubles are compared by bit pattern rather than with ==. So two NaN values with identical
      // bits compare equal, while 0.0 and -0.0 do not.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CpuLoad, other.CpuLoad)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CpuTemp, other.CpuTemp)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CpuFreqGhz, other.CpuFreqGhz)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CpuVoltage, other.CpuVoltage)) return false;
      if (CpuName != other.CpuName) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(RamLoad, other.RamLoad)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(RamUsedGb, other.RamUsedGb)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(RamTotalGb, other.RamTotalGb)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(GpuLoad, other.GpuLoad)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(GpuTemp, other.GpuTemp)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(GpuFreqMhz, other.GpuFreqMhz)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(GpuVramUsedGb, other.GpuVramUsedGb)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(GpuVramTotalGb, other.GpuVramTotalGb)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(GpuWatts, other.GpuWatts)) return false;
      if (GpuName != other.GpuName) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(NetRxBps, other.NetRxBps)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(NetTxBps, other.NetTxBps)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MotherboardTemp, other.MotherboardTemp)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(VrmTemp, other.VrmTemp)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SsdTemp, other.SsdTemp)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CpuFanRpm, other.CpuFanRpm)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(GpuFanRpm, other.GpuFanRpm)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CaseFan1Rpm, other.CaseFan1Rpm)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CaseFan2Rpm, other.CaseFan2Rpm)) return false;
      if (MotherboardName != other.MotherboardName) return false;
      if (OsName != other.OsName) return false;
      if (SystemUptimeSeconds != other.SystemUptimeSeconds) return false;
      if (TimestampUnixMs != other.TimestampUnixMs) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Fps, other.Fps)) return false;
      // This is the static object.Equals, so two null unknown-field sets match, while null against
      // a non-null set does not.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in only fields that would be written to the wire, so
      // messages that differ only in stale backing values or unset fields hash the same. XOR makes
      // the result independent of field order.
      int hash = 1;
      if (DeviceId.Length != 0) hash ^= DeviceId.GetHashCode();
      if (ClientToken.Length != 0) hash ^= ClientToken.GetHashCode();
      if (CpuLoad != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CpuLoad);
      // Optional fields are hashed when their has-bit is set, which mirrors the presence test used
      // when writing.
      if (HasCpuTemp) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CpuTemp);
      if (HasCpuFreqGhz) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CpuFreqGhz);
      if (HasCpuVoltage) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CpuVoltage);
      if (CpuName.Length != 0) hash ^= CpuName.GetHashCode();
      if (RamLoad != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(RamLoad);
      if (RamUsedGb != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(RamUsedGb);
      if (RamTotalGb != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(RamTotalGb);
      if (GpuLoad != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(GpuLoad);
      if (HasGpuTemp) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(GpuTemp);
      if (HasGpuFreqMhz) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(GpuFreqMhz);
      if (HasGpuVramUsedGb) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(GpuVramUsedGb);
      if (HasGpuVramTotalGb) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(GpuVramTotalGb);
      if (HasGpuWatts) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(GpuWatts);
      if (GpuName.Length != 0) hash ^= GpuName.GetHashCode();
      if (NetRxBps != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(NetRxBps);
      if (NetTxBps != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(NetTxBps);
      if (HasMotherboardTemp) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MotherboardTemp);
      if (HasVrmTemp) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(VrmTemp);
      if (HasSsdTemp) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SsdTemp);
      if (HasCpuFanRpm) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CpuFanRpm);
      if (HasGpuFanRpm) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(GpuFanRpm);
      if (HasCaseFan1Rpm) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CaseFan1Rpm);
      if (HasCaseFan2Rpm) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CaseFan2Rpm);
      if (MotherboardName.Length != 0) hash ^= MotherboardName.GetHashCode();
      if (OsName.Length != 0) hash ^= OsName.GetHashCode();
      if (SystemUptimeSeconds != 0L) hash ^= SystemUptimeSeconds.GetHashCode();
      if (TimestampUnixMs != 0L) hash ^= TimestampUnixMs.GetHashCode();
      if (HasFps) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Fps);
      // Unknown fields take part in the hash only when at least one has been collected.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }
    #endregion

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // The library's diagnostic JSON form is used for display and logging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // The stream overload hands off to the library, which uses the
      // IBufferMessage.InternalWriteTo path below to produce the bytes.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order, not declaration order. Each is guarded
      // by the same test CalculateSize uses, so the computed size matches the bytes written.
      if (CpuLoad != 0D) {
        // The raw tag 9 is field 1 with wire type 1; it is followed by exactly 8 little-endian
        // bytes of the double.
        output.WriteRawTag(9);
        output.WriteDouble(CpuLoad);
      }
      if (HasCpuTemp) {
        output.WriteRawTag(17);
        output.WriteDouble(CpuTemp);
      }
      if (HasCpuFreqGhz) {
        output.WriteRawTag(25);
        output.WriteDouble(CpuFreqGhz);
      }
      if (HasCpuVoltage) {
        output.WriteRawTag(33);
        output.WriteDouble(CpuVoltage);
      }
      if (CpuName.Length != 0) {
        // Tag 42 is followed by the string's UTF-8 length as a varint and then its bytes.
        output.WriteRawTag(42);
        output.WriteString(CpuName);
      }
      if (RamLoad != 0D) {
        output.WriteRawTag(49);
        output.WriteDouble(RamLoad);
      }
      if (RamUsedGb != 0D) {
        output.WriteRawTag(57);
        output.WriteDouble(RamUsedGb);
      }
      if (RamTotalGb != 0D) {
        output.WriteRawTag(65);
        output.WriteDouble(RamTotalGb);
      }
      if (GpuLoad != 0D) {
        output.WriteRawTag(73);
        output.WriteDouble(GpuLoad);
      }
      if (HasGpuTemp) {
        output.WriteRawTag(81);
        output.WriteDouble(GpuTemp);
      }
      if (HasGpuFreqMhz) {
        output.WriteRawTag(89);
        output.WriteDouble(GpuFreqMhz);
      }
      if (HasGpuVramUsedGb) {
        output.WriteRawTag(97);
        output.WriteDouble(GpuVramUsedGb);
      }
      if (HasGpuVramTotalGb) {
        output.WriteRawTag(105);
        output.WriteDouble(GpuVramTotalGb);
      }
      if (HasGpuWatts) {
        output.WriteRawTag(113);
        output.WriteDouble(GpuWatts);
      }
      if (GpuName.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(GpuName);
      }
      if (NetRxBps != 0D) {
        // This two-byte tag is the varint encoding of 129: the low seven bits with a continuation
        // flag give 129, and the remaining high bits give 1.
        output.WriteRawTag(129, 1);
        output.WriteDouble(NetRxBps);
      }
      if (NetTxBps != 0D) {
        output.WriteRawTag(137, 1);
        output.WriteDouble(NetTxBps);
      }
      if (HasMotherboardTemp) {
        output.WriteRawTag(145, 1);
        output.WriteDouble(MotherboardTemp);
      }
      if (HasVrmTemp) {
        output.WriteRawTag(153, 1);
        output.WriteDouble(VrmTemp);
      }
      if (HasSsdTemp) {
        output.WriteRawTag(161, 1);
        output.WriteDouble(SsdTemp);
      }
      if (HasCpuFanRpm) {
        output.WriteRawTag(169, 1);
        output.WriteDouble(CpuFanRpm);
      }
      if (HasGpuFanRpm) {
        output.WriteRawTag(177, 1);
        output.WriteDouble(GpuFanRpm);
      }
      if (HasCaseFan1Rpm) {
        output.WriteRawTag(185, 1);
        output.WriteDouble(CaseFan1Rpm);
      }
      if (HasCaseFan2Rpm) {
        output.WriteRawTag(193, 1);
        output.WriteDouble(CaseFan2Rpm);
      }
      if (MotherboardName.Length != 0) {
        output.WriteRawTag(202, 1);
        output.WriteString(MotherboardName);
      }
      if (OsName.Length != 0) {
        output.WriteRawTag(210, 1);
        output.WriteString(OsName);
      }
      if (SystemUptimeSeconds != 0L) {
        // Tag 216, 1 marks field 27 as a varint. Negative values would take ten bytes.
        output.WriteRawTag(216, 1);
        output.WriteInt64(SystemUptimeSeconds);
      }
      if (TimestampUnixMs != 0L) {
        output.WriteRawTag(224, 1);
        output.WriteInt64(TimestampUnixMs);
      }
      // DeviceId and ClientToken go out here, after field 28 and before field 31, because their
      // field numbers are 29 and 30.
      if (DeviceId.Length != 0) {
        output.WriteRawTag(234, 1);
        output.WriteString(DeviceId);
      }
      if (ClientToken.Length != 0) {
        output.WriteRawTag(242, 1);
        output.WriteString(ClientToken);
      }
      if (HasFps) {
        output.WriteRawTag(249, 1);
        output.WriteDouble(Fps);
      }
      // Unknown fields are appended last, after all known fields, in the order they were
      // collected.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // The total is the sum over written fields of tag bytes plus value bytes. The conditions
      // must match InternalWriteTo, or callers that pre-size buffers or length-prefix this message
      // get wrong lengths.
      int size = 0;
      if (DeviceId.Length != 0) {
        // Two tag bytes are added because field 29's tag is above 127. For DeviceId "abc",
        // ComputeStringSize gives 1 length byte + 3 data bytes, so this adds 2 + 4 = 6.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(DeviceId);
      }
      if (ClientToken.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ClientToken);
      }
      if (CpuLoad != 0D) {
        // A double below field 16 costs 1 tag byte plus 8 fixed value bytes, giving 9.
        size += 9;
      }
      if (HasCpuTemp) {
        size += 9;
      }
      if (HasCpuFreqGhz) {
        size += 9;
      }
      if (HasCpuVoltage) {
        size += 9;
      }
      if (CpuName.Length != 0) {
        // For CpuName "ab", the size is 1 tag byte + 1 length byte + 2 bytes = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CpuName);
      }
      if (RamLoad != 0D) {
        size += 9;
      }
      if (RamUsedGb != 0D) {
        size += 9;
      }
      if (RamTotalGb != 0D) {
        size += 9;
      }
      if (GpuLoad != 0D) {
        size += 9;
      }
      if (HasGpuTemp) {
        size += 9;
      }
      if (HasGpuFreqMhz) {
        size += 9;
      }
      if (HasGpuVramUsedGb) {
        size += 9;
      }
      if (HasGpuVramTotalGb) {
        size += 9;
      }
      if (HasGpuWatts) {
        size += 9;
      }
      if (GpuName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GpuName);
      }
      if (NetRxBps != 0D) {
        // From field 16 on, each double costs 2 tag bytes plus 8 value bytes.
        size += 2 + 8;
      }
      if (NetTxBps != 0D) {
        size += 2 + 8;
      }
      if (HasMotherboardTemp) {
        size += 2 + 8;
      }
      if (HasVrmTemp) {
        size += 2 + 8;
      }
      if (HasSsdTemp) {
        size += 2 + 8;
      }
      if (HasCpuFanRpm) {
        size += 2 + 8;
      }
      if (HasGpuFanRpm) {
        size += 2 + 8;
      }
      if (HasCaseFan1Rpm) {
        size += 2 + 8;
      }
      if (HasCaseFan2Rpm) {
        size += 2 + 8;
      }
      if (MotherboardName.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MotherboardName);
      }
      if (OsName.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(OsName);
      }
      if (SystemUptimeSeconds != 0L) {
        // The varint length depends on the value: an uptime of 300 needs 2 bytes, so this field
        // adds 2 + 2 = 4.
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(SystemUptimeSeconds);
      }
      if (TimestampUnixMs != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(TimestampUnixMs);
      }
      if (HasFps) {
        size += 2 + 8;
      }
      if (_unknownFields != null) {
        // Unknown fields report their own encoded size, including their original tags.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SnapshotRequest other) {
      // Merging from null leaves this message unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Implicit-presence fields are copied only when the source has a non-empty or non-zero
      // value. So a merge can overwrite values but can never reset one to "" or 0.
      if (other.DeviceId.Length != 0) {
        DeviceId = other.DeviceId;
      }
      if (other.ClientToken.Length != 0) {
        ClientToken = other.ClientToken;
      }
      if (other.CpuLoad != 0D) {
        CpuLoad = other.CpuLoad;
      }
      // An optional field is copied whenever its source has-bit is set, even if its value is 0.
      // Assigning through the setter also sets the has-bit here.
      if (other.HasCpuTemp) {
        CpuTemp = other.CpuTemp;
      }
      if (other.HasCpuFreqGhz) {
        CpuFreqGhz = other.CpuFreqGhz;
      }
      if (other.HasCpuVoltage) {
        CpuVoltage = other.CpuVoltage;
      }
      if (other.CpuName.Length != 0) {
        CpuName = other.CpuName;
      }
      if (other.RamLoad != 0D) {
        RamLoad = other.RamLoad;
      }
      if (other.RamUsedGb != 0D) {
        RamUsedGb = other.RamUsedGb;
      }
      if (other.RamTotalGb != 0D) {
        RamTotalGb = other.RamTotalGb;
      }
      if (other.GpuLoad != 0D) {
        GpuLoad = other.GpuLoad;
      }
      if (other.HasGpuTemp) {
        GpuTemp = other.GpuTemp;
      }
      if (other.HasGpuFreqMhz) {
        GpuFreqMhz = other.GpuFreqMhz;
      }
      if (other.HasGpuVramUsedGb) {
        GpuVramUsedGb = other.GpuVramUsedGb;
      }
      if (other.HasGpuVramTotalGb) {
        GpuVramTotalGb = other.GpuVramTotalGb;
      }
      if (other.HasGpuWatts) {
        GpuWatts = other.GpuWatts;
      }
      if (other.GpuName.Length != 0) {
        GpuName = other.GpuName;
      }
      if (other.NetRxBps != 0D) {
        NetRxBps = other.NetRxBps;
      }
      if (other.NetTxBps != 0D) {
        NetTxBps = other.NetTxBps;
      }
      if (other.HasMotherboardTemp) {
        MotherboardTemp = other.MotherboardTemp;
      }
      if (other.HasVrmTemp) {
        VrmTemp = other.VrmTemp;
      }
      if (other.HasSsdTemp) {
        SsdTemp = other.SsdTemp;
      }
      if (other.HasCpuFanRpm) {
        CpuFanRpm = other.CpuFanRpm;
      }
      if (other.HasGpuFanRpm) {
        GpuFanRpm = other.GpuFanRpm;
      }
      if (other.HasCaseFan1Rpm) {
        CaseFan1Rpm = other.CaseFan1Rpm;
      }
      if (other.HasCaseFan2Rpm) {
        CaseFan2Rpm = other.CaseFan2Rpm;
      }
      if (other.MotherboardName.Length != 0) {
        MotherboardName = other.MotherboardName;
      }
      if (other.OsName.Length != 0) {
        OsName = other.OsName;
      }
      if (other.SystemUptimeSeconds != 0L) {
        SystemUptimeSeconds = other.SystemUptimeSeconds;
      }
      if (other.TimestampUnixMs != 0L) {
        TimestampUnixMs = other.TimestampUnixMs;
      }
      if (other.HasFps) {
        Fps = other.Fps;
      }
      // The source's unknown fields are added to this message's set, which is created if it is
      // still null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // The stream overload hands off to the library, which drives the InternalMergeFrom loop
      // below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Fields may arrive in any order
      // and are applied as they are read.
      while ((tag = input.ReadTag()) != 0) {
        // The wire type sits in the low three bits of the tag, and 4 marks the end of a group.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Any tag not matched below goes here: an unknown field number, or a known number with
            // an unexpected wire type, such as field 1 sent as a varint with tag 8.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Each case assigns through the property setter, so a repeated field keeps the last
          // value read. For optional fields, the has-bit is set even when the value read is 0.
          case 9: {
            CpuLoad = input.ReadDouble();
            break;
          }
          // Reading the optional CpuTemp through its setter is what marks it present, so a parsed
          // 0 still round-trips.
          case 17: {
            CpuTemp = input.ReadDouble();
            break;
          }
          case 25: {
            CpuFreqGhz = input.ReadDouble();
            break;
          }
          case 33: {
            CpuVoltage = input.ReadDouble();
            break;
          }
          case 42: {
            CpuName = input.ReadString();
            break;
          }
          case 49: {
            RamLoad = input.ReadDouble();
            break;
          }
          case 57: {
            RamUsedGb = input.ReadDouble();
            break;
          }
          case 65: {
            RamTotalGb = input.ReadDouble();
            break;
          }
          case 73: {
            GpuLoad = input.ReadDouble();
            break;
          }
          case 81: {
            GpuTemp = input.ReadDouble();
            break;
          }
          case 89: {
            GpuFreqMhz = input.ReadDouble();
            break;
          }
          case 97: {
            GpuVramUsedGb = input.ReadDouble();
            break;
          }
          case 105: {
            GpuVramTotalGb = input.ReadDouble();
            break;
          }
          case 113: {
            GpuWatts = input.ReadDouble();
            break;
          }
          case 122: {
            GpuName = input.ReadString();
            break;
          }
          // The switch matches the first varint-decoded tag value, 129, which is the same number
          // written as the two raw bytes 129, 1.
          case 129: {
            NetRxBps = input.ReadDouble();
            break;
          }
          case 137: {
            NetTxBps = input.ReadDouble();
            break;
          }
          case 145: {
            MotherboardTemp = input.ReadDouble();
            break;
          }
          case 153: {
            VrmTemp = input.ReadDouble();
            break;
          }
          case 161: {
            SsdTemp = input.ReadDouble();
            break;
          }
          case 169: {
            CpuFanRpm = input.ReadDouble();
            break;
          }
          case 177: {
            GpuFanRpm = input.ReadDouble();
            break;
          }
          case 185: {
            CaseFan1Rpm = input.ReadDouble();
            break;
          }
          case 193: {
            CaseFan2Rpm = input.ReadDouble();
            break;
          }
          case 202: {
            MotherboardName = input.ReadString();
            break;
          }
          case 210: {
            OsName = input.ReadString();
            break;
          }
          // The value is read as a varint into a long, mirroring WriteInt64 on the write side.
          case 216: {
            SystemUptimeSeconds = input.ReadInt64();
            break;
          }
          case 224: {
            TimestampUnixMs = input.ReadInt64();
            break;
          }
          // The string setter's null check cannot fail here, because ReadString returns a string
          // for any length, including zero.
          case 234: {
            DeviceId = input.ReadString();
            break;
          }
          case 242: {
            ClientToken = input.ReadString();
            break;
          }
          // Field 31 is the last known tag; any higher field number falls through to the
          // unknown-field default.
          case 249: {
            Fps = input.ReadDouble();
            break;
          }
        }
      }
    }
  }
}

#endregion
