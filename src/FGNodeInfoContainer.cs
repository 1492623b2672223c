using System;
using System.Runtime.InteropServices;
namespace DalmeVex.FireWrap
{
    /// <summary>
    /// Owns a native array of node records. Dispose must run for the array to be freed, and after
    /// that Size and GetAt must not be relied on.
    /// </summary>
    unsafe public class FGNodeInfoContainer : DisposableHelper, IDisposable 
    {
        ~FGNodeInfoContainer()
        {
            Dispose(false);
        }

        /// <summary>
        /// Frees the native array at most once. The flag is set even when the array was already
        /// released, so later calls do nothing.
        /// </summary>
        private void ReleaseNodes()
        {
            if (!m_IsDisposed)
            {
                Module1.delete(m_Nodes);
                m_Nodes = null;
            }
            m_IsDisposed = true;
        }

        private void DisposeFromFinalizer()
        {
            Dispose();
        }

        /// <summary>
        /// When dispose is true the native array is freed once and the object is marked disposed.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]Boolean dispose)
        {
            if (dispose)
            {
                if (!m_IsDisposed)
                {
                    Module1.delete(m_Nodes);
                    m_Nodes = null;
                }
                m_IsDisposed = true;
            }
            else
                DisposeFromFinalizer();
        }
        /// <summary>
        /// Releases the native memory now and stops the finalizer from running a second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Native array with one 12-byte record per node. It becomes null after disposal.
        /// </summary>
        private FGNODEINFO* m_Nodes;
        /// <summary>
        /// Number of records in the array. GetAt rejects any position from this value upward.
        /// </summary>
        private uint m_Size;

        /// <summary>
        /// Accquires the number of found FireGrap compatible FireWire devices.
        /// </summary>
        /// <returns>number of found FireGrap compatible FireWire devices</returns>
        public uint Size()
        {
            return m_Size;
        }
        /// <summary>
        /// Accquires information about the found FireGrap compatible FireWire device as a FGNodeInfo instance.
        /// </summary>
        /// <param name="Info">The required information</param>
        /// <param name="Pos">The position of the required FireGrap device witch infomation is required.</param>
        /// <returns>E_NOERROR if success</returns>
        public enFireWrapResult GetAt(FGNodeInfo Info,uint Pos)
        {
            // The pointer is read from the field before the bounds test. A null array or an
            // out-of-range position returns E_FCE_INPARMS and leaves Info unchanged.
            FGNODEINFO* n = m_Nodes;
            if ((n != null) && (Pos < m_Size))
            {
                // Each record is 12 bytes: the GUID low half at offset 0, the high half at 4, then
                // card number, node id and busy flag at 8, 9 and 10. For example, position 2
                // starts at byte 24, so its card number is at byte 32.
                int offset = (int)Pos * 12;
                // Reads are unaligned-safe through Marshal and reinterpret the signed 32-bit value
                // as unsigned, so no bits are lost.
                Info.Guid.High = (uint)Marshal.ReadInt32(((IntPtr)n), offset + 4);
                Info.Guid.Low = (uint)Marshal.ReadInt32(((IntPtr)m_Nodes), offset);
                Info.CardNumber = Marshal.ReadByte(((IntPtr)m_Nodes), offset + 8);
                Info.NodeId = Marshal.ReadByte(((IntPtr)m_Nodes), offset + 9);
                Info.Busy = Marshal.ReadByte(((IntPtr)m_Nodes), offset + 10);
                return enFireWrapResult.E_NOERROR;
            }
            return enFireWrapResult.E_FCE_INPARMS;
        }

        /// <summary>
        /// Fills the container with the module's node list, freeing an earlier array.
        /// </summary>
        /// <returns>E_NOERROR if success</returns>
        public enFireWrapResult FGGetNodeList()
        {
            FGNODEINFO* nodes;
            uint size;
            uint result = Module1.FGGetNodeList(out nodes, out size);
            if (result == 0)
            {
                Module1.delete(m_Nodes);
                m_Nodes = nodes;
                m_Size = size;
            }
            return ResultMapper.Map(result);
        }
    }
}
