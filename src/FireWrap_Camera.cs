/*
 * Partial camera wrapper holding native pointers to the camera, a context, user buffers and the
 * camera GUID. Equality is decided by the two 32-bit GUID words, and disposing releases the
 * camera.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace DalmeVex.FireWrap
{
	public partial class FireWrap_Camera : DisposableHelper, IDisposable
	{
		private unsafe CFGCamera* m_Camera;

		private unsafe void* m_Context;

		private unsafe byte** m_UserBuffer;

		private uint m_BufferCnt;

		private unsafe UINT32HL* m_Guid;

		private void DisposeSelf()
		{
			Dispose();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Equals([MarshalAs(UnmanagedType.U4)] uint high, [MarshalAs(UnmanagedType.U4)] uint low)
		{
			UINT32HL* ptr = m_Guid;
			if (null == ptr)
			{
				return false;
			}
			// The GUID stores the low word at offset 0 and the high word at offset 4, and a null
			// GUID never matches.
			return *(uint*)((byte*)ptr + 4) == high && *(uint*)ptr == low;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Equals(object other)
		{
			if (null != other && null != m_Guid)
			{
				if (object.ReferenceEquals(GetType(), other.GetType()))
				{
					UINT32HL* ptr = (other as FireWrap_Camera).m_Guid;
					if (null == ptr)
					{
						return false;
					}
					return *(int*)((byte*)m_Guid + 4) == *(int*)((byte*)ptr + 4) && *(int*)m_Guid == *(int*)ptr;
				}
				// Lets FGEventArgs, such as those raised for FrameReady, be compared with a camera
				// by GUID. The exact-type checks mean that subclasses of either type do not match.
				if (object.ReferenceEquals(other.GetType(), typeof(FGEventArgs)))
				{
					FGEventArgs args = other as FGEventArgs;
					return *(uint*)((byte*)m_Guid + 4) == args.High && *(uint*)m_Guid == args.Low;
				}
				return false;
			}
			return false;
		}

		public unsafe void* getVoid()
		{
			// Hands out the native camera pointer as an untyped pointer.
			return m_Camera;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseCamera();
			}
			else
			{
				// DisposeSelf calls Dispose(), so the finalizer path also ends in ReleaseCamera.
				DisposeSelf();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
