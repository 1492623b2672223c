/*
 * Wraps a pointer to a native frame record and reads its fields at fixed byte offsets from that
 * pointer. Disposing deletes the record and nulls the pointer, so the accessors must not be used
 * after Dispose.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace DalmeVex.FireWrap
{
	public class FGFrame : IDisposable
	{
		public unsafe FGFRAME* m_Frame;

		private unsafe void DeleteFrame()
		{
			Module1.delete(m_Frame);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsValid()
		{
			// Bit 0 of the status word at offset 4 marks the frame invalid: a status of 5 gives
			// false, a status of 4 gives true.
			return 1 != (*(int*)((byte*)m_Frame + 4) & 1);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsLast()
		{
			// Bits 1 and 2 of the same status word give the last-frame and DMA-halted flags.
			return 2 == (*(int*)((byte*)m_Frame + 4) & 2);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsDMAHalted()
		{
			return 4 == (*(int*)((byte*)m_Frame + 4) & 4);
		}

		public unsafe uint Id
		{
			get
			{
				// Only the 16-bit value at offset 8 is read, so the Id is at most 65535.
				return *(ushort*)((byte*)m_Frame + 8);
			}
		}

		public unsafe uint Length
		{
			get
			{
				return *(uint*)((byte*)m_Frame + 16);
			}
		}

		public unsafe void get_RxTime(ref FGUIntHL rxTime)
		{
			// Builds a new FGUIntHL from the words at offsets 20 and 24 and stores it in the
			// caller's variable.
			rxTime = new FGUIntHL(*(uint*)((byte*)m_Frame + 20), *(uint*)((byte*)m_Frame + 24));
		}

		public unsafe uint BeginCycleTime
		{
			get
			{
				return *(uint*)((byte*)m_Frame + 28);
			}
		}

		public unsafe uint EndCycleTime
		{
			get
			{
				return *(uint*)((byte*)m_Frame + 32);
			}
		}

		/// <summary>
		/// Nothing is freed on the finalizer path; m_Frame is set to null after it is deleted, so a
		/// second Dispose frees nothing.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Module1.delete(m_Frame);
				m_Frame = null;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
