/*
 * Converts raw numeric codes from the native module into the wrapper's enums through two static,
 * stateless lookups. Map turns a status code into enFireWrapResult: 0 is success, 1 to 29 become
 * the HALER values, 1001 to 1022 become the FCE values, and anything else becomes E_UNKNOWN.
 * MapFlags turns one flag value into enFireWrapFlags by exact match, so it is meant for a single
 * isolated bit, not for a whole flag word. Neither method throws, because every input reaches a
 * return.
 */
namespace DalmeVex.FireWrap
{
    public class ResultMapper
    {
        /// <summary>
        /// The two code ranges are not contiguous. For example, 30, 1000 and 1023 all fall through
        /// to E_UNKNOWN, while 1006 becomes E_FCE_INPARMS.
        /// </summary>
        public static enFireWrapResult Map(uint Value)
        {
            switch (Value)
            {
                // Zero is the only success code. FGGetNodeList compares the raw value with 0 to
                // decide whether to keep the new node array, and only then passes it here.
                case 0: return enFireWrapResult.E_NOERROR;
                case 1: return enFireWrapResult.E_HALER_NOCARD;
                case 2: return enFireWrapResult.E_HALER_NONTDEVICE;
                case 3: return enFireWrapResult.E_HALER_NOMEN;
                case 4: return enFireWrapResult.E_HALER_MODE;
                case 5: return enFireWrapResult.E_HALER_TIMEOUT;
                case 6: return enFireWrapResult.E_HALER_ALREADYSTARTED;
                case 7: return enFireWrapResult.E_HALER_NOTSTARTED;
                case 8: return enFireWrapResult.E_HALER_BUSY;
                case 9: return enFireWrapResult.E_HALER_NORESOURCES;
                case 10: return enFireWrapResult.E_HALER_NODATA;
                case 11: return enFireWrapResult.E_HALER_NOACK;
                case 12: return enFireWrapResult.E_HALER_NOIRQ;
                case 13: return enFireWrapResult.E_HALER_NOBUSRESET;
                case 14: return enFireWrapResult.E_HALER_NOLICENSE;
                case 15: return enFireWrapResult.E_HALER_RCODEOTHER;
                case 16: return enFireWrapResult.E_HALER_PENDING;
                case 17: return enFireWrapResult.E_HALER_INPARMS;
                case 18: return enFireWrapResult.E_HALER_CHIPVERSION;
                case 19: return enFireWrapResult.E_HALER_HARDWARE;
                case 20: return enFireWrapResult.E_HALER_NOTIMPLEMENTED;
                case 21: return enFireWrapResult.E_HALER_CANCELLED;
                case 22: return enFireWrapResult.E_HALER_NOTLOCKED;
                case 23: return enFireWrapResult.E_HALER_GENERATIONCNT;
                case 24: return enFireWrapResult.E_HALER_NOISOMANAGER;
                case 25: return enFireWrapResult.E_HALER_NOBUSMANAGER;
                case 26: return enFireWrapResult.E_HALER_UNEXPECTED;
                case 27: return enFireWrapResult.E_HALER_REMOVED;
                case 28: return enFireWrapResult.E_HALER_NOBUSRESOURCES;
                case 29: return enFireWrapResult.E_HALER_DMAHALTED;
                // The second range starts at 1001. There is no case for 1000, so it maps to
                // E_UNKNOWN.
                case 1001: return enFireWrapResult.E_FCE_ALREADYOPENED; 
                case 1002: return enFireWrapResult.E_FCE_NOTOPENED;
                case 1003: return enFireWrapResult.E_FCE_NODETAILS;
                case 1004: return enFireWrapResult.E_FCE_DRVNOTINSTALLED;
                case 1005: return enFireWrapResult.E_FCE_MISSINGBUFFERS;
                case 1006: return enFireWrapResult.E_FCE_INPARMS;
                case 1007: return enFireWrapResult.E_FCE_CREATEDEVICE;
                case 1008: return enFireWrapResult.E_FCE_WINERROR;
                case 1009: return enFireWrapResult.E_FCE_IOCTL;
                case 1010: return enFireWrapResult.E_FCE_DRVRETURNLENGTH;
                case 1011: return enFireWrapResult.E_FCE_INVALIDHANDLE;
                case 1012: return enFireWrapResult.E_FCE_NOTIMPLEMENTED;
                case 1013: return enFireWrapResult.E_FCE_DRVRUNNING;
                case 1014: return enFireWrapResult.E_FCE_STARTERROR;
                case 1015: return enFireWrapResult.E_FCE_INSTALLERROR;
                case 1016: return enFireWrapResult.E_FCE_DRVVERSION;
                case 1017: return enFireWrapResult.E_FCE_NODEADDRESS;
                case 1018: return enFireWrapResult.E_FCE_PARTIAL;
                case 1019: return enFireWrapResult.E_FCE_NOMEM;
                case 1020: return enFireWrapResult.E_FCE_NOTAVAILABLE;
                case 1021: return enFireWrapResult.E_FCE_NOTCONNECTED;
                case 1022: return enFireWrapResult.E_FCE_ADJUSTED;
                               
            }
            // Fallback for every code without a case, including codes in the gap between the two
            // ranges.
            return enFireWrapResult.E_UNKNOWN;
        }


