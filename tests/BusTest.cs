using System;
using System.Collections.Generic;
using DalmeVex.FireWrap;
using Xunit;

/// <summary>
/// Starts the module for a test and, at its end, stops it and takes its nodes off the stand-in bus,
/// which is process-wide: every such test class is in the one collection "bus".
/// </summary>
public abstract class BusTest : IDisposable
{
    protected readonly FireWrap_CtrlCenter Center = FireWrap_CtrlCenter.GetInstance();

    private readonly List<FGUIntHL> m_Attached = new List<FGUIntHL>();

    protected BusTest()
    {
        Assert.Equal(enFireWrapResult.E_NOERROR, Center.FGInitModule());
    }

    protected FGUIntHL Attach(uint high, uint low, byte card, byte nodeId)
    {
        StandInBus.AttachNode(high, low, card, nodeId);
        m_Attached.Add(new FGUIntHL(low, high));
        return m_Attached[m_Attached.Count - 1];
    }

    protected FGNodeInfo ListedNode(FGUIntHL guid)
    {
        using var nodes = new FGNodeInfoContainer();
        Assert.Equal(enFireWrapResult.E_NOERROR, Center.FGGetNodeList(nodes));
        for (uint i = 0; i < nodes.Size(); i++)
        {
            var info = new FGNodeInfo();
            nodes.GetAt(info, i);
            if (info.Guid.High == guid.High && info.Guid.Low == guid.Low)
            {
                return info;
            }
        }
        return null;
    }

    public void Dispose()
    {
        Center.FGExitModule();
        m_Attached.ForEach(g => StandInBus.DetachNode(g.High, g.Low));
    }
}
