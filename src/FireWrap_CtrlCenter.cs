/*
 * Process-wide hub that starts and stops the native module and turns its notification callbacks
 * into five .NET events. A single instance is created by the static initializer and reached
 * through GetInstance. FGInitModule registers OnNotify with the module. Each notification is then
 * routed by kind to one raise method, which builds the matching event-args object and invokes the
 * subscribers with the hub itself as sender.
 */
using System;
using System.Runtime.CompilerServices;
namespace DalmeVex.FireWrap
{
	public class FireWrap_CtrlCenter
	{
		public delegate void FireWrapEvent(object sender, EventArgs e);

		private FireWrapEvent m_NodeListChanged;

		private FireWrapEvent m_Error;

		private FireWrapEvent m_ErrorFollowUp;

		private FireWrapEvent m_FrameReady;

		private FireWrapEvent m_BusReset;

		/// <summary>
		/// Created during static initialization of the type; the private constructor prevents any
		/// other instance.
		/// </summary>
		private static FireWrap_CtrlCenter m_Instance = new FireWrap_CtrlCenter();

		/// <summary>
		/// The callback handed to the native module, kept here for as long as the module may call it.
		/// </summary>
		private Module1.FGNotify m_Notify;

		public event FireWrapEvent OnNodeListChanged
		{
			// Synchronized accessors lock the instance, so concurrent subscriptions to the same
			// event do not lose delegates.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_NodeListChanged = (FireWrapEvent)Delegate.Combine(m_NodeListChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_NodeListChanged = (FireWrapEvent)Delegate.Remove(m_NodeListChanged, value);
			}
		}

		protected void raise_OnNodeListChanged(object sender, EventArgs e)
		{
			// Copying the field first means that a handler removed on another thread after the
			// null check cannot turn the invocation into a call on null.
			FireWrapEvent fireWrapEvent = m_NodeListChanged;
			if (fireWrapEvent != null)
			{
				fireWrapEvent(sender, e);
			}
		}

		public event FireWrapEvent OnError
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_Error = (FireWrapEvent)Delegate.Combine(m_Error, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_Error = (FireWrapEvent)Delegate.Remove(m_Error, value);
			}
		}

		protected void raise_OnError(object sender, EventArgs e)
		{
			FireWrapEvent fireWrapEvent = m_Error;
			if (fireWrapEvent != null)
			{
				fireWrapEvent(sender, e);
			}
		}

		public event FireWrapEvent OnErrorFollowUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_ErrorFollowUp = (FireWrapEvent)Delegate.Combine(m_ErrorFollowUp, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_ErrorFollowUp = (FireWrapEvent)Delegate.Remove(m_ErrorFollowUp, value);
			}
		}

		protected void raise_OnErrorFollowUp(object sender, EventArgs e)
		{
			FireWrapEvent fireWrapEvent = m_ErrorFollowUp;
			if (fireWrapEvent != null)
			{
				fireWrapEvent(sender, e);
			}
		}

		public event FireWrapEvent OnFrameReady
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_FrameReady = (FireWrapEvent)Delegate.Combine(m_FrameReady, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_FrameReady = (FireWrapEvent)Delegate.Remove(m_FrameReady, value);
			}
		}

		protected void raise_OnFrameReady(object sender, EventArgs e)
		{
			FireWrapEvent fireWrapEvent = m_FrameReady;
			if (fireWrapEvent != null)
			{
				fireWrapEvent(sender, e);
			}
		}

		public event FireWrapEvent OnBusReset
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_BusReset = (FireWrapEvent)Delegate.Combine(m_BusReset, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_BusReset = (FireWrapEvent)Delegate.Remove(m_BusReset, value);
			}
		}

		protected void raise_OnBusReset(object sender, EventArgs e)
		{
			FireWrapEvent fireWrapEvent = m_BusReset;
			if (fireWrapEvent != null)
			{
				fireWrapEvent(sender, e);
			}
		}

		public static FireWrap_CtrlCenter GetInstance()
		{
			return m_Instance;
		}

		private FireWrap_CtrlCenter()
		{
		}

		/// <summary>
		/// Starts the native module for the whole process; its notifications are raised as the
		/// events of this instance.
		/// </summary>
		public enFireWrapResult FGInitModule()
		{
			// Assigning the field before the call means that the delegate passed to the module is
			// the same instance that is kept.
			m_Notify = OnNotify;
			return ResultMapper.Map(Module1.FGInitModule(m_Notify));
		}

		private void OnNotify(FGNotification what, uint p1, uint p2)
		{
			// Notification kinds without a case are ignored.
			switch (what)
			{
			case FGNotification.NodeListChanged:
				raise_OnNodeListChanged(this, EventArgs.Empty);
				break;
			case FGNotification.Error:
				// Error notifications use only p1; p2 is dropped.
				raise_OnError(this, new FGErrorEventArgs(p1));
				break;
			case FGNotification.ErrorFollowUp:
				raise_OnErrorFollowUp(this, new FGErrorFollowUpEventArgs(p1, p2));
				break;
			case FGNotification.FrameReady:
				// p1 becomes High and p2 becomes Low, matching the high-first constructor.
				// FireWrap_Camera.Equals can then compare these args with a camera's GUID.
				raise_OnFrameReady(this, new FGEventArgs(p1, p2));
				break;
			case FGNotification.BusReset:
				raise_OnBusReset(this, EventArgs.Empty);
				break;
			}
		}

		public void FGExitModule()
		{
			// Nothing is returned to the caller here, unlike FGInitModule.
			Module1.FGExitModule();
		}

		public enFireWrapResult FGGetNodeList(FGNodeInfoContainer InfoContainer)
		{
			// Delegates entirely to the container, so a null container throws
			// NullReferenceException.
			return InfoContainer.FGGetNodeList();
		}
	}
}
