/*
 * Checks conversions that need no module or bus. The cases are the short and long text forms of
 * camera formats, format equality, parameter display names, the mapping of raw result codes and
 * single error flags to enum names, and the reading of each error flag bit. The class has no "bus"
 * collection, so it may run beside the bus tests.
 */
using System;
using System.Linq;
using DalmeVex.FireWrap;
using Xunit;

public class NamesTests
{
    [Fact]
    public void FormatsPrintShortAndLongForm()
    {
        var fix = new FGDCAMFixedFormat { Format = 0, Mode = 5, FrameRate = enFrameRate.E_FRAMERATE_30 };
        var free = new FGDCAMFreeFormat { Format = 7, Mode = 1, ColorCode = enColorMode.E_CCOLORMODE_RAW8 };
        // The short form is F, the format, M, the mode, then the frame rate or colour code name.
        // Switching PrintShortForm off spells out "Format" and "Mode".
        Assert.Equal("F0M5 E_FRAMERATE_30", fix.ToString());
        Assert.Equal("F7M1 E_CCOLORMODE_RAW8", free.ToString());
        fix.PrintShortForm = false;
        free.PrintShortForm = false;
        Assert.Equal("Format0Mode5 E_FRAMERATE_30", fix.ToString());
        Assert.Equal("Format7Mode1 E_CCOLORMODE_RAW8", free.ToString());
    }

    [Fact]
    public void FormatsEqualOnlyTheSameTypeWithTheSameFields()
    {
        // FrameRate is left at its default here, so the next line differs only in FrameRate.
        var fix = new FGDCAMFixedFormat { Format = 7, Mode = 1 };
        var free = new FGDCAMFreeFormat { Format = 7, Mode = 1 };
        Assert.True(fix.Equals(new FGDCAMFixedFormat { Format = 7, Mode = 1 }));
        Assert.False(fix.Equals(new FGDCAMFixedFormat { Format = 7, Mode = 1, FrameRate = enFrameRate.E_FRAMERATE_60 }));
        Assert.True(free.Equals(new FGDCAMFreeFormat { Format = 7, Mode = 1 }));
        Assert.False(free.Equals(new FGDCAMFreeFormat { Format = 7, Mode = 2 }));
        // A fixed and a free format with the same Format and Mode are unequal in both directions.
        Assert.False(fix.Equals(free));
        Assert.False(free.Equals(fix));
        Assert.False(fix.Equals(null));
        Assert.False(free.Equals(null));
    }

    [Fact]
    public void ParametersHaveDisplayNames()
    {
        Assert.Equal("Brightness", FGParameterMapper.ToString(enFGParameter.E_BRIGHTNESS));
        Assert.Equal("PacketCount", FGParameterMapper.ToString(enFGParameter.E_PACKETCOUNT));
        // E_ENUMIMAGEFORMAT is expected to display as "non".
        Assert.Equal("non", FGParameterMapper.ToString(enFGParameter.E_ENUMIMAGEFORMAT));
    }

    [Fact]
    public void EachResultCodeMapsToItsNameAndOthersToUnknown()
    {
        // Codes 0 to 29 and 1001 to 1022 (Range(1001, 22)) are expected to map to the enum value
        // with the same number. The neighbours 30 and 1000 fall outside both ranges.
        foreach (uint code in Enumerable.Range(0, 30).Concat(Enumerable.Range(1001, 22)).Select(c => (uint)c))
        {
            Assert.Equal(code, (uint)ResultMapper.Map(code));
        }
        Assert.Equal(enFireWrapResult.E_UNKNOWN, ResultMapper.Map(30));
        Assert.Equal(enFireWrapResult.E_UNKNOWN, ResultMapper.Map(1000));
    }

    [Fact]
    public void EachSingleFlagMapsToItsNameAndOthersToUnknown()
    {
        for (int bit = 0; bit < 32; bit++)
        {
            uint flag = 1u << bit;
            // Bits 9 to 13 have no flag name, so they map to E_UNKNOWN; every other single bit
            // maps to itself. A value with two bits set (0x3), or none, is also unknown.
            uint expected = bit >= 9 && bit <= 13 ? (uint)enFireWrapFlags.E_UNKNOWN : flag;
            Assert.Equal(expected, (uint)ResultMapper.MapFlags(flag));
        }
        Assert.Equal(enFireWrapFlags.E_UNKNOWN, ResultMapper.MapFlags(0x3));
        Assert.Equal(enFireWrapFlags.E_UNKNOWN, ResultMapper.MapFlags(0));
    }

    [Fact]
    public void ErrorFlagsReadEachBitTheyName()
    {
        string[] names =
        {
            "IsoRx0Halted", "IsoRx1Halted", "IsoRx2Halted", "IsoRx3Halted", "IsoRx4Halted", "IsoRx5Halted",
            "IsoRx6Halted", "IsoRx7Halted", "IsoDMAPackAck", null, null, null, null, null, "IsoReceive",
            "TxResponse", "AsyncRx", "AsyncTx", "PhyTimeout", "HeaderUnknown", "TCodeUnknown", "AsyncFiFoStuck",
            "GenFiFoOverflow", "IsoTxFiFoUnderflow", "AsyTxFiFoUnderflow", "PCIAccess", "AsyTxRestart",
            "NoAccessInfo", "SelfId", "DataMovePort", "IsoTx", "Snoop"
        };
        var properties = typeof(FGErrorFlags).GetProperties();
        // Of the 32 table entries, 5 are null, so FGErrorFlags must have exactly 27 properties.
        Assert.Equal(names.Count(n => n != null), properties.Length);
        for (int bit = 0; bit < 32; bit++)
        {
            FGErrorFlags flags = new FGErrorEventArgs(1u << bit).ErrorFlags;
            foreach (var property in properties)
            {
                // (name matches) == value: for each single bit, only the property named for that
                // bit may read true. For bits 9 to 13 every property must read false.
                Assert.True(property.Name == names[bit] == (bool)property.GetValue(flags), property.Name + " at bit " + bit);
            }
        }
    }
}
