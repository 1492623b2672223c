/*
 * Event data for an error notification: the raw 32-bit code is wrapped once into an FGErrorFlags
 * value.
 */
using System;
using System.Runtime.InteropServices;
namespace DalmeVex.FireWrap
{
	public class FGErrorEventArgs : EventArgs
	{
		private readonly FGErrorFlags m_Flags;

		public FGErrorEventArgs([MarshalAs(UnmanagedType.U4)] uint f)
		{
			m_Flags = new FGErrorFlags(f);
		}

		public FGErrorFlags ErrorFlags
		{
			get
			{
				return m_Flags;
			}
		}
	}
}
