/*
 * Holds a protected disposed flag, false after construction, that derived classes read and set
 * directly.
 */
using System;

namespace DalmeVex.FireWrap
{
    public class DisposableHelper
    {
        protected DisposableHelper()
        {
            m_IsDisposed = false;
        }

        protected Boolean m_IsDisposed;

        protected Boolean IsDisposed { get { return m_IsDisposed; } set { m_IsDisposed = value; } }
    }
}
