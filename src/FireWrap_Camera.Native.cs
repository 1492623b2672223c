namespace DalmeVex.FireWrap
{
	public partial class FireWrap_Camera
	{
		/// <summary>
		/// Creates the native camera and connects it to the node with this guid. On an error the
		/// camera stays unconnected.
		/// </summary>
		public unsafe enFireWrapResult Connect(FGUIntHL guid)
		{
			CFGCamera* camera = Module1.@new<CFGCamera>();
			UINT32HL* ptr = Module1.@new<UINT32HL>();
			ptr->Low = guid.Low;
			ptr->High = guid.High;
			uint result = camera->Connect(ptr);
			if (result == 0)
			{
				m_Camera = camera;
				m_Guid = ptr;
			}
			else
			{
				Module1.delete(camera);
				Module1.delete(ptr);
			}
			return ResultMapper.Map(result);
		}

		/// <summary>
		/// Fills info with the camera's description of p; an earlier native block is reused.
		/// </summary>
		public unsafe enFireWrapResult GetParameterInfo(enFGParameter p, FGPInfo info)
		{
			if (null == info.m_Info)
			{
				info.m_Info = Module1.@new<FGPINFO>();
			}
			uint result = m_Camera->GetParameterInfo((ushort)p, info.m_Info);
			info.Parameter = p;
			info.Name = FGParameterMapper.ToString(p);
			return ResultMapper.Map(result);
		}

		/// <summary>
		/// Takes the oldest frame waiting for this camera; E_HALER_NODATA when none waits.
		/// </summary>
		public unsafe enFireWrapResult GetFrame(FGFrame frame)
		{
			if (null == frame.m_Frame)
			{
				frame.m_Frame = Module1.@new<FGFRAME>();
			}
			return ResultMapper.Map(m_Camera->GetFrame(frame.m_Frame));
		}

		/// <summary>
		/// Disconnects and frees the native camera and its guid once, and marks the object disposed.
		/// </summary>
		private unsafe void ReleaseCamera()
		{
			if (!m_IsDisposed)
			{
				if (null != m_Camera)
				{
					m_Camera->Disconnect();
					Module1.delete(m_Camera);
					m_Camera = null;
				}
				Module1.delete(m_Guid);
				m_Guid = null;
			}
			m_IsDisposed = true;
		}
	}
}
