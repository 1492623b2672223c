using System;

namespace DalmeVex.FireWrap
{
    /// <summary>
    /// Hlper class to convert to string
    /// </summary>
    public class FGParameterMapper
    {
        /// <summary>
        /// Gives a display name for a parameter. Any value not listed returns "non", so an empty or
        /// unknown selection still yields text instead of null.
        /// </summary>
        public static String ToString(enFGParameter p)
        {

            switch (p)
            {
                    
                case enFGParameter.E_IMAGEFORMAT: return "ImageFormat"; 
                case enFGParameter.E_BRIGHTNESS : return "Brightness";
                case enFGParameter.E_AUTOEXPOSURE : return "Autoexposure";
                case enFGParameter.E_SHARPNESS : return "Sharpness"; 
                case enFGParameter.E_WHITEBALCB : return "Whitebalance CB"; 
                case enFGParameter.E_WHITEBALCR : return "Whitebalance CR"; 
                case enFGParameter.E_HUE : return "Hue"; 
                case enFGParameter.E_SATURATION : return "Saturation"; 
                case enFGParameter.E_GAMMA : return "Gamma"; 
                case enFGParameter.E_SHUTTER : return "Shutter"; 
                case enFGParameter.E_GAIN : return "Gain"; 
                case enFGParameter.E_IRIS : return "Iris"; 
                case enFGParameter.E_FOCUS : return "Focus"; 
                case enFGParameter.E_TEMPERATURE : return "Temperature"; 
                case enFGParameter.E_TRIGGER : return "Trigger"; 
                case enFGParameter.E_TRIGGERDLY : return "TriggerDelay"; 
                case enFGParameter.E_WHITESHD : return "WhiteShading"; 
                case enFGParameter.E_FRAMERATE : return "FrameRate"; 
                case enFGParameter.E_ZOOM : return "Zoom"; 
                case enFGParameter.E_PAN : return "Pan"; 
                case enFGParameter.E_TILT : return "Tilt"; 
                case enFGParameter.E_OPTICALFILTER : return "OpticalFilter"; 
                case enFGParameter.E_CAPTURESIZE : return "CaptureSize"; 
                case enFGParameter.E_CAPTUREQUALITY : return "CaptureQuality"; 
                case enFGParameter.E_PHYSPEED : return "PhySpeed"; 
                case enFGParameter.E_XSIZE : return "XSize"; 
                case enFGParameter.E_YSIZE : return "YSize"; 
                case enFGParameter.E_XPOSITION : return "XPosition"; 
                case enFGParameter.E_YPOSITION : return "YPosition"; 
                case enFGParameter.E_PACKETSIZE : return "PacketSize"; 
                case enFGParameter.E_DMAMODE : return "DMAMode"; 
                case enFGParameter.E_BURSTCOUNT : return "BurstCount"; 
                case enFGParameter.E_FRAMEBUFFERCOUNT : return "FrameBufferCount"; 
                case enFGParameter.E_USEIRMFORBW : return "UseIRMForBandwidth"; 
                case enFGParameter.E_ADJUSTPARAMETERS : return "AdjustParameters"; 
                case enFGParameter.E_STARTIMMEDIATELY : return "StartImmediately"; 
                case enFGParameter.E_FRAMEMEMORYSIZE : return "FrameMemorySize"; 
                case enFGParameter.E_COLORFORMAT : return "ColorFormat"; 
                // The label text is shown to users exactly as written here. Changing it may affect
                // saved or compared display strings.
                case enFGParameter.E_IRMFREEBW : return "IRMFreeBrandwidth"; 
                case enFGParameter.E_DO_FASTTRIGGER : return "FastTrigger"; 
                case enFGParameter.E_DO_BUSTRIGGER : return "BusTrigger"; 
                case enFGParameter.E_RESIZE : return "Resize"; 
                // Display text is returned verbatim.
                case enFGParameter.E_USEIRMFORCHN : return "UseIRMForIsoChannel"; 
                case enFGParameter.E_CAMACCEPTDELAY : return "CameraAcceptDelay"; 
                case enFGParameter.E_ISOCHANNEL : return "IsoChannel"; 
                case enFGParameter.E_CYCLETIME : return "CycleTime"; 
                case enFGParameter.E_DORESET : return "DoReset"; 
                case enFGParameter.E_DMAFLAGS : return "DMAFlags"; 
                // The label "ROC" is spelled with the letter O, while the enum member uses a zero.
                case enFGParameter.E_R0C : return "ROC"; 
                case enFGParameter.E_BUSADDRESS : return "BusAddress"; 
                case enFGParameter.E_CMDTIMEOUT : return "CommandTimeout";
                case enFGParameter.E_CARD : return "Cardnumber";
                case enFGParameter.E_LICENSEINFO : return "Licenseinfo";
                case enFGParameter.E_PACKETCOUNT: return "PacketCount";
            }
            // Default label for parameters that have no case above.
            return "non";
        }
    }
    /// <summary>
    /// Simple class to accuuire a 64-bit unsigned integer value
    /// </summary>
    public class FGUIntHL
    {
        /// <summary>
        /// Creates a new instance of the FGUIntHL class, with the value of the specified class.
        /// </summary>
        /// <param name="o">The initial value of the class to copy.</param>
        public FGUIntHL(FGUIntHL o)
        {
            m_Low = o.m_Low;
            m_High = o.m_High;
        }

