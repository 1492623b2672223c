using System;
using System.Collections.Generic;
using DalmeVex.FireWrap;
using Xunit;

[Collection("bus")]
public class BusTests : BusTest
{
    [Fact]
    public void ModuleRaisesEachNotificationWithItsArguments()
    {
        var seen = new List<string>();
        FGErrorEventArgs error = null;
        FGErrorFollowUpEventArgs followUp = null;
        // Node list and bus reset events carry the center as sender and the shared
        // EventArgs.Empty, not an args object of their own.
        Center.OnNodeListChanged += (s, e) => { Assert.Same(Center, s); Assert.Same(EventArgs.Empty, e); seen.Add("nodes"); };
        Center.OnError += (s, e) => { Assert.Same(Center, s); error = (FGErrorEventArgs)e; seen.Add("error"); };
        Center.OnErrorFollowUp += (s, e) => { Assert.Same(Center, s); followUp = (FGErrorFollowUpEventArgs)e; seen.Add("followup"); };
        Center.OnBusReset += (s, e) => { Assert.Same(Center, s); Assert.Same(EventArgs.Empty, e); seen.Add("reset"); };

        Attach(0x10, 0x20, 0, 1);
        // 0x80000104 sets bits 31, 8 and 2, which the names table in NamesTests gives as Snoop,
        // IsoDMAPackAck and IsoRx2Halted. Card 3 goes in p2 and comes back as FollowUp.Card.
        StandInBus.ReportError(3, 0x80000104);
        StandInBus.ResetBus();
        // DetachNode notifies only when it found and removed the node, so this gives the second
        // "nodes". BusTest.Dispose later tries the same guid again, finds nothing and stays
        // silent.
        StandInBus.DetachNode(0x10, 0x20);

        Assert.Equal(new[] { "nodes", "error", "followup", "reset", "nodes" }, seen);
        Assert.True(error.ErrorFlags.Snoop && error.ErrorFlags.IsoDMAPackAck && error.ErrorFlags.IsoRx2Halted);
        Assert.False(error.ErrorFlags.IsoRx0Halted || error.ErrorFlags.IsoTx);
        Assert.True(followUp.ErrorFlags.Snoop && followUp.ErrorFlags.IsoRx2Halted);
        Assert.Equal(3u, followUp.Card);

        // After FGExitModule the module holds no callback, so this reset reaches no handler and
        // the count stays at 5.
        Center.FGExitModule();
        StandInBus.ResetBus();
        Assert.Equal(5, seen.Count);
    }

    [Fact]
    public void ModuleOpensOnceAndListsOnlyWhileOpen()
    {
        using var nodes = new FGNodeInfoContainer();
        // BusTest's constructor has already opened the module, so a second start is refused.
        Assert.Equal(enFireWrapResult.E_FCE_ALREADYOPENED, Center.FGInitModule());
        Assert.Equal(enFireWrapResult.E_NOERROR, Center.FGGetNodeList(nodes));
        Center.FGExitModule();
        Assert.Equal(enFireWrapResult.E_FCE_NOTOPENED, Center.FGGetNodeList(nodes));
    }

    [Fact]
    public void NodeListReadsBackEachNode()
    {
        Attach(0xA1, 0xB1, 0, 2);
        Attach(0xA2, 0xB2, 1, 5);
        using var nodes = new FGNodeInfoContainer();
        Assert.Equal(enFireWrapResult.E_NOERROR, Center.FGGetNodeList(nodes));
        Assert.Equal(2u, nodes.Size());
        var info = new FGNodeInfo();
        // Index 1 is read before index 0, so GetAt is expected to reach any index directly, in
        // attach order.
        Assert.Equal(enFireWrapResult.E_NOERROR, nodes.GetAt(info, 1));
        Assert.Equal((0xA2u, 0xB2u, (byte)1, (byte)5, (byte)0), (info.Guid.High, info.Guid.Low, info.CardNumber, info.NodeId, info.Busy));
        Assert.Equal(enFireWrapResult.E_NOERROR, nodes.GetAt(info, 0));
        Assert.Equal((0xA1u, 0xB1u, (byte)0, (byte)2, (byte)0), (info.Guid.High, info.Guid.Low, info.CardNumber, info.NodeId, info.Busy));

        // Index 2 equals Size(), so it is out of range. The failed call leaves info as the index 0
        // read filled it.
        Assert.Equal(enFireWrapResult.E_FCE_INPARMS, nodes.GetAt(info, 2));
        Assert.Equal((0xA1u, 0xB1u, (byte)2), (info.Guid.High, info.Guid.Low, info.NodeId));

        StandInBus.DetachNode(0xA1, 0xB1);
        // The same container is filled again from the current bus. The former index 1 node now
        // sits at index 0.
        Assert.Equal(enFireWrapResult.E_NOERROR, Center.FGGetNodeList(nodes));
        Assert.Equal(1u, nodes.Size());
        Assert.Equal(enFireWrapResult.E_NOERROR, nodes.GetAt(info, 0));
        Assert.Equal(0xA2u, info.Guid.High);
    }
}
