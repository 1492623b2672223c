// Stand-in for the native capture library's module: native heap records, start and stop, the
// node list and the notification callback. It runs on the stand-in bus (StandInBus), not on hardware.
using System.Runtime.InteropServices;

/// <summary>What a notification tells the callback that FGInitModule registered.</summary>
public enum FGNotification : uint
{
    NodeListChanged,
    /// <summary>p1 holds the error flags, p2 the card.</summary>
    Error,
    /// <summary>p1 holds the error flags, p2 the card.</summary>
    ErrorFollowUp,
    /// <summary>p1 holds the guid's high half, p2 its low half.</summary>
    FrameReady,
    BusReset
}

public static unsafe class Module1
{
    public delegate void FGNotify(FGNotification what, uint p1, uint p2);

    // Result codes, valued as the library's enFireWrapResult names them.
    public const uint E_NOERROR = 0;
    public const uint E_HALER_BUSY = 8;
    public const uint E_HALER_NODATA = 10;
    public const uint E_FCE_ALREADYOPENED = 1001;
    public const uint E_FCE_NOTOPENED = 1002;
    public const uint E_FCE_NODEADDRESS = 1017;
    public const uint E_FCE_NOTAVAILABLE = 1020;
    public const uint E_FCE_NOTCONNECTED = 1021;

    private static FGNotify m_Notify;

    private static bool m_Open;

    internal static bool IsOpen { get { return m_Open; } }

    /// <summary>Allocates count zeroed records on the native heap; delete frees them.</summary>
    public static T* @new<T>(int count = 1) where T : unmanaged
    {
        T* p = (T*)Marshal.AllocHGlobal(sizeof(T) * count);
        new System.Span<T>(p, count).Clear();
        return p;
    }

    /// <summary>Frees what @new or FGGetNodeList allocated; null is ignored.</summary>
    public static void delete(void* p)
    {
        Marshal.FreeHGlobal((System.IntPtr)p);
    }

    public static uint FGInitModule(FGNotify notify)
    {
        if (m_Open)
        {
            return E_FCE_ALREADYOPENED;
        }
        m_Open = true;
        m_Notify = notify;
        return E_NOERROR;
    }

    public static void FGExitModule()
    {
        m_Open = false;
        m_Notify = null;
    }

    /// <summary>Copies the bus's nodes into a new native array that the caller frees with delete.</summary>
    public static uint FGGetNodeList(out FGNODEINFO* nodes, out uint count)
    {
        nodes = null;
        count = 0;
        if (!m_Open)
        {
            return E_FCE_NOTOPENED;
        }
        count = (uint)StandInBus.Nodes.Count;
        nodes = @new<FGNODEINFO>(StandInBus.Nodes.Count);
        for (int i = 0; i < StandInBus.Nodes.Count; i++)
        {
            nodes[i] = StandInBus.Nodes[i].Info;
        }
        return E_NOERROR;
    }

    internal static void Notify(FGNotification what, uint p1, uint p2)
    {
        FGNotify notify = m_Notify;
        if (notify != null)
        {
            notify(what, p1, p2);
        }
    }
}
