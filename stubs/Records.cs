// Stand-in for the native capture library: its records, laid out byte for byte as the library reads them.
using System.Runtime.InteropServices;

/// <summary>A native frame descriptor.</summary>
[StructLayout(LayoutKind.Explicit, Size = 36)]
public struct FGFRAME
{
    /// <summary>Bit 0 invalid, bit 1 last frame, bit 2 DMA halted.</summary>
    [FieldOffset(4)] public uint Flags;
    [FieldOffset(8)] public ushort Id;
    [FieldOffset(16)] public uint Length;
    [FieldOffset(20)] public uint RxTimeLow;
    [FieldOffset(24)] public uint RxTimeHigh;
    [FieldOffset(28)] public uint BeginCycleTime;
    [FieldOffset(32)] public uint EndCycleTime;
}

/// <summary>A native parameter info block.</summary>
[StructLayout(LayoutKind.Explicit, Size = 28)]
public struct FGPINFO
{
    [FieldOffset(0)] public uint IsValue;
    [FieldOffset(4)] public uint MinValue;
    [FieldOffset(8)] public uint MaxValue;
    [FieldOffset(12)] public uint Unit;
    /// <summary>1 feature, 2 trigger, 3 colour format.</summary>
    [FieldOffset(16)] public byte Type;
    [FieldOffset(20)] public uint Flags;
    [FieldOffset(24)] public uint TriggerMode;
}

/// <summary>A native node record.</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public struct FGNODEINFO
{
    [FieldOffset(0)] public UINT32HL Guid;
    [FieldOffset(8)] public byte CardNumber;
    [FieldOffset(9)] public byte NodeId;
    [FieldOffset(10)] public byte Busy;
}

/// <summary>A 64-bit value as two 32-bit words.</summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct UINT32HL
{
    [FieldOffset(0)] public uint Low;
    [FieldOffset(4)] public uint High;
}
