// Stand-in for the native capture library's camera object: it connects to a node of the stand-in
// bus by guid, answers the parameter infos that the bus describes and hands on its frames.

public unsafe struct CFGCamera
{
    private UINT32HL m_Guid;

    private bool m_Connected;

    private StandInBus.Node ConnectedNode()
    {
        return m_Connected ? StandInBus.Find(m_Guid.High, m_Guid.Low) : null;
    }

    public uint Connect(UINT32HL* guid)
    {
        if (!Module1.IsOpen)
        {
            return Module1.E_FCE_NOTOPENED;
        }
        StandInBus.Node node = StandInBus.Find(guid->High, guid->Low);
        if (node == null)
        {
            return Module1.E_FCE_NODEADDRESS;
        }
        if (node.Info.Busy != 0)
        {
            return Module1.E_HALER_BUSY;
        }
        node.Info.Busy = 1;
        m_Guid = *guid;
        m_Connected = true;
        return Module1.E_NOERROR;
    }

    public uint Disconnect()
    {
        StandInBus.Node node = ConnectedNode();
        m_Connected = false;
        if (node == null)
        {
            return Module1.E_FCE_NOTCONNECTED;
        }
        node.Info.Busy = 0;
        node.Frames.Clear();
        return Module1.E_NOERROR;
    }

    public uint GetParameterInfo(ushort parameter, FGPINFO* info)
    {
        StandInBus.Node node = ConnectedNode();
        if (node == null)
        {
            return Module1.E_FCE_NOTCONNECTED;
        }
        if (!node.Infos.TryGetValue(parameter, out FGPINFO value))
        {
            return Module1.E_FCE_NOTAVAILABLE;
        }
        *info = value;
        return Module1.E_NOERROR;
    }

    public uint GetFrame(FGFRAME* frame)
    {
        StandInBus.Node node = ConnectedNode();
        if (node == null)
        {
            return Module1.E_FCE_NOTCONNECTED;
        }
        if (!node.Frames.TryDequeue(out FGFRAME value))
        {
            return Module1.E_HALER_NODATA;
        }
        *frame = value;
        return Module1.E_NOERROR;
    }
}
