// Runs each job of the library on the stand-in bus (stubs/), which takes the place of the cameras.
using System;
using DalmeVex.FireWrap;

// The tests show that calling FGInitModule again while the module is open answers
// E_FCE_ALREADYOPENED, so the center is shared by everything in this process.
FireWrap_CtrlCenter center = FireWrap_CtrlCenter.GetInstance();
FireWrap_Camera camera = new FireWrap_Camera();
center.OnNodeListChanged += (s, e) => Console.WriteLine("node list changed");
center.OnBusReset += (s, e) => Console.WriteLine("bus reset");
center.OnError += (s, e) => Console.WriteLine("error: snoop " + ((FGErrorEventArgs)e).ErrorFlags.Snoop
    + ", iso rx 1 halted " + ((FGErrorEventArgs)e).ErrorFlags.IsoRx1Halted);
center.OnErrorFollowUp += (s, e) => Console.WriteLine("error follow-up on card " + ((FGErrorFollowUpEventArgs)e).Card);
center.OnFrameReady += (s, e) =>
{
    using FGFrame frame = new FGFrame();
    // Equals(e) is true only for the frame-ready event of this camera's own node, and GetFrame
    // answers E_HALER_NODATA once the queue is empty.
    Console.WriteLine("frame ready for the connected camera: " + camera.Equals(e) + ", take: " + camera.GetFrame(frame));
    Console.WriteLine("  frame " + frame.Id + ", " + frame.Length + " bytes, valid " + frame.IsValid() + ", last " + frame.IsLast()
        + ", cycles " + frame.BeginCycleTime + " to " + frame.EndCycleTime);
};

Console.WriteLine("start module: " + center.FGInitModule());
// Both nodes share the high GUID word and differ only in the low word; the list returns them in
// attach order.
StandInBus.AttachNode(0x00A47001, 0x00001001, 0, 1);
StandInBus.AttachNode(0x00A47001, 0x00001002, 0, 2);

using (FGNodeInfoContainer nodes = new FGNodeInfoContainer())
{
    Console.WriteLine("node list: " + center.FGGetNodeList(nodes) + ", " + nodes.Size() + " nodes");
    FGNodeInfo info = new FGNodeInfo();
    // The loop stops at the first failing GetAt, which leaves info untouched, so info still holds
    // the last listed node (low word 0x00001002) afterwards.
    for (uint i = 0; nodes.GetAt(info, i) == enFireWrapResult.E_NOERROR; i++)
    {
        Console.WriteLine("  guid {0:X8}{1:X8} card {2} node {3} busy {4}", info.Guid.High, info.Guid.Low, info.CardNumber, info.NodeId, info.Busy);
    }
    // Connect marks the node busy, and any further Connect to the same node answers E_HALER_BUSY
    // until this camera is disposed.
    Console.WriteLine("connect: " + camera.Connect(info.Guid) + ", equals its guid: " + camera.Equals(info.Guid.High, info.Guid.Low));
}

// Type 1 makes this a feature description, so only the feature getters apply and the trigger
// getters throw.
StandInBus.DescribeParameter(0x00A47001, 0x00001002, (ushort)enFGParameter.E_SHUTTER,
    new FGPINFO { IsValue = 500, MinValue = 1, MaxValue = 4095, Unit = 10, Type = 1, Flags = 0x1 | 0x8 | 0x10 });
using (FGPInfo shutter = new FGPInfo())
{
    Console.WriteLine("parameter info: " + camera.GetParameterInfo(enFGParameter.E_SHUTTER, shutter));
    Console.WriteLine("  {0} = {1} in [{2}, {3}], unit {4}, {5}, auto {6}", shutter, shutter.IsValue, shutter.MinValue,
        shutter.MaxValue, shutter.Unit, shutter.GetParameterType(), shutter.GetFeat_AutoCap() && shutter.GetFeat_AutoState());
}

// The frame goes to the connected node, so OnFrameReady fires and GetFrame returns it; 640 * 480
// gives a Length of 307200 bytes.
StandInBus.DeliverFrame(0x00A47001, 0x00001002, 0x2, 640 * 480);
// This raises OnError and then OnErrorFollowUp for card 1; bit 31 is Snoop and bit 1 is
// IsoRx1Halted.
StandInBus.ReportError(1, 0x80000002);
// MapFlags names only a single set bit, so 0x80000002 gives E_UNKNOWN while 0x2 maps to itself;
// 1021 lies in 1001–1022 and maps to itself.
Console.WriteLine("flag 0x80000002 alone: " + ResultMapper.MapFlags(0x80000002) + ", 0x2: " + ResultMapper.MapFlags(0x2)
    + "; code 1021: " + ResultMapper.Map(1021));
StandInBus.ResetBus();

// The short form prints "F0M5 E_FRAMERATE_15", and the long form prints "Format0Mode5
// E_FRAMERATE_15".
FGDCAMFixedFormat format = new FGDCAMFixedFormat { Format = 0, Mode = 5, FrameRate = enFrameRate.E_FRAMERATE_15 };
Console.Write("format: " + format);
format.PrintShortForm = false;
Console.WriteLine(" / " + format + ", parameter name: " + FGParameterMapper.ToString(enFGParameter.E_WHITEBALCB));

// Disposing the camera frees the node before the module is closed; after FGExitModule no more
// events are raised.
camera.Dispose();
center.FGExitModule();
Console.WriteLine("module stopped");