        /// <summary>
        /// Creates a new instance of the FGUIntHL class.
        /// </summary>
        /// <param name="low">lower 32-bit part</param>
        /// <param name="high">higher 32-bit part</param>
        public FGUIntHL(uint low, uint high)
        {
            m_Low = low;
            m_High = high;
        }
        /// <summary>
        /// Creates a new instance of the FGUIntHL class with both parts equal 0.
        /// </summary>
        public FGUIntHL()
        {
        }
        private uint m_Low;
        /// <summary>
        /// Gets or sets the lower 32 bit of the 64 bit value
        /// </summary>
        public uint Low { get { return m_Low; } set { m_Low = value; } }
        private uint m_High;
        /// <summary>
        /// Gets or sets the higher 32 bit of the 64 bit value
        /// </summary>
        public uint High { get { return m_High; } set { m_High = value; } }
    }
    /// <summary>
    /// Accuires information about FireGrab nodes.
    /// </summary>
    public class FGNodeInfo
    {
        /// <summary>
        /// Creates a new instance of the FGNodeInfo class, with the value of the specified class.
        /// </summary>
        /// <param name="o">The initial value of the class to copy.</param>
        public FGNodeInfo(FGNodeInfo o)
        {
            CardNumber = o.CardNumber;
            NodeId = o.NodeId;
            Busy = o.Busy;
            Guid = new FGUIntHL(o.Guid);
        }


        /// <summary>
        /// Creates a new instance of the FGNodeInfo class.
        /// </summary>
        public FGNodeInfo() 
        { 
            // The GUID is created here so that GetAt can write into Guid.High and Guid.Low without
            // a null check.
            Guid = new FGUIntHL();
        }

