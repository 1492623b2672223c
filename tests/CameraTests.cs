/*
 * Tests the camera against one node that the constructor attaches (guid 0x00A47001/0x12345678,
 * card 0, node 3). The cases cover connecting, the busy mark, equality and disposal; the error
 * codes for unknown, busy, undescribed and empty cases; decoding a feature and a trigger parameter
 * block; and the order and descriptors of queued frames. Each test connects its own camera through
 * Connected(), and BusTest detaches the node afterwards.
 */
using System;
using DalmeVex.FireWrap;
using Xunit;

[Collection("bus")]
public class CameraTests : BusTest
{
    private readonly FGUIntHL m_Guid;

    public CameraTests()
    {
        m_Guid = Attach(0x00A47001, 0x12345678, 0, 3);
    }

    /// <summary>
    /// Each call makes a new camera and asserts that it connected. A second connected camera on
    /// m_Guid within one test would get E_HALER_BUSY instead, because the node is then marked busy.
    /// </summary>
    private FireWrap_Camera Connected()
    {
        var camera = new FireWrap_Camera();
        Assert.Equal(enFireWrapResult.E_NOERROR, camera.Connect(m_Guid));
        return camera;
    }

    [Fact]
    public unsafe void ConnectedCameraMatchesItsGuidUntilDisposed()
    {
        FGEventArgs frameReady = null;
        Center.OnFrameReady += (s, e) => frameReady = (FGEventArgs)e;
        // This node differs from m_Guid only in the low half (0x9) and sits on card 1.
        FGUIntHL other = Attach(0x00A47001, 0x9, 1, 4);
        var camera = Connected();
        var second = new FireWrap_Camera();
        Assert.Equal(enFireWrapResult.E_NOERROR, second.Connect(other));

        // Connecting sets the node's Busy byte, which the next node list shows.
        Assert.Equal(1, ListedNode(m_Guid).Busy);
        // getVoid is expected to be non-null while connected and null once disposed or after a
        // failed connect.
        Assert.True(camera.getVoid() != null);
        Assert.True(camera.Equals(0x00A47001u, 0x12345678u));
        Assert.False(camera.Equals(0x00A47001u, 0x9u));
        // Cameras on different guids are unequal, and so is one that never connected.
        Assert.False(camera.Equals(second));
        Assert.False(camera.Equals(new FireWrap_Camera()));
        // DeliverFrame succeeds only because the node is busy. It raises FrameReady synchronously
        // with the guid halves, so frameReady is already set for the next two checks.
        Assert.True(StandInBus.DeliverFrame(m_Guid.High, m_Guid.Low, 0, 64));
        Assert.True(camera.Equals(frameReady));
        Assert.False(second.Equals(frameReady));

        // Dispose goes through ReleaseCamera, which disconnects; the node's Busy drops back to 0.
        camera.Dispose();
        Assert.Equal(0, ListedNode(m_Guid).Busy);
        Assert.True(camera.getVoid() == null);
        Assert.False(camera.Equals(0x00A47001u, 0x12345678u));
        // A second Dispose is harmless: ReleaseCamera's m_IsDisposed guard skips the disconnect
        // and frees.
        camera.Dispose();
        second.Dispose();
    }

    [Fact]
    public unsafe void CameraAnswersErrorCodes()
    {
        var unknown = new FireWrap_Camera();
        // FGUIntHL takes (low, high), as Attach builds it, so this guid is high 2, low 1, matching
        // the Equals(2u, 1u) below. No node has it, so Connect frees the native camera and guid
        // and keeps neither.
        Assert.Equal(enFireWrapResult.E_FCE_NODEADDRESS, unknown.Connect(new FGUIntHL(1, 2)));
        Assert.True(unknown.getVoid() == null);
        Assert.False(unknown.Equals(2u, 1u));

        using var camera = Connected();
        // The node is already busy from Connected, so a second camera is refused.
        Assert.Equal(enFireWrapResult.E_HALER_BUSY, new FireWrap_Camera().Connect(m_Guid));
        using var info = new FGPInfo();
        // No parameter block was described for zoom. GetParameterInfo still sets info.Parameter
        // and info.Name before returning the error.
        Assert.Equal(enFireWrapResult.E_FCE_NOTAVAILABLE, camera.GetParameterInfo(enFGParameter.E_ZOOM, info));
        using var frame = new FGFrame();
        // No frame has been delivered, so the queue is empty.
        Assert.Equal(enFireWrapResult.E_HALER_NODATA, camera.GetFrame(frame));
    }

