/*
 * Reads and writes CalKitManager properties for native callers, and gives raw-pointer access to
 * native container structures laid out in 4-byte words. Each native calibration-kit object keeps a
 * GCHandle value in its first 4 bytes. AllocateHandle creates that value, HandleTarget turns it
 * back into the managed object, and FreeHandle releases it. The property wrappers catch
 * exceptions, queue an ErrorCondition on the manager's ErrorReporter, and return a bool instead of
 * throwing. The container helpers read and write the words at offsets 4, 8 and 12, which hold the
 * first, last and capacity-end pointers of contiguous buffers, plus the head and link fields of
 * tree nodes. Iterators built here are 12 bytes: container word, a zero, and the element pointer.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security;
using System.Diagnostics.CodeAnalysis;

using Agilent.CTD.Calibration;
using Agilent.CTD.Utility;

internal partial class Module1
{
    /// <summary>
    /// Finds the managed CalKitManager through the handle word of the native object and assigns
    /// maxStdIDNum to MaximumIDNumberForStandards. It returns true when the assignment completes.
    /// It returns false when the resolve or the setter throws, so no exception reaches the native
    /// caller.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool SetMaximumIDNumberForStandards(CMCalKitManager* o, int maxStdIDNum)
    {
        // The cast to CalKitManager is part of the guarded block, so a handle whose target is
        // another type also ends in the catch rather than escaping.
        try
        {
            ((Agilent.CTD.Calibration.CalKitManager)Module1.HandleTarget((at*)o)).MaximumIDNumberForStandards = maxStdIDNum;
        }
        catch (Exception ex)
        {
            // Exceptions that are ErrorCondition or derive from it are not queued again here;
            // every other exception is wrapped with the "Unexpected error: " prefix and the
            // setter's name, so the queue records where it failed.
            if (!typeof(ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.CalKitManager)Module1.HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new ErrorCondition("Unexpected error: " + ex.Message, ErrorEnumeration.Error, "CalKitManager.MaximumIDNumberForStandards.set"));
            }
            // False is returned for both kinds of exception, queued or not, so the caller learns
            // only that the set failed and must read the error queue for details.
            return false;
        }
        // Reached only when neither the handle lookup nor the property setter threw.
        return true;
    }

    /// <summary>
    /// Has an empty body, so calling it releases nothing and changes no memory; the same holds for
    /// the other empty Destroy overloads in this file.
    /// </summary>
    unsafe internal static void Destroy(std.al* o)
    {
    }

    unsafe internal static void Destroy(std.an* o)
    {
    }

    /// <summary>
    /// Returns the CalKitsKeyedWithVersionNumber property of the manager behind the handle word. On
    /// an exception it queues an error the same way the setters do and returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool GetCalKitsKeyedWithVersionNumber(CMCalKitManager* o)
    {
        try
        {
            // The property value is returned straight from inside the try, so a throwing getter or
            // handle lookup falls through to the catch.
            return ((Agilent.CTD.Calibration.CalKitManager)Module1.HandleTarget((at*)o)).CalKitsKeyedWithVersionNumber;
        }
        catch (Exception ex)
        {
            if (!typeof(ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.CalKitManager)Module1.HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new ErrorCondition("Unexpected error: " + ex.Message, ErrorEnumeration.Error, "CalKitManager.CalKitsKeyedWithVersionNumber.get"));
            }
            // A false result comes back both when the property is false and after a caught
            // exception, so only the error queue tells the two apart.
            return false;
        }
    }

    /// <summary>
    /// Sets CalKitsKeyedWithVersionNumber to state on the manager behind the handle word. It
    /// returns true on success, and false after an exception, queuing an error unless the exception
    /// is an ErrorCondition.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool SetCalKitsKeyedWithVersionNumber(CMCalKitManager* o, [MarshalAs(UnmanagedType.U1)] bool state)
    {
        try
        {
            ((Agilent.CTD.Calibration.CalKitManager)Module1.HandleTarget((at*)o)).CalKitsKeyedWithVersionNumber = state;
        }
        catch (Exception ex)
        {
            // The queued message names "CalKitsKeyedWithVersionNumber.set" so it can be told apart
            // from the matching getter's entry.
            if (!typeof(ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.CalKitManager)Module1.HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new ErrorCondition("Unexpected error: " + ex.Message, ErrorEnumeration.Error, "CalKitManager.CalKitsKeyedWithVersionNumber.set"));
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Views the object as std.ax and hands it to DestroyTree, so the tree's nodes are released by
    /// that routine rather than here.
    /// </summary>
    unsafe internal static void Destroy(std.ap* o)
    {
        DestroyTree((std.ax*)o);
    }

    /// <summary>
    /// Creates a GCHandle with no target and stores its value in the first 4-byte word of o.
    /// HandleTarget and FreeHandle later read that same word. It returns o so the call can be
    /// chained.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    unsafe internal static at* AllocateHandle(at* o)
    {
        // The handle starts empty; HandleTarget returns whatever target the handle holds, so until
        // one is assigned it yields null.
        GCHandle gchandle = GCHandle.Alloc(null);
        // ToIntPtr produces the opaque value that FromIntPtr-style conversion in HandleTarget and
        // FreeHandle turns back into the same handle.
        IntPtr value = GCHandle.ToIntPtr(gchandle);
        *(int*)o = (int)value.ToPointer();
        // The handle word has been written before o is returned, so the caller can pass o to
        // HandleTarget right away.
        return o;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the word that AllocateHandle wrote, frees it, and then zeroes the
    /// word. It must be paired with exactly one AllocateHandle on the same object.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    unsafe internal static void FreeHandle(at* o)
    {
        // The stored word is 32 bits, so it is widened back to an IntPtr before it is converted to
        // a handle.
        IntPtr value = new IntPtr(*(int*)o);
        GCHandle gchandle = (GCHandle)value;
        // After Free the managed target is no longer kept alive through this handle, and the
        // zeroed word marks the slot as empty.
        gchandle.Free();
        *(int*)o = 0;
    }

    /// <summary>
    /// Turns the handle word stored at o back into a GCHandle and returns its Target. Every
    /// property wrapper above uses this to reach the managed manager object.
    /// </summary>
    [SecuritySafeCritical]
    unsafe internal static object HandleTarget(at* o)
    {
        // Reads the same first word that AllocateHandle wrote and FreeHandle clears.
        IntPtr value = new IntPtr(*(int*)o);
        return ((GCHandle)value).Target;
    }

    /// <summary>
    /// Reads the first double of a 16-byte pair whose second double sits at offset 8; ImaginaryPart
    /// reads that one.
    /// </summary>
    unsafe internal static double RealPart(std.au* o)
    {
        return *(double*)o;
    }

    unsafe internal static double ImaginaryPart(std.au* o)
    {
        // Skips the 8 bytes of the first double to reach the second.
        return *(double*)((byte*)o + 8);
    }

    /// <summary>
    /// Moves the contents of _Right into o and leaves _Right empty. Self-assignment is a no-op. The
    /// elements held by o are destroyed first through Tidy.
    /// </summary>
    unsafe internal static std.u* MoveAssign(std.u* o, std.u* _Right)
    {
        // Without this check, moving a container onto itself would run Tidy on it, and the buffer
        // it is about to take would be freed.
        if ((int)o != (int)_Right)
        {
            // Tidy destroys each string in o, frees its buffer and zeroes its three pointers
            // before they are overwritten.
            Module1.Tidy(o);
            // bst is called with both containers before their pointers change hands.
            bst((std._Container_base12*)o, (std._Container_base12*)_Right);
            *(int*)((byte*)o + 4) = *(int*)((byte*)_Right + 4);
            *(int*)((byte*)o + 8) = *(int*)((byte*)_Right + 8);
            *(int*)((byte*)o + 12) = *(int*)((byte*)_Right + 12);
            *(int*)((byte*)_Right + 4) = 0;
            *(int*)((byte*)_Right + 8) = 0;
            *(int*)((byte*)_Right + 12) = 0;
        }
        // After the move, _Right holds zero in its first, last and capacity-end words, so a later
        // Tidy on it frees nothing.
        return o;
    }

    /// <summary>
    /// Appends a copy of the string at _Val, with elements 4 bytes wide. Offset 4 is first, offset
    /// 8 is last and offset 12 is capacity end. When there is no spare room, xu is asked for room
    /// for one more element before the copy is built at last.
    /// </summary>
    unsafe internal static void PushBack(std.u* o, ATL.q* _Val)
    {
        // num holds the current last pointer, which is compared against _Val and against capacity
        // end.
        uint num = (uint)(*(int*)((byte*)o + 8));
        // Tests whether _Val points into the used range [first, last), meaning the value being
        // appended is one of this container's own elements.
        if ((uint)_Val < num && (uint)(*(int*)((byte*)o + 4)) <= (uint)_Val)
        {
            // Stores the element's index instead of its address, because xu may move the elements
            // to a new buffer. For example, with first 0x1000 and _Val 0x1008 the index is 2.
            int num2 = ((int)_Val - *(int*)((byte*)o + 4)) >> 2;
            // last equal to capacity end means the buffer is full and must grow before a new slot
            // exists.
            if ((int)num == *(int*)((byte*)o + 12))
            {
                xu(o, 1u);
            }
            // Rebuilds the source address from the index and the current first. In the example, if
            // the buffer moved to 0x2000, the source becomes 0x2008.
            ATL.q* source = (ATL.q*)(num2 * 4 + *(int*)((byte*)o + 4));
            ATL.q* ptr = (ATL.q*)(*(int*)((byte*)o + 8));
            ATL.q* ptr2 = ptr;
            // The end pointer at offset 8 advances by 4 only after ConstructString returns, so if
            // the copy throws, the element count stays as it was.
            try
            {
                // The copy is built in place at last; that slot lies past the used elements and is
                // not yet a live string.
                if (ptr != null)
                {
                    ConstructString(ptr, source);
                }
            }
            catch
            {
                // On a throwing copy, the two-argument delete is called with the slot address and
                // the exception is rethrown, leaving last unchanged.
                delete((void*)ptr2, (void*)ptr);
                throw;
            }
            *(int*)((byte*)o + 8) = *(int*)((byte*)o + 8) + 4;
        }
        else
        {
            // _Val lies outside the container, so its address stays valid across any growth and is
            // used directly.
            if ((int)num == *(int*)((byte*)o + 12))
            {
                xu(o, 1u);
            }
            // last is read after the possible growth, so it points into whichever buffer is
            // current.
            ATL.q* ptr = (ATL.q*)(*(int*)((byte*)o + 8));
            ATL.q* ptr2 = ptr;
            try
            {
                if (ptr != null)
                {
                    ConstructString(ptr, _Val);
                }
            }
            catch
            {
                delete((void*)ptr2, (void*)ptr);
                throw;
            }
            *(int*)((byte*)o + 8) = *(int*)((byte*)o + 8) + 4;
        }
    }

    /// <summary>
    /// Fills the 12-byte iterator at p with the container word, a zero, and the first element
    /// pointer. It returns p. The other Begin overloads follow the same pattern for their container
    /// and iterator types.
    /// </summary>
    unsafe internal static std.am* Begin(std.u* o, std.am* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 4);
        *(int*)p = *(int*)o;
        return p;
    }

    /// <summary>
    /// Same layout as the other Begin overloads: word 0 gets the container word, word 4 gets zero,
    /// and word 8 gets first.
    /// </summary>
    unsafe internal static std.x* Begin(std.w* o, std.x* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 4);
        *(int*)p = *(int*)o;
        return p;
    }

    unsafe internal static std.x* End(std.w* o, std.x* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 8);
        *(int*)p = *(int*)o;
        return p;
    }

    /// <summary>
    /// Counts elements of a 16-byte-element buffer as (last - first) &gt;&gt; 4. For example, 64
    /// bytes used gives 4.
    /// </summary>
    unsafe internal static uint Size(std.w* o)
    {
        // The subtraction is done on signed 32-bit words before the shift, so it assumes last is
        // not below first.
        return (uint)(*(int*)((byte*)o + 8) - *(int*)((byte*)o + 4) >> 4);
    }

    /// <summary>
    /// Returns the negation of ya, so the two iterators differ exactly when ya reports them equal
    /// as false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool NotEqual(std.x* o, std.x* _Right)
    {
        return !ya(o, _Right);
    }

    /// <summary>
    /// Moving a std.v is done entirely by AssignRvalue, which frees o's buffer and takes _Right's.
    /// </summary>
    unsafe internal static std.v* MoveAssign(std.v* o, std.v* _Right)
    {
        Module1.AssignRvalue(o, _Right);
        return o;
    }

    /// <summary>
    /// Moves _Right into o in the same way as the std.u overload. Here Tidy(std.y*) clears each
    /// 20-byte inner element before the buffer is freed.
    /// </summary>
    unsafe internal static std.y* MoveAssign(std.y* o, std.y* _Right)
    {
        if ((int)o != (int)_Right)
        {
            Module1.Tidy(o);
            bst((std._Container_base12*)o, (std._Container_base12*)_Right);
            *(int*)((byte*)o + 4) = *(int*)((byte*)_Right + 4);
            *(int*)((byte*)o + 8) = *(int*)((byte*)_Right + 8);
            *(int*)((byte*)o + 12) = *(int*)((byte*)_Right + 12);
            *(int*)((byte*)_Right + 4) = 0;
            *(int*)((byte*)_Right + 8) = 0;
            *(int*)((byte*)_Right + 12) = 0;
        }
        return o;
    }

    unsafe internal static std.z* Begin(std.y* o, std.z* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 4);
        *(int*)p = *(int*)o;
        return p;
    }

    unsafe internal static std.z* End(std.y* o, std.z* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 8);
        *(int*)p = *(int*)o;
        return p;
    }

    /// <summary>
    /// Element count for 20-byte elements. For example, 100 bytes between first and last gives 5.
    /// </summary>
    unsafe internal static uint Size(std.y* o)
    {
        // A true division is used because 20 is not a power of two, so a shift cannot replace it.
        return (uint)((*(int*)((byte*)o + 8) - *(int*)((byte*)o + 4)) / 20);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool NotEqual(std.z* o, std.z* _Right)
    {
        return !yn(o, _Right);
    }

    /// <summary>
    /// Empty means first and last are the same address, which includes the case where both are
    /// zero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool IsEmpty(std.ad* o)
    {
        return *(int*)((byte*)o + 4) == *(int*)((byte*)o + 8);
    }

    /// <summary>
    /// Returns a pointer to the byte at index _Pos, with elements 1 byte wide. If _Pos is not below
    /// last - first, it first calls _invalid_parameter_noinfo_noreturn.
    /// </summary>
    unsafe internal static byte* ElementAt(std.ad* o, uint _Pos)
    {
        uint num = (uint)(*(int*)((byte*)o + 4));
        // The comparison is unsigned. With 5 bytes used, _Pos 5 or more triggers the check, while
        // _Pos 4 yields first + 4.
        if (_Pos >= (uint)(*(int*)((byte*)o + 8) - (int)num))
        {
            _invalid_parameter_noinfo_noreturn();
        }
        // With 1-byte elements the index is also the byte offset.
        return (byte*)(num + _Pos);
    }

    /// <summary>
    /// Same bounds check and result as ElementAt; it differs only in name.
    /// </summary>
    unsafe internal static byte* ConstElementAt(std.ad* o, uint _Pos)
    {
        uint num = (uint)(*(int*)((byte*)o + 4));
        if (_Pos >= (uint)(*(int*)((byte*)o + 8) - (int)num))
        {
            _invalid_parameter_noinfo_noreturn();
        }
        return (byte*)(num + _Pos);
    }

    /// <summary>
    /// Builds an end iterator for a tree-shaped container: word 8 of the tree is copied into word 8
    /// of the iterator, and that same word 8 is the head node used by Root and RightMost.
    /// </summary>
    unsafe internal static std.af* End(std.av* o, std.af* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 8);
        *(int*)p = *(int*)o;
        return p;
    }

    /// <summary>
    /// The tree keeps its element count in its own word at offset 12 rather than computing it from
    /// pointers.
    /// </summary>
    unsafe internal static uint Size(std.av* o)
    {
        return (uint)(*(int*)((byte*)o + 12));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool NotEqual(std.ag* o, std.ag* _Right)
    {
        return !zf(o, _Right);
    }

    /// <summary>
    /// Begin for a container of 20-byte std.ad elements, filling the iterator in the usual
    /// three-word layout.
    /// </summary>
    unsafe internal static std.ak* Begin(std.aj* o, std.ak* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 4);
        *(int*)p = *(int*)o;
        return p;
    }

    /// <summary>
    /// Returns the address of the 20-byte std.ad element at _Pos. If _Pos is not below the element
    /// count, it calls _invalid_parameter_noinfo_noreturn first.
    /// </summary>
    unsafe internal static std.ad* ElementAt(std.aj* o, uint _Pos)
    {
        int num = *(int*)((byte*)o + 4);
        // The element count is (last - first) / 20. With 60 bytes used the count is 3, so _Pos 3
        // trips the check.
        if (_Pos >= (uint)((*(int*)((byte*)o + 8) - num) / 20))
        {
            _invalid_parameter_noinfo_noreturn();
        }
        // With first at 0x3000 and _Pos 2 the result is 0x3000 + 40 = 0x3028.
        return (std.ad*)((int)(_Pos * 20u) + num);
    }

    unsafe internal static std.aq* Begin(std.ao* o, std.aq* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 4);
        *(int*)p = *(int*)o;
        return p;
    }

    unsafe internal static std.aq* End(std.ao* o, std.aq* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 8);
        *(int*)p = *(int*)o;
        return p;
    }

    /// <summary>
    /// Moves an std.ap by treating both objects as std.ax and using that overload's move.
    /// </summary>
    unsafe internal static std.ap* MoveAssign(std.ap* o, std.ap* _Right)
    {
        MoveAssign((std.ax*)o, (std.ax*)_Right);
        return o;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool NotEqual(std.aq* o, std.aq* _Right)
    {
        return !zs(o, _Right);
    }

    unsafe internal static void Destroy(std.bb* o)
    {
    }

    unsafe internal static void Destroy(std.bf* o)
    {
    }

    unsafe internal static void Destroy(std.bh* o)
    {
    }

    /// <summary>
    /// End for the string container: word 8 receives last, the address just past the final string.
    /// </summary>
    unsafe internal static std.am* End(std.u* o, std.am* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 8);
        *(int*)p = *(int*)o;
        return p;
    }

    /// <summary>
    /// Wraps the raw element pointer stored at word 8 of _Where into a full iterator for container
    /// o. When o is null the container word stays zero and only the pointer is carried over.
    /// </summary>
    unsafe internal static std.am* MakeIterator(std.u* o, std.am* p, std.an* _Where)
    {
        *(int*)p = 0;
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)_Where + 8);
        // A null o leaves word 0 at the zero written above instead of reading through a null
        // pointer.
        if (o != null)
        {
            *(int*)p = *(int*)o;
        }
        return p;
    }

    /// <summary>
    /// Destroys every string, frees the buffer and zeroes first, last and capacity end. MoveAssign
    /// uses it before taking over another buffer.
    /// </summary>
    unsafe internal static void Tidy(std.u* o)
    {
        // A zero first means nothing was ever allocated, so only the zeroing below runs.
        if (*(int*)((byte*)o + 4) != 0)
        {
            bss((std._Container_base12*)o);
            ATL.q* ptr2 = (ATL.q*)(*(int*)((byte*)o + 8));
            ATL.q* ptr3 = (ATL.q*)(*(int*)((byte*)o + 4));
            // DestroyString runs on every used 4-byte element, from begin onward, before the
            // buffer itself is deleted.
            if (ptr3 != ptr2)
            {
                do
                {
                    DestroyString(ptr3);
                    ptr3 = (ATL.q*)((byte*)ptr3 + 4);
                }
                while (ptr3 != ptr2);
            }
            // The buffer is freed through the first pointer, the same address it was allocated at.
            delete((void*)(*(int*)((byte*)o + 4)));
        }
        *(int*)((byte*)o + 4) = 0;
        *(int*)((byte*)o + 8) = 0;
        *(int*)((byte*)o + 12) = 0;
    }

    unsafe internal static std.az* Begin(std.w* o, std.az* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 4);
        *(int*)p = *(int*)o;
        return p;
    }

    unsafe internal static std.az* End(std.w* o, std.az* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 8);
        *(int*)p = *(int*)o;
        return p;
    }

    /// <summary>
    /// Releases o's buffer without destroying individual elements, then takes first, last and
    /// capacity end from _Right and zeroes them there. Self-assignment is skipped.
    /// </summary>
    unsafe internal static void AssignRvalue(std.v* o, std.v* _Right)
    {
        if ((int)o != (int)_Right)
        {
            // Freeing happens only when first is nonzero; the three words are then cleared either
            // way, so o is empty before it takes over _Right's buffer.
            if (*(int*)((byte*)o + 4) != 0)
            {
                bss((std._Container_base12*)o);
                delete((void*)(*(int*)((byte*)o + 4)));
            }
            *(int*)((byte*)o + 4) = 0;
            *(int*)((byte*)o + 8) = 0;
            *(int*)((byte*)o + 12) = 0;
            // bst runs on both containers before the pointer words are copied, as in the other
            // moves.
            bst((std._Container_base12*)o, (std._Container_base12*)_Right);
            *(int*)((byte*)o + 4) = *(int*)((byte*)_Right + 4);
            *(int*)((byte*)o + 8) = *(int*)((byte*)_Right + 8);
            *(int*)((byte*)o + 12) = *(int*)((byte*)_Right + 12);
            *(int*)((byte*)_Right + 4) = 0;
            *(int*)((byte*)_Right + 8) = 0;
            *(int*)((byte*)_Right + 12) = 0;
        }
    }

    unsafe internal static std.bc* Begin(std.v* o, std.bc* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 4);
        *(int*)p = *(int*)o;
        return p;
    }

    unsafe internal static std.bb* Begin(std.v* o, std.bb* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 4);
        *(int*)p = *(int*)o;
        return p;
    }

    unsafe internal static std.bc* End(std.v* o, std.bc* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 8);
        *(int*)p = *(int*)o;
        return p;
    }

    unsafe internal static std.bb* End(std.v* o, std.bb* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 8);
        *(int*)p = *(int*)o;
        return p;
    }

    /// <summary>
    /// Element count for 8-byte elements, (last - first) &gt;&gt; 3. For example, 24 bytes gives 3.
    /// </summary>
    unsafe internal static uint Size(std.v* o)
    {
        // The shift applies to the signed difference, so the count is only meaningful when last is
        // at or after first.
        return (uint)(*(int*)((byte*)o + 8) - *(int*)((byte*)o + 4) >> 3);
    }

    /// <summary>
    /// Frees the buffer without calling any per-element destructor and resets all three pointers to
    /// zero. Tidy(std.y*) calls it on each inner element.
    /// </summary>
    unsafe internal static void Tidy(std.v* o)
    {
        if (*(int*)((byte*)o + 4) != 0)
        {
            bss((std._Container_base12*)o);
            delete((void*)(*(int*)((byte*)o + 4)));
        }
        *(int*)((byte*)o + 4) = 0;
        *(int*)((byte*)o + 8) = 0;
        *(int*)((byte*)o + 12) = 0;
    }

    unsafe internal static std.bd* Begin(std.y* o, std.bd* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 4);
        *(int*)p = *(int*)o;
        return p;
    }

    unsafe internal static std.bd* End(std.y* o, std.bd* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 8);
        *(int*)p = *(int*)o;
        return p;
    }

    unsafe internal static void Tidy(std.y* o)
    {
        // For this container each element is 20 bytes and Tidy(std.v*) runs on each one before the
        // buffer is freed.
        if (*(int*)((byte*)o + 4) != 0)
        {
            bss((std._Container_base12*)o);
            std.v* ptr2 = (std.v*)(*(int*)((byte*)o + 8));
            std.v* ptr3 = (std.v*)(*(int*)((byte*)o + 4));
            if (ptr3 != ptr2)
            {
                do
                {
                    Tidy(ptr3);
                    ptr3 = (std.v*)((byte*)ptr3 + 20);
                }
                while (ptr3 != ptr2);
            }
            delete((void*)(*(int*)((byte*)o + 4)));
        }
        *(int*)((byte*)o + 4) = 0;
        *(int*)((byte*)o + 8) = 0;
        *(int*)((byte*)o + 12) = 0;
    }

    /// <summary>
    /// Same move as the std.v overload for std.aa containers: free o's buffer if any, clear it,
    /// then steal _Right's three pointers and zero them.
    /// </summary>
    unsafe internal static void AssignRvalue(std.aa* o, std.aa* _Right)
    {
        if ((int)o != (int)_Right)
        {
            if (*(int*)((byte*)o + 4) != 0)
            {
                bss((std._Container_base12*)o);
                delete((void*)(*(int*)((byte*)o + 4)));
            }
            *(int*)((byte*)o + 4) = 0;
            *(int*)((byte*)o + 8) = 0;
            *(int*)((byte*)o + 12) = 0;
            bst((std._Container_base12*)o, (std._Container_base12*)_Right);
            *(int*)((byte*)o + 4) = *(int*)((byte*)_Right + 4);
            *(int*)((byte*)o + 8) = *(int*)((byte*)_Right + 8);
            *(int*)((byte*)o + 12) = *(int*)((byte*)_Right + 12);
            *(int*)((byte*)_Right + 4) = 0;
            *(int*)((byte*)_Right + 8) = 0;
            *(int*)((byte*)_Right + 12) = 0;
        }
    }

    unsafe internal static std.be* Begin(std.aa* o, std.be* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 4);
        *(int*)p = *(int*)o;
        return p;
    }

    unsafe internal static std.be* End(std.aa* o, std.be* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 8);
        *(int*)p = *(int*)o;
        return p;
    }

    unsafe internal static void Tidy(std.aa* o)
    {
        if (*(int*)((byte*)o + 4) != 0)
        {
            bss((std._Container_base12*)o);
            delete((void*)(*(int*)((byte*)o + 4)));
        }
        *(int*)((byte*)o + 4) = 0;
        *(int*)((byte*)o + 8) = 0;
        *(int*)((byte*)o + 12) = 0;
    }

    unsafe internal static std.bg* Begin(std.ad* o, std.bg* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 4);
        *(int*)p = *(int*)o;
        return p;
    }

    unsafe internal static std.bg* End(std.ad* o, std.bg* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 8);
        *(int*)p = *(int*)o;
        return p;
    }

    /// <summary>
    /// Finds the first node whose key is not less than _Keyval, using LowerBoundNode, and stores it
    /// in an iterator at p. A null o gives a zero container word.
    /// </summary>
    unsafe internal static std.af* LowerBound(std.av* o, std.af* p, ATL.q* _Keyval)
    {
        // LowerBoundNode does the tree search; this method only packages its node pointer.
        std.bn._Node* ptr = LowerBoundNode(o, _Keyval);
        *(int*)p = 0;
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = (int)ptr;
        // The null check mirrors MakeIterator, so the iterator is still built when no container
        // object is given.
        if (o != null)
        {
            *(int*)p = *(int*)o;
        }
        return p;
    }

    /// <summary>
    /// Returns the address of the right link of the head node at word 8. That head's right link
    /// holds the rightmost node, given the Right offset of 8.
    /// </summary>
    unsafe internal static std.bn._Node** RightMost(std.av* o)
    {
        return (std.bn._Node**)(*(int*)((byte*)o + 8) + 8);
    }

    /// <summary>
    /// Returns the head node's parent-link slot at offset 4, where the tree keeps its root.
    /// </summary>
    unsafe internal static std.bn._Node** Root(std.av* o)
    {
        return (std.bn._Node**)(*(int*)((byte*)o + 8) + 4);
    }

    /// <summary>
    /// For std.bn nodes the nil flag byte is at offset 21; the std.bw overload below keeps it at
    /// 17.
    /// </summary>
    unsafe internal static sbyte* IsNil(std.bn._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 21);
    }

    /// <summary>
    /// The key is stored at offset 12, right after the three 4-byte links Left, Parent and Right.
    /// </summary>
    unsafe internal static ATL.q* Key(std.bn._Node* _Pnode)
    {
        return (ATL.q*)((byte*)_Pnode + 12);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool KeyLess(std.l* o, ATL.q* _Left, ATL.q* _Right)
    {
        // The left key comes first only when CompareString returns a negative result.
        return CompareString(_Left, GetString((ATL.ar*)_Right)) < 0;
    }

    /// <summary>
    /// Extracts the node pointer stored in word 8 of an std.ai iterator.
    /// </summary>
    unsafe internal static std.bn._Node* Node(std.ai* o)
    {
        return (std.bn._Node*)(*(int*)((byte*)o + 8));
    }

    unsafe internal static std.ak* End(std.aj* o, std.ak* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 8);
        *(int*)p = *(int*)o;
        return p;
    }

    /// <summary>
    /// Same as the other MakeIterator overloads, converting an std.al position into an std.ak
    /// iterator for container o.
    /// </summary>
    unsafe internal static std.ak* MakeIterator(std.aj* o, std.ak* p, std.al* _Where)
    {
        *(int*)p = 0;
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)_Where + 8);
        if (o != null)
        {
            *(int*)p = *(int*)o;
        }
        return p;
    }

    /// <summary>
    /// Destroys the elements of an std.ao buffer, frees the buffer and zeroes first, last and
    /// capacity end.
    /// </summary>
    unsafe internal static void Tidy(std.ao* o)
    {
        if (*(int*)((byte*)o + 4) != 0)
        {
            bss((std._Container_base12*)o);
            std._Nonscalar_ptr_iterator_tag _Nonscalar_ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
            // afe receives the range first..last and the allocator object at offset 16, so element
            // cleanup is done there rather than in a loop here.
            afe(*(int*)((byte*)o + 4), *(int*)((byte*)o + 8), (std.bi*)((byte*)o + 16), _Nonscalar_ptr_iterator_tag);
            delete((void*)(*(int*)((byte*)o + 4)));
        }
        *(int*)((byte*)o + 4) = 0;
        *(int*)((byte*)o + 8) = 0;
        *(int*)((byte*)o + 12) = 0;
    }

    unsafe internal static void Destroy(std.br* o)
    {
    }

    /// <summary>
    /// Returns a new capacity, counted in 4-byte elements, that holds at least _Count. It grows the
    /// current capacity by half unless that would exceed the limit 1073741823. In that case the
    /// growth value is 0 and _Count is returned.
    /// </summary>
    unsafe internal static uint GrowTo(std.u* o, uint _Count)
    {
        // Current capacity is (capacity end - first) >> 2, using offset 12 rather than last.
        uint num = (uint)(*(int*)((byte*)o + 12) - *(int*)((byte*)o + 4) >> 2);
        uint num2 = num >> 1;
        uint num3;
        // The limit minus half is compared with the current capacity so that the sum is never
        // computed when it would pass the limit.
        if (unchecked(1073741823u - num2) < num)
        {
            num3 = 0u;
        }
        else
        {
            num3 = unchecked(num2 + num);
        }
        uint val = num3;
        // With capacity 10, the growth value is 15. If _Count is 20 the result is 20; if _Count is
        // 12 the result is 15.
        if (num3 < _Count)
        {
            val = _Count;
        }
        return val;
    }

    /// <summary>
    /// The count argument is ignored; the block is freed by its address alone. The other Deallocate
    /// overloads do the same.
    /// </summary>
    unsafe internal static void Deallocate(std.ay* o, ATL.q* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    unsafe internal static std.az* MakeIterator(std.w* o, std.az* p, std.x* _Where)
    {
        *(int*)p = 0;
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)_Where + 8);
        if (o != null)
        {
            *(int*)p = *(int*)o;
        }
        return p;
    }

    /// <summary>
    /// Same growth rule as the std.u overload, but for 16-byte elements with the limit 268435455.
    /// </summary>
    unsafe internal static uint GrowTo(std.w* o, uint _Count)
    {
        // Capacity is (capacity end - first) >> 4; 160 bytes gives 10, grown to 15 unless _Count
        // is larger.
        uint num = (uint)(*(int*)((byte*)o + 12) - *(int*)((byte*)o + 4) >> 4);
        uint num2 = num >> 1;
        uint num3;
        if (unchecked(268435455u - num2) < num)
        {
            num3 = 0u;
        }
        else
        {
            num3 = unchecked(num2 + num);
        }
        uint val = num3;
        if (num3 < _Count)
        {
            val = _Count;
        }
        return val;
    }

    unsafe internal static std.bc* MakeIterator(std.v* o, std.bc* p, std.bb* _Where)
    {
        *(int*)p = 0;
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)_Where + 8);
        if (o != null)
        {
            *(int*)p = *(int*)o;
        }
        return p;
    }

    unsafe internal static void Deallocate(std.ba* o, double* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    unsafe internal static std.bd* MakeIterator(std.y* o, std.bd* p, std.z* _Where)
    {
        *(int*)p = 0;
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)_Where + 8);
        if (o != null)
        {
            *(int*)p = *(int*)o;
        }
        return p;
    }

    unsafe internal static void Deallocate(std.bt* o, std.v* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    unsafe internal static std.be* MakeIterator(std.aa* o, std.be* p, std.bf* _Where)
    {
        *(int*)p = 0;
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)_Where + 8);
        if (o != null)
        {
            *(int*)p = *(int*)o;
        }
        return p;
    }

    unsafe internal static void Deallocate(std.bu* o, int* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    unsafe internal static std.bg* MakeIterator(std.ad* o, std.bg* p, std.bh* _Where)
    {
        *(int*)p = 0;
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)_Where + 8);
        if (o != null)
        {
            *(int*)p = *(int*)o;
        }
        return p;
    }

    /// <summary>
    /// Node link offsets for std.bn are Left at 0, Parent at 4 and Right at 8. These offsets agree
    /// with Root and RightMost above.
    /// </summary>
    unsafe internal static std.bn._Node** Left(std.bn._Node* _Pnode)
    {
        return (std.bn._Node**)_Pnode;
    }

    unsafe internal static std.bn._Node** Parent(std.bn._Node* _Pnode)
    {
        return (std.bn._Node**)((byte*)_Pnode + 4);
    }

    unsafe internal static std.bn._Node** Right(std.bn._Node* _Pnode)
    {
        return (std.bn._Node**)((byte*)_Pnode + 8);
    }

    unsafe internal static void Deallocate(std.bv* o, std.bn._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Growth rule for 20-byte elements: capacity plus half, limited by 214748364, and never less
    /// than _Count.
    /// </summary>
    unsafe internal static uint GrowTo(std.aj* o, uint _Count)
    {
        // With 200 bytes of capacity the count is 10 and the grown value is 15.
        uint num = (uint)((*(int*)((byte*)o + 12) - *(int*)((byte*)o + 4)) / 20);
        uint num2 = num >> 1;
        uint num3;
        // If the limit minus half is below the capacity, the grown value becomes 0 and _Count
        // decides the result.
        if (unchecked(214748364u - num2) < num)
        {
            num3 = 0u;
        }
        else
        {
            num3 = unchecked(num2 + num);
        }
        uint val = num3;
        if (num3 < _Count)
        {
            val = _Count;
        }
        return val;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool NotEqual(std.an* o, std.an* _Right)
    {
        return !abn(o, _Right);
    }

    unsafe internal static uint GrowTo(std.ao* o, uint _Count)
    {
        uint num = (uint)((*(int*)((byte*)o + 12) - *(int*)((byte*)o + 4)) / 20);
        uint num2 = num >> 1;
        uint num3;
        if (unchecked(214748364u - num2) < num)
        {
            num3 = 0u;
        }
        else
        {
            num3 = unchecked(num2 + num);
        }
        uint val = num3;
        if (num3 < _Count)
        {
            val = _Count;
        }
        return val;
    }

    unsafe internal static void Deallocate(std.bi* o, std.ap* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    unsafe internal static std.br* End(std.ax* o, std.br* p)
    {
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = *(int*)((byte*)o + 8);
        *(int*)p = *(int*)o;
        return p;
    }

    unsafe internal static void Deallocate(std.bx* o, std.bw._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool NotEqual(std.bb* o, std.bb* _Right)
    {
        return !abz(o, _Right);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool NotEqual(std.bf* o, std.bf* _Right)
    {
        return !acc(o, _Right);
    }

    /// <summary>
    /// The whole body is a call to bsr on the object viewed as its container base.
    /// </summary>
    unsafe internal static void Destroy(std.bz* o)
    {
        bsr((std._Container_base12*)o);
    }

    unsafe internal static void Deallocate(std.ca* o, std.n* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    unsafe internal static void Deallocate(std.cb* o, byte* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    unsafe internal static void Deallocate(std.cc* o, std.ad* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Root of a std.bw tree is found in the same way as for std.bn: the parent slot of the head
    /// node at word 8.
    /// </summary>
    unsafe internal static std.bw._Node** Root(std.ax* o)
    {
        return (std.bw._Node**)(*(int*)((byte*)o + 8) + 4);
    }

    /// <summary>
    /// std.bw nodes keep a color byte at 16 and the nil flag at 17, right after the key word at 12.
    /// </summary>
    unsafe internal static sbyte* Color(std.bw._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 16);
    }

    unsafe internal static sbyte* IsNil(std.bw._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 17);
    }

    unsafe internal static std.bw._Node** Left(std.bw._Node* _Pnode)
    {
        return (std.bw._Node**)_Pnode;
    }

    unsafe internal static std.bw._Node** Parent(std.bw._Node* _Pnode)
    {
        return (std.bw._Node**)((byte*)_Pnode + 4);
    }

    unsafe internal static std.bw._Node** Right(std.bw._Node* _Pnode)
    {
        return (std.bw._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// Growth rule for 8-byte elements with the limit 536870911; capacity is (capacity end - first)
    /// &gt;&gt; 3.
    /// </summary>
    unsafe internal static uint GrowTo(std.v* o, uint _Count)
    {
        // For example, 80 bytes of capacity gives 10, grown to 15 unless _Count is larger.
        uint num = (uint)(*(int*)((byte*)o + 12) - *(int*)((byte*)o + 4) >> 3);
        uint num2 = num >> 1;
        uint num3;
        if (unchecked(536870911u - num2) < num)
        {
            num3 = 0u;
        }
        else
        {
            num3 = unchecked(num2 + num);
        }
        uint val = num3;
        if (num3 < _Count)
        {
            val = _Count;
        }
        return val;
    }

    /// <summary>
    /// Same 20-byte growth rule and limit as GrowTo(std.aj*) and GrowTo(std.ao*).
    /// </summary>
    unsafe internal static uint GrowTo(std.y* o, uint _Count)
    {
        uint num = (uint)((*(int*)((byte*)o + 12) - *(int*)((byte*)o + 4)) / 20);
        uint num2 = num >> 1;
        uint num3;
        if (unchecked(214748364u - num2) < num)
        {
            num3 = 0u;
        }
        else
        {
            num3 = unchecked(num2 + num);
        }
        uint val = num3;
        if (num3 < _Count)
        {
            val = _Count;
        }
        return val;
    }

    /// <summary>
    /// Growth for 4-byte std.aa elements, identical in rule and limit to GrowTo(std.u*).
    /// </summary>
    unsafe internal static uint GrowTo(std.aa* o, uint _Count)
    {
        uint num = (uint)(*(int*)((byte*)o + 12) - *(int*)((byte*)o + 4) >> 2);
        uint num2 = num >> 1;
        uint num3;
        if (unchecked(1073741823u - num2) < num)
        {
            num3 = 0u;
        }
        else
        {
            num3 = unchecked(num2 + num);
        }
        uint val = num3;
        if (num3 < _Count)
        {
            val = _Count;
        }
        return val;
    }

    /// <summary>
    /// Frees every node under _Rootnode together with its string key. It recurses on each right
    /// child and walks down the left links in a loop, so recursion depth follows right links only.
    /// </summary>
    unsafe internal static void EraseSubtree(std.ax* o, std.bw._Node* _Rootnode)
    {
        std.bw._Node* ptr = _Rootnode;
        // The walk stops at a node whose nil flag at offset 17 is nonzero, so the nil node itself
        // is never freed here.
        while (*(sbyte*)((byte*)_Rootnode + 17) == 0)
        {
            // The right subtree is erased first, while this node is still alive to supply the
            // right link at offset 8.
            Module1.EraseSubtree(o, (std.bw._Node*)(*(int*)((byte*)ptr + 8)));
            // The left link is saved before the node is deleted, because the node's memory cannot
            // be read after delete.
            ptr = (std.bw._Node*)(*(int*)ptr);
            // DestroyString runs on the key at offset 12 before the node's memory is released.
            DestroyString((ATL.q*)((byte*)_Rootnode + 12));
            delete((void*)_Rootnode);
            // The loop continues with the saved left child, so a left-leaning chain of any length
            // uses no extra stack.
            _Rootnode = ptr;
        }
    }
}