        /// <summary>
        /// Gets or sets the GUID
        /// </summary>
        public FGUIntHL Guid;
        /// <summary>
        /// Gets or sets the CardNumber
        /// </summary>
        public Byte CardNumber;
        /// <summary>
        /// Gets or sets the NodeId
        /// </summary>
        public Byte NodeId;
        /// <summary>
        /// Gets or sets the Busy Flag, true if the node is busy.
        /// </summary>
        public Byte Busy;
    }
    /// <summary>
    /// This class accquires information of the Flags (E_FGError) of a FireGrab error.
    /// </summary>
    public class FGErrorFlags
    {
         /// <summary>
        /// Is set ot create a new intance of the FGErrorFlags class.
        /// </summary>
        /// <param name="f">Value of flags to initialize this class.</param>
        public FGErrorFlags(uint f)
        {
            m_Flags = f;
        }
        /// <summary>
        /// Bits 9 to 13 have no property and are never reported.
        /// </summary>
        private uint m_Flags;
        /// <summary>
        /// true if the HLTISO0 flag is set.
        /// </summary>
        public Boolean IsoRx0Halted { get { return (m_Flags & 0x00000001) != 0; } }
        /// <summary>
        /// true if the HLTISO1 flag is set.
        /// </summary>
        public Boolean IsoRx1Halted { get { return (m_Flags & 0x00000002) != 0; } }
        /// <summary>
        /// true if the HLTISO2 flag is set.
        /// </summary>
        public Boolean IsoRx2Halted { get { return (m_Flags & 0x00000004) != 0; } }
        /// <summary>
        /// true if the HLTISO3 flag is set.
        /// </summary>
        public Boolean IsoRx3Halted { get { return (m_Flags & 0x00000008) != 0; } }
        /// <summary>
        /// true if the HLTISO4 flag is set.
        /// </summary>
        public Boolean IsoRx4Halted { get { return (m_Flags & 0x00000010) != 0; } }
        /// <summary>
        /// true if the HLTISO5 flag is set.
        /// </summary>
        public Boolean IsoRx5Halted { get { return (m_Flags & 0x00000020) != 0; } }
        /// <summary>
        /// true if the HLTISO6 flag is set.
        /// </summary>
        public Boolean IsoRx6Halted { get { return (m_Flags & 0x00000040) != 0; } }
        /// <summary>
        /// true if the HLTISO7 flag is set.
        /// </summary>
        public Boolean IsoRx7Halted { get { return (m_Flags & 0x00000080) != 0; } }
        /// <summary>
        /// true if the ISODMAPACKACK flag is set.
        /// </summary>
        public Boolean IsoDMAPackAck { get { return (m_Flags & 0x00000100) != 0; } }
        /// <summary>
        /// true if the ISORX flag is set.
        /// </summary>
        public Boolean IsoReceive { get { return (m_Flags & 0x00004000) != 0; } }
        /// <summary>
        /// true if the ISOTX flag is set.
        /// </summary>
        public Boolean IsoTx { get { return (m_Flags & 0x40000000) != 0; } }
        /// <summary>
        /// true if the TXRESPONSE flag is set.
        /// </summary>
        public Boolean TxResponse { get { return (m_Flags & 0x00008000) != 0; } }
        /// <summary>
        /// true if the ASYRX flag is set.
        /// </summary>
        public Boolean AsyncRx { get { return (m_Flags & 0x00010000) != 0; } }
        /// <summary>
        /// true if the ASYTX flag is set.
        /// </summary>
        public Boolean AsyncTx { get { return (m_Flags & 0x00020000) != 0; } }
        /// <summary>
        /// true if the PhyTimeout flag is set.
        /// </summary>
        public Boolean PhyTimeout { get { return (m_Flags & 0x00040000) != 0; } }
        /// <summary>
        /// true if the HDRERROR flag is set.
        /// </summary>
        public Boolean HeaderUnknown { get { return (m_Flags & 0x00080000) != 0; } }
         /// <summary>
        /// true if the TCERROR flag is set.
        /// </summary>
        public Boolean TCodeUnknown { get { return (m_Flags & 0x00100000) != 0; } }
         /// <summary>
        /// true if the ATSTUCK flag is set.
        /// </summary>
        public Boolean AsyncFiFoStuck { get { return (m_Flags & 0x00200000) != 0; } }
        /// <summary>
        /// true if the GRFOVERFLOW flag is set.
        /// </summary>
        public Boolean GenFiFoOverflow { get { return (m_Flags & 0x00400000) != 0; } }
        /// <summary>
        /// true if the ITFUNDERFLOW flag is set.
        /// </summary>
        public Boolean IsoTxFiFoUnderflow { get { return (m_Flags & 0x00800000) != 0; } }
        /// <summary>
        /// true if the ATFUNDERFLOW flag is set.
        /// </summary>
        public Boolean AsyTxFiFoUnderflow { get { return (m_Flags & 0x01000000) != 0; } }
        /// <summary>
        /// true if the PCIERROR flag is set.
        /// </summary>
        public Boolean PCIAccess { get { return (m_Flags & 0x02000000) != 0; } }
        /// <summary>
        /// true if the ASYRXRESTART flag is set.
        /// </summary>
        public Boolean AsyTxRestart { get { return (m_Flags & 0x04000000) != 0; } }
        /// <summary>
        /// true if the NOACCESSINFO flag is set.
        /// </summary>
        public Boolean NoAccessInfo { get { return (m_Flags & 0x08000000) != 0; } }
        /// <summary>
        /// true if the SELFID flag is set.
        /// </summary>
        public Boolean SelfId { get { return (m_Flags & 0x10000000) != 0; } }
        /// <summary>
        /// true if the DMPORT flag is set.
        /// </summary>
        public Boolean DataMovePort { get { return (m_Flags & 0x20000000) != 0; } }
        /// <summary>
        /// true if the SNOOP flag is set.
        /// </summary>
        public Boolean Snoop { get { return (m_Flags & 0x80000000) != 0; } }
        
    }

   
}
