/*
 * Event data for an error follow-up notification, carrying the raw error code wrapped as
 * FGErrorFlags and the accompanying card number, both fixed at construction.
 */
using System;
using System.Runtime.InteropServices;
namespace DalmeVex.FireWrap
{
	public class FGErrorFollowUpEventArgs : EventArgs
	{
		private readonly FGErrorFlags m_Flags;

		private uint m_Card;

		public FGErrorFollowUpEventArgs([MarshalAs(UnmanagedType.U4)] uint f, [MarshalAs(UnmanagedType.U4)] uint card)
		{
			m_Flags = new FGErrorFlags(f);
			m_Card = card;
		}

		public FGErrorFlags ErrorFlags
		{
			get
			{
				return m_Flags;
			}
		}

		public uint Card
		{
			get
			{
				return m_Card;
			}
		}
	}
}
