/*
 * Wraps a raw native pointer in a disposable base class that records whether it owns the pointer;
 * disposing an owner passes it to Module1.delete and nulls it, so repeat disposes do nothing.
 */
using System;
using System.Runtime.InteropServices;

public abstract class CNvoid : IDisposable
{
    protected unsafe void* m_ptr;
    /// <summary>
    /// When false, disposal leaves the pointer for its other owner.
    /// </summary>
    protected bool m_ownPtr;

    /// <summary>
    /// Starts empty but owning, so a pointer a subclass assigns later is released on dispose.
    /// </summary>
    public unsafe CNvoid()
    {
        m_ptr = null;
        m_ownPtr = true;
    }

    public unsafe CNvoid(void* p, [MarshalAs(UnmanagedType.U1)] bool takeOwnership)
    {
        m_ptr = p;
        m_ownPtr = takeOwnership;
    }

    public unsafe void* ThisObject()
    {
        return m_ptr;
    }

    public unsafe void* op_MemberSelection()
    {
        return m_ptr;
    }

    private unsafe void ReleaseOwnedPointer()
    {
        if (m_ownPtr)
        {
            void* p = m_ptr;
            if (p != null)
            {
                Module1.delete(p);
                m_ptr = null;
            }
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsNull()
    {
        return m_ptr == null;
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool o)
    {
        // Both branches release alike: only when owned and non-null.
        if (o)
        {
            if (m_ownPtr)
            {
                void* p = m_ptr;
                if (p != null)
                {
                    Module1.delete(p);
                    m_ptr = null;
                }
            }
        }
        else
        {
            ReleaseOwnedPointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // Cleanup already ran, so finalization is skipped.
        GC.SuppressFinalize(this);
    }
}
