// Stand-in for the FireWire bus and its camera nodes: the control side that tests and the example
// use in the place of hardware. Every change goes out through the module's notification callback.
using System.Collections.Generic;

public static class StandInBus
{
    internal class Node
    {
        public FGNODEINFO Info;
        public Dictionary<ushort, FGPINFO> Infos = new Dictionary<ushort, FGPINFO>();
        public Queue<FGFRAME> Frames = new Queue<FGFRAME>();
        public ushort NextId;
    }

    internal static readonly List<Node> Nodes = new List<Node>();

    private static ulong m_Clock;

    internal static Node Find(uint high, uint low)
    {
        return Nodes.Find(n => n.Info.Guid.High == high && n.Info.Guid.Low == low);
    }

    public static void AttachNode(uint high, uint low, byte card, byte nodeId)
    {
        Node node = new Node();
        node.Info.Guid.High = high;
        node.Info.Guid.Low = low;
        node.Info.CardNumber = card;
        node.Info.NodeId = nodeId;
        Nodes.Add(node);
        Module1.Notify(FGNotification.NodeListChanged, 0, 0);
    }

    public static void DetachNode(uint high, uint low)
    {
        if (Nodes.Remove(Find(high, low)))
        {
            Module1.Notify(FGNotification.NodeListChanged, 0, 0);
        }
    }

    /// <summary>Sets what the node's camera answers for a parameter (an enFGParameter value).</summary>
    public static void DescribeParameter(uint high, uint low, ushort parameter, FGPINFO info)
    {
        Find(high, low).Infos[parameter] = info;
    }

    /// <summary>
    /// Queues a frame for the node's connected camera, stamped from the running clock, and
    /// announces it; false when no camera is connected to that node.
    /// </summary>
    public static bool DeliverFrame(uint high, uint low, uint flags, uint length)
    {
        Node node = Find(high, low);
        if (node == null || node.Info.Busy == 0)
        {
            return false;
        }
        ulong begin = ++m_Clock;
        ulong end = ++m_Clock;
        node.Frames.Enqueue(new FGFRAME
        {
            Flags = flags,
            Id = node.NextId++,
            Length = length,
            RxTimeLow = (uint)end,
            RxTimeHigh = (uint)(end >> 32),
            BeginCycleTime = (uint)begin,
            EndCycleTime = (uint)end
        });
        Module1.Notify(FGNotification.FrameReady, high, low);
        return true;
    }

    public static void ReportError(uint card, uint flags)
    {
        Module1.Notify(FGNotification.Error, flags, card);
        Module1.Notify(FGNotification.ErrorFollowUp, flags, card);
    }

    public static void ResetBus()
    {
        Module1.Notify(FGNotification.BusReset, 0, 0);
    }
}
