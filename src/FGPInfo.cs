/*
 * Wraps a pointer to a native parameter-info record and exposes its value, range and unit words at
 * offsets 0 to 12. A type byte at offset 16 and flag words at offsets 20 and 24 are decoded by the
 * getters. The type byte gates each getter: feature getters need type 1 and trigger getters need
 * type 2, and any other type throws InvalidOperationException. Each state getter also throws
 * unless its matching capability bit is set, so callers should check the corresponding Cap method
 * first. Name and Parameter are plain managed properties that the caller assigns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace DalmeVex.FireWrap
{
	public class FGPInfo : DisposableHelper, IDisposable
	{
		/// <summary>
		/// Mirrors the type byte: 1, 2 and 3 map to the members in order, and any other byte maps
		/// to E_INFO_INVALID.
		/// </summary>
		public enum enInfoType
		{
			E_INFO_INVALID,
			E_INFO_FEATURE,
			E_INFO_TRIGGER,
			E_INFO_COLORFORMAT
		}

		public unsafe FGPINFO* m_Info;

		private string m_Name;

		private enFGParameter m_Parameter;

		private unsafe void DeleteInfo()
		{
			if (!m_IsDisposed)
			{
				Module1.delete(m_Info);
				m_Info = null;
			}
		}

		private void DisposeSelf()
		{
			Dispose();
		}

		public enFGParameter Parameter
		{
			get
			{
				return m_Parameter;
			}
			set
			{
				m_Parameter = value;
			}
		}

		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}

		/// <summary>
		/// Returns Name, which is null until it has been set.
		/// </summary>
		public override string ToString()
		{
			return m_Name;
		}

		/// <summary>
		/// The word is read as unsigned, so a stored -1 reads back as 4294967295.
		/// </summary>
		public unsafe uint IsValue
		{
			get
			{
				return *(uint*)m_Info;
			}
		}

		public unsafe uint MinValue
		{
			get
			{
				return *(uint*)((byte*)m_Info + 4);
			}
		}

		public unsafe uint MaxValue
		{
			get
			{
				return *(uint*)((byte*)m_Info + 8);
			}
		}

		public unsafe uint Unit
		{
			get
			{
				return *(uint*)((byte*)m_Info + 12);
			}
		}

		public unsafe enInfoType GetParameterType()
		{
			switch (*((byte*)m_Info + 16))
			{
			case 1:
				return enInfoType.E_INFO_FEATURE;
			case 2:
				return enInfoType.E_INFO_TRIGGER;
			case 3:
				return enInfoType.E_INFO_COLORFORMAT;
			default:
				return enInfoType.E_INFO_INVALID;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetFeat_ReadOutCap()
		{
			FGPINFO* ptr = m_Info;
			// Feature flags are one byte at offset 20: bit 0 is read-out, bits 1 and 2 are on-off
			// capability and state, bits 3 and 4 are auto, and bits 5 and 6 are one-push.
			if (1 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			return 1 == (*((byte*)ptr + 20) & 1);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetFeat_OnOffCap()
		{
			FGPINFO* ptr = m_Info;
			if (1 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			return 2 == (*((byte*)ptr + 20) & 2);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetFeat_OnOffState()
		{
			FGPINFO* ptr = m_Info;
			if (1 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			byte b = *((byte*)ptr + 20);
			// The state bit counts only when on-off is supported: flag byte 0x04 throws here,
			// while 0x06 returns true.
			if (2 != (b & 2))
			{
				throw new InvalidOperationException();
			}
			return 4 == (b & 4);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetFeat_AutoCap()
		{
			FGPINFO* ptr = m_Info;
			if (1 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			return 8 == (*((byte*)ptr + 20) & 8);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetFeat_AutoState()
		{
			FGPINFO* ptr = m_Info;
			if (1 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			byte b = *((byte*)ptr + 20);
			// Same pattern as on-off: byte 0x18 has auto capability with auto on and returns true,
			// while 0x10 alone throws.
			if (8 != (b & 8))
			{
				throw new InvalidOperationException();
			}
			return 16 == (b & 0x10);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetFeat_OnePushCap()
		{
			FGPINFO* ptr = m_Info;
			if (1 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			return 32 == (*((byte*)ptr + 20) & 0x20);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetFeat_OnePushState()
		{
			FGPINFO* ptr = m_Info;
			if (1 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			byte b = *((byte*)ptr + 20);
			// One-push state likewise needs bit 5 first, so 0x60 returns true.
			if (32 != (b & 0x20))
			{
				throw new InvalidOperationException();
			}
			return 64 == (b & 0x40);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetTrigger_ReadOutCap()
		{
			FGPINFO* ptr = m_Info;
			if (2 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			// Trigger flags are a full 32-bit word at offset 20. Bits 0 to 6 follow the feature
			// layout, with polarity in place of auto and input reading in place of one-push.
			return 1 == (*(int*)((byte*)ptr + 20) & 1);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetTrigger_OnOffCap()
		{
			FGPINFO* ptr = m_Info;
			if (2 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			return 2 == (*(int*)((byte*)ptr + 20) & 2);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetTrigger_OnOffState()
		{
			FGPINFO* ptr = m_Info;
			if (2 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			uint num = *(uint*)((byte*)ptr + 20);
			if (2u != (num & 2u))
			{
				throw new InvalidOperationException();
			}
			return 4u == (num & 4u);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetTrigger_PolarityCap()
		{
			FGPINFO* ptr = m_Info;
			if (2 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			return 8 == (*(int*)((byte*)ptr + 20) & 8);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetTrigger_PolarityState()
		{
			FGPINFO* ptr = m_Info;
			if (2 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			uint num = *(uint*)((byte*)ptr + 20);
			// Polarity state is bit 4 and counts only when bit 3 reports polarity support.
			if (8u != (num & 8u))
			{
				throw new InvalidOperationException();
			}
			return 16u == (num & 0x10u);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetTrigger_ReadInputCap()
		{
			FGPINFO* ptr = m_Info;
			if (2 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			return 32 == (*(int*)((byte*)ptr + 20) & 0x20);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetTrigger_InputState()
		{
			FGPINFO* ptr = m_Info;
			if (2 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			uint num = *(uint*)((byte*)ptr + 20);
			if (32u != (num & 0x20u))
			{
				throw new InvalidOperationException();
			}
			return 64u == (num & 0x40u);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetTrigger_TriggerSrcCap()
		{
			FGPINFO* ptr = m_Info;
			if (2 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			// The capability test is an exact match on bits 7 to 14, and only bit 7 alone passes.
			// For example, 0x180 masks to 0x180 and returns false.
			return 128 == (*(int*)((byte*)ptr + 20) & 0x7F80);
		}

		public unsafe uint GetTrigger_TriggerSrc()
		{
			FGPINFO* ptr = m_Info;
			if (2 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			uint num = *(uint*)((byte*)ptr + 20);
			if (128u != (num & 0x7F80u))
			{
				throw new InvalidOperationException();
			}
			// The source is held in bits 15 to 18. For the word 0x18080 the check passes and
			// 0x18080 >> 15 gives 3.
			return (num >> 15) & 0xFu;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetTrigger_TriggerModeCap()
		{
			FGPINFO* ptr = m_Info;
			if (2 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			// The word at offset 24 holds mode data, and its low 16 bits must equal exactly 1 for
			// mode support.
			return 1 == (*(int*)((byte*)ptr + 24) & 0xFFFF);
		}

		public unsafe uint GetTrigger_TriggerMode()
		{
			FGPINFO* ptr = m_Info;
			if (2 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			uint num = *(uint*)((byte*)ptr + 24);
			if (1u != (num & 0xFFFFu))
			{
				throw new InvalidOperationException();
			}
			// Bits 16 to 19 give the mode, so the word 0x00020001 returns 2.
			return (num >> 16) & 0xFu;
		}

		public unsafe uint GetTrigger_TriggerParameter()
		{
			FGPINFO* ptr = m_Info;
			if (2 != *((byte*)ptr + 16))
			{
				throw new InvalidOperationException();
			}
			// Unlike the mode getter, this getter is gated on the read-out bit at offset 20 rather
			// than on the mode check.
			if (1 != (*(int*)((byte*)ptr + 20) & 1))
			{
				throw new InvalidOperationException();
			}
			// Returns the top 12 bits of the offset-24 word: 0x00520001 yields 5, while its mode
			// bits read 2.
			return *(uint*)((byte*)ptr + 24) >> 20;
		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// m_IsDisposed comes from DisposableHelper. Once m_Info is cleared here, every
				// offset accessor would read through null.
				if (!m_IsDisposed)
				{
					Module1.delete(m_Info);
					m_Info = null;
				}
			}
			else
			{
				// DisposeSelf calls Dispose(), which re-enters this method with true, so the
				// record is deleted on this path as well.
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