    [Fact]
    public void FeatureInfoReadsValuesRangeAndCapabilities()
    {
        // Readout, on/off (on), auto (off); no one-push.
        StandInBus.DescribeParameter(m_Guid.High, m_Guid.Low, (ushort)enFGParameter.E_GAIN,
            new FGPINFO { IsValue = 120, MinValue = 16, MaxValue = 680, Unit = 1, Type = 1, Flags = 0x1 | 0x2 | 0x4 | 0x8 });
        using var camera = Connected();
        using var info = new FGPInfo();
        Assert.Equal(enFireWrapResult.E_NOERROR, camera.GetParameterInfo(enFGParameter.E_GAIN, info));

        // Name comes from FGParameterMapper.ToString, and ToString returns that name.
        Assert.Equal((enFGParameter.E_GAIN, "Gain", "Gain"), (info.Parameter, info.Name, info.ToString()));
        Assert.Equal((120u, 16u, 680u, 1u), (info.IsValue, info.MinValue, info.MaxValue, info.Unit));
        Assert.Equal(FGPInfo.enInfoType.E_INFO_FEATURE, info.GetParameterType());
        Assert.True(info.GetFeat_ReadOutCap());
        Assert.True(info.GetFeat_OnOffCap() && info.GetFeat_OnOffState());
        Assert.True(info.GetFeat_AutoCap());
        Assert.False(info.GetFeat_AutoState());
        Assert.False(info.GetFeat_OnePushCap());
        // Asking for a state whose capability is absent is expected to throw, and so is asking a
        // feature block for a trigger field.
        Assert.Throws<InvalidOperationException>(() => info.GetFeat_OnePushState());
        Assert.Throws<InvalidOperationException>(() => info.GetTrigger_ReadOutCap());
    }

    [Fact]
    public void TriggerInfoReadsCapabilitiesAndStates()
    {
        // Readout, on/off (off), polarity (high), input (high), source 5; mode 3 with parameter 5.
        StandInBus.DescribeParameter(m_Guid.High, m_Guid.Low, (ushort)enFGParameter.E_TRIGGER,
            new FGPINFO { Type = 2, Flags = 0x1 | 0x2 | 0x8 | 0x10 | 0x20 | 0x40 | 0x80 | (5 << 15), TriggerMode = 0x00530001 });
        using var camera = Connected();
        using var info = new FGPInfo();
        Assert.Equal(enFireWrapResult.E_NOERROR, camera.GetParameterInfo(enFGParameter.E_TRIGGER, info));

        Assert.Equal(FGPInfo.enInfoType.E_INFO_TRIGGER, info.GetParameterType());
        Assert.True(info.GetTrigger_ReadOutCap() && info.GetTrigger_OnOffCap());
        Assert.False(info.GetTrigger_OnOffState());
        Assert.True(info.GetTrigger_PolarityCap() && info.GetTrigger_PolarityState());
        Assert.True(info.GetTrigger_ReadInputCap() && info.GetTrigger_InputState());
        Assert.True(info.GetTrigger_TriggerSrcCap());
        // The source, written into the flags as 5 << 15, is expected back as 5.
        Assert.Equal(5u, info.GetTrigger_TriggerSrc());
        Assert.True(info.GetTrigger_TriggerModeCap());
        Assert.Equal(3u, info.GetTrigger_TriggerMode());
        Assert.Equal(5u, info.GetTrigger_TriggerParameter());
        // The reverse also holds: feature getters are expected to throw on a trigger block.
        Assert.Throws<InvalidOperationException>(() => info.GetFeat_ReadOutCap());
    }

    [Fact]
    public void FramesArriveInOrderWithTheirDescriptors()
    {
        using var camera = Connected();
        // Length 640 * 480 = 307200, as asserted below; flags 0 means a valid frame.
        Assert.True(StandInBus.DeliverFrame(m_Guid.High, m_Guid.Low, 0, 640 * 480));
        // Flag bits 0, 1 and 2 mark the frame invalid, last and DMA-halted.
        Assert.True(StandInBus.DeliverFrame(m_Guid.High, m_Guid.Low, 0x1 | 0x2 | 0x4, 1000));

        var first = new FGFrame();
        Assert.Equal(enFireWrapResult.E_NOERROR, camera.GetFrame(first));
        Assert.True(first.IsValid());
        Assert.False(first.IsLast() || first.IsDMAHalted());
        Assert.Equal(307200u, first.Length);
        var rx = new FGUIntHL();
        first.get_RxTime(ref rx);
        Assert.Equal(first.EndCycleTime, rx.Low);
        // The bus clock is shared by every test and advances twice per frame. If it stands at n,
        // the first frame gets n+1 to n+2 and the second n+3 to n+4. Only the order is asserted,
        // because n depends on earlier tests.
        Assert.True(first.BeginCycleTime < first.EndCycleTime);

        var second = new FGFrame();
        Assert.Equal(enFireWrapResult.E_NOERROR, camera.GetFrame(second));
        // Ids come from the node's own counter, one per delivered frame.
        Assert.Equal(first.Id + 1, second.Id);
        Assert.False(second.IsValid());
        Assert.True(second.IsLast() && second.IsDMAHalted());
        Assert.Equal(1000u, second.Length);
        Assert.True(first.EndCycleTime < second.BeginCycleTime);
        // A second Dispose of a frame is expected to pass without error.
        first.Dispose();
        first.Dispose();
        second.Dispose();
    }
}
