/*
 * Event data holding two 32-bit words, High and Low, set once in the constructor.
 */
using System;
using System.Runtime.InteropServices;
namespace DalmeVex.FireWrap
{
	public class FGEventArgs : EventArgs
	{
		private uint m_Low;

		private uint m_High;

		/// <summary>
		/// Parameter order is high then low, the reverse of the field order.
		/// </summary>
		public FGEventArgs([MarshalAs(UnmanagedType.U4)] uint h, [MarshalAs(UnmanagedType.U4)] uint l)
		{
			m_Low = l;
			m_High = h;
		}

		public uint Low
		{
			get
			{
				return m_Low;
			}
		}

		public uint High
		{
			get
			{
				return m_High;
			}
		}
	}
}
