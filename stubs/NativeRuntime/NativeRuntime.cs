// Stand-in for the C/C++ runtime and the ATL string library that the native image linked on its
// first platform: operator new and delete, memmove, the invalid-parameter handler, the container
// proxy bookkeeping and the CString members that the bridge calls. Compiled into the library.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    private const uint RegionSize = 256u << 20;
    private static readonly object heapLock = new object();
    private static byte* heapNext;
    private static byte* heapEnd;
    // Freed blocks by size; the next @new of a size takes the block of that size freed last.
    private static readonly Dictionary<uint, Stack<IntPtr>> freeBlocks = new Dictionary<uint, Stack<IntPtr>>();

    [DllImport("libc", EntryPoint = "mmap")]
    private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

    [DllImport("libc", EntryPoint = "munmap")]
    private static extern int munmap(IntPtr addr, UIntPtr length);

    /// <summary>
    /// The code keeps every pointer in a 32-bit int, so the heap is one region that lies below
    /// 2 GiB. It is reserved with mmap at a low hint address (read and write, private, anonymous).
    /// </summary>
    private static void ReserveHeap()
    {
        for (long hint = 0x10000000; hint < 0x70000000; hint += 0x10000000)
        {
            IntPtr region = mmap(new IntPtr(hint), new UIntPtr(RegionSize), 3, 0x22, -1, IntPtr.Zero);
            if (region != new IntPtr(-1) && (long)region + RegionSize <= 0x80000000L)
            {
                heapNext = (byte*)region;
                heapEnd = heapNext + RegionSize;
                return;
            }
            if (region != new IntPtr(-1))
            {
                munmap(region, new UIntPtr(RegionSize));
            }
        }
        throw new OutOfMemoryException("no address range below 2 GiB is free for the native heap");
    }

    /// <summary>
    /// Each block is 8-byte aligned and follows an 8-byte header that holds its rounded size.
    /// </summary>
    internal static unsafe void* @new(uint p0)
    {
        uint size = (p0 + 7u) & ~7u;
        lock (heapLock)
        {
            if (freeBlocks.TryGetValue(size, out Stack<IntPtr> blocks) && blocks.Count > 0)
            {
                return (void*)blocks.Pop();
            }
            if (heapNext == null)
            {
                ReserveHeap();
            }
            if (heapEnd - heapNext < size + 8)
            {
                throw new OutOfMemoryException();
            }
            *(uint*)heapNext = size;
            byte* block = heapNext + 8;
            heapNext = block + size;
            return block;
        }
    }

    internal static unsafe void delete(void* p0)
    {
        if (p0 == null)
        {
            return;
        }
        uint size = *(uint*)((byte*)p0 - 8);
        lock (heapLock)
        {
            if (!freeBlocks.TryGetValue(size, out Stack<IntPtr> blocks))
            {
                freeBlocks[size] = blocks = new Stack<IntPtr>();
            }
            blocks.Push((IntPtr)p0);
        }
    }

    internal static unsafe void* memmove(void* p0, void* p1, uint p2)
    {
        Buffer.MemoryCopy(p1, p0, p2, p2);
        return p0;
    }

    /// <summary>
    /// The original ends the process; here the caller gets an exception instead.
    /// </summary>
    internal static void _invalid_parameter_noinfo_noreturn()
    {
        throw new InvalidOperationException("Invalid parameter passed to a C runtime function.");
    }

    // bsr, bss and bst keep the iterator proxies of a container in step. No proxy ever exists here
    // (word 0 of every container is 0), so they have nothing to do.
    internal static unsafe void bsr(std._Container_base12* p0)
    {
    }

    internal static unsafe void bss(std._Container_base12* p0)
    {
    }

    internal static unsafe void bst(std._Container_base12* p0, std._Container_base12* p1)
    {
    }

    /// <summary>
    /// A CString is one word holding the address of a heap block of UTF-16 characters with a
    /// terminating 0.
    /// </summary>
    private static unsafe void SetChars(ATL.q* p0, char* chars)
    {
        int length = 0;
        while (chars != null && chars[length] != '\0')
        {
            length++;
        }
        char* block = (char*)@new((uint)(length + 1) * 2u);
        if (length > 0)
        {
            memmove(block, chars, (uint)length * 2u);
        }
        block[length] = '\0';
        *(int*)p0 = (int)block;
    }

    internal static unsafe ATL.q* ConstructString(ATL.q* p0)
    {
        SetChars(p0, null);
        return p0;
    }

    internal static unsafe ATL.q* ConstructString(ATL.q* p0, ATL.q* p1)
    {
        SetChars(p0, GetString((ATL.ar*)p1));
        return p0;
    }

    internal static unsafe ATL.q* ConstructString(ATL.q* p0, char* p1)
    {
        SetChars(p0, p1);
        return p0;
    }

    internal static unsafe ATL.q* AssignString(ATL.q* p0, ATL.q* p1)
    {
        return AssignString(p0, GetString((ATL.ar*)p1));
    }

    /// <summary>
    /// The old block is freed only after the new one is filled, so assigning a string to itself
    /// is safe.
    /// </summary>
    internal static unsafe ATL.q* AssignString(ATL.q* p0, char* p1)
    {
        void* old = (void*)*(int*)p0;
        SetChars(p0, p1);
        delete(old);
        return p0;
    }

    internal static unsafe void DestroyString(ATL.q* p0)
    {
        delete((void*)*(int*)p0);
        *(int*)p0 = 0;
    }

    internal static unsafe char* GetString(ATL.ar* p0)
    {
        return (char*)*(int*)p0;
    }

    internal static unsafe int CompareString(ATL.q* p0, char* p1)
    {
        return Math.Sign(string.CompareOrdinal(new string(GetString((ATL.ar*)p0)), new string(p1)));
    }
}