        /// <summary>
        /// Matches the whole value, not individual bits. For example, 0x00000003 (receivers 0 and 1
        /// halted together) matches no case and returns E_UNKNOWN rather than either flag. To read
        /// a combined word, test each bit with a mask, as FGErrorFlags does, or pass single bits
        /// here one at a time.
        /// </summary>
        public static enFireWrapFlags MapFlags(uint Value)
        {
            switch (Value)
            {
                case (0x00000001): return enFireWrapFlags.E_HALERF_RXHLTISO0;
                case (0x00000002): return enFireWrapFlags.E_HALERF_RXHLTISO1;
                case (0x00000004): return enFireWrapFlags.E_HALERF_RXHLTISO2;
                case (0x00000008): return enFireWrapFlags.E_HALERF_RXHLTISO3;
                case (0x00000010): return enFireWrapFlags.E_HALERF_RXHLTISO4;
                case (0x00000020): return enFireWrapFlags.E_HALERF_RXHLTISO5;
                case (0x00000040): return enFireWrapFlags.E_HALERF_RXHLTISO6;
                case (0x00000080): return enFireWrapFlags.E_HALERF_RXHLTISO7;
                // Bits 0x00000200 through 0x00002000 have no case here, so passing any of them
                // returns E_UNKNOWN.
                case (0x00000100): return enFireWrapFlags.E_HALERF_ISORXACK;
                case (0x00004000): return enFireWrapFlags.E_HALERF_ISORX;
                case (0x00008000): return enFireWrapFlags.E_HALERF_TXRESPONSE;
                case (0x00010000): return enFireWrapFlags.E_HALERF_ASYRX;
                case (0x00020000): return enFireWrapFlags.E_HALERF_ASYTX;
                case (0x00040000): return enFireWrapFlags.E_HALERF_PHYTIMEOUT;
                case (0x00080000): return enFireWrapFlags.E_HALERF_HDRERROR;
                case (0x00100000): return enFireWrapFlags.E_HALERF_TCERROR;
                case (0x00200000): return enFireWrapFlags.E_HALERF_ATSTUCK;
                case (0x00400000): return enFireWrapFlags.E_HALERF_GRFOVERFLOW;
                case (0x00800000): return enFireWrapFlags.E_HALERF_ITFUNDERFLOW;
                case (0x01000000): return enFireWrapFlags.E_HALERF_ATFUNDERFLOW;
                case (0x02000000): return enFireWrapFlags.E_HALERF_PCIERROR;
                case (0x04000000): return enFireWrapFlags.E_HALERF_ASYRXRESTART;
                case (0x08000000): return enFireWrapFlags.E_HALERF_NOACCESSINFO;
                case (0x10000000): return enFireWrapFlags.E_HALERF_SELFID;
                case (0x20000000): return enFireWrapFlags.E_HALERF_DMPORT;
                // Bit 30 sits between the DMPORT and SNOOP cases. Together the cases cover 27
                // distinct single-bit values.
                case (0x40000000): return enFireWrapFlags.E_HALERF_ISOTX;
                case (0x80000000): return enFireWrapFlags.E_HALERF_SNOOP;

            }
            // Also returned for 0 and for any value with more than one bit set.
            return enFireWrapFlags.E_UNKNOWN;
        }

    }
}
