/*
 * Reads and writes raw 32-bit pointer fields at fixed byte offsets so that native containers,
 * iterators, tree nodes and handle-holding objects can be handled from managed code. Most helpers
 * are built on ReadPointer, WritePointer, ElementCount and ElementAt, which treat a container as a
 * proxy word followed by first, last and end pointers and an allocator. Move-assignment and tidy
 * helpers keep one owner per memory block by clearing those three pointers after a transfer or
 * release. A second group stores GCHandles in 4-byte native objects, caches two singletons in
 * gpCalMethodFactory and gpECalInterface, and forwards property sets and queries to the managed
 * objects behind those handles. Many callback entry points have empty bodies, return false or 0,
 * or only destroy the string or object passed to them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
    /// <summary>
    /// A container is five 4-byte words: proxy at 0, first at 4, last at 8, end at 12 and allocator
    /// at 16. Every offset assumes 4-byte pointers, and together they match the 20-byte
    /// NestedVectorElementSize stride used for arrays of containers.
    /// </summary>
    private const int ContainerProxyOffset = 0;
    private const int ContainerFirstOffset = 4;
    private const int ContainerLastOffset = 8;
    private const int ContainerEndOffset = 12;
    private const int ContainerAllocatorOffset = 16;
    /// <summary>
    /// Iterator layout: the proxy sits at 0 (the shared ContainerProxyOffset), the next link at 4
    /// and the element pointer at 8.
    /// </summary>
    private const int IteratorNextOffset = 4;
    private const int IteratorPointerOffset = 8;
    private const int StringElementSize = 4;
    private const int NestedVectorElementSize = 20;

    /// <summary>
    /// Dereferences a 32-bit int and widens it to a pointer, so the stored value must be a valid
    /// 32-bit address.
    /// </summary>
    private static byte* ReadPointer(void* structure, int offset)
    {
        return (byte*)*(int*)((byte*)structure + offset);
    }

    private static void WritePointer(void* structure, int offset, void* value)
    {
        *(int*)((byte*)structure + offset) = (int)value;
    }

    /// <summary>
    /// Divides the byte distance by elementSize. For example, first 0x1000 and last 0x1028 with
    /// size 4 gives 40 / 4 = 10 elements. An empty or cleared container (both null) gives 0.
    /// </summary>
    private static uint ElementCount(void* container, int elementSize)
    {
        return (uint)((ReadPointer(container, ContainerLastOffset) - ReadPointer(container, ContainerFirstOffset)) / elementSize);
    }

    /// <summary>
    /// Bounds-checks against the live element count before returning first + position *
    /// elementSize. With 3 elements, position 3 goes to _invalid_parameter_noinfo_noreturn, and
    /// position 2 at size 8 returns first + 16.
    /// </summary>
    private static byte* ElementAt(void* container, uint position, int elementSize)
    {
        byte* first = ReadPointer(container, ContainerFirstOffset);
        if (position >= ElementCount(container, elementSize))
        {
            _invalid_parameter_noinfo_noreturn();
        }
        return first + (int)(position * (uint)elementSize);
    }

    /// <summary>
    /// Resets only first, last and end. The proxy and allocator words are left as they are.
    /// </summary>
    private static void ClearContainer(void* container)
    {
        WritePointer(container, ContainerFirstOffset, null);
        WritePointer(container, ContainerLastOffset, null);
        WritePointer(container, ContainerEndOffset, null);
    }

    /// <summary>
    /// Only the block is released. No per-element cleanup runs here, unlike Tidy(std.cz*), so this
    /// suits only elements that need none.
    /// </summary>
    private static void TidyContainer(void* container)
    {
        byte* first = ReadPointer(container, ContainerFirstOffset);
        if (first != null)
        {
            bss((std._Container_base12*)container);
            delete((void*)first);
        }
        // Runs even when first was already null, so the three pointers always end up null.
        ClearContainer(container);
    }

    /// <summary>
    /// Moves ownership of source's block into target by copying first, last and end and then
    /// clearing source, so only one container can later free the block. The allocator word at
    /// offset 16 is not copied.
    /// </summary>
    private static void MoveAssignContainer(void* target, void* source)
    {
        // Without this check, TidyContainer would free the shared block and the following copies
        // would store freed pointers back into it.
        if (target == source)
        {
            return;
        }
        // The target's old block is released before it is overwritten, so target must not still be
        // referenced elsewhere.
        TidyContainer(target);
        bst((std._Container_base12*)target, (std._Container_base12*)source);
        WritePointer(target, ContainerFirstOffset, ReadPointer(source, ContainerFirstOffset));
        WritePointer(target, ContainerLastOffset, ReadPointer(source, ContainerLastOffset));
        WritePointer(target, ContainerEndOffset, ReadPointer(source, ContainerEndOffset));
        ClearContainer(source);
    }

    /// <summary>
    /// Fills an iterator from a container. The next link is cleared, the element pointer is read
    /// from pointerOffset (first for Begin, last for End), and the container's proxy word is copied
    /// to offset 0.
    /// </summary>
    private static void InitializeIterator(void* container, void* iterator, int pointerOffset)
    {
        WritePointer(iterator, IteratorNextOffset, null);
        WritePointer(iterator, IteratorPointerOffset, ReadPointer(container, pointerOffset));
        WritePointer(iterator, ContainerProxyOffset, ReadPointer(container, ContainerProxyOffset));
    }

    /// <summary>
    /// Returns an address 12 bytes into the node rather than a copy, so writes through it change
    /// the node in place.
    /// </summary>
    internal static unsafe ATL.q* Key(std.bw._Node* _Pnode)
    {
        return (ATL.q*)((byte*)_Pnode + 12);
    }

    /// <summary>
    /// Sizes the managed array from the element count and then reads each 4-byte element at first +
    /// 4 * index. An empty container gives a zero-length array.
    /// </summary>
    internal static unsafe string[] ToStringArray(std.u* vec)
    {
        string[] result = new string[ElementCount(vec, StringElementSize)];
        for (uint index = 0; index < ElementCount(vec, StringElementSize); index++)
        {
            ATL.q* element = (ATL.q*)ElementAt(vec, index, StringElementSize);
            result[index] = new string(GetString((ATL.ar*)element));
        }
        return result;
    }

    internal static unsafe ATL.q* Forward(ATL.q* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// A null destination skips the copy but still counts as constructed. The rollback call goes to
    /// the two-argument delete, whose body is empty, so a ConstructString exception propagates with
    /// nothing undone.
    /// </summary>
    internal static unsafe void Construct(std.ay* _Alval, ATL.q* _Pdest, ATL.q* _Src)
    {
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                ConstructString(_Pdest, _Src);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Pdest, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Assigns into existing destination slots 4 bytes apart, so the destination range must already
    /// hold constructed elements. Returns one past the last slot written: three sources give _Dest
    /// + 12, and an empty range returns _Dest unchanged.
    /// </summary>
    internal static unsafe ATL.q* CopyRange(ATL.q* _First, ATL.q* _Last, ATL.q* _Dest)
    {
        ATL.q* destination = _Dest;
        for (ATL.q* source = _First; source != _Last; source = (ATL.q*)((byte*)source + 4))
        {
            AssignString(destination, source);
            destination = (ATL.q*)((byte*)destination + 4);
        }
        return destination;
    }

    internal static unsafe ATL.q* adn(std.aw* _Val)
    {
        return (ATL.q*)_Val;
    }

    /// <summary>
    /// The allocator passed on is the word at offset 16 of the given vector, not the vector itself.
    /// </summary>
    internal static unsafe ATL.q* UninitializedMove(std.u* vector, ATL.q* _First, ATL.q* _Last, ATL.q* _Ptr)
    {
        return afv(_First, _Last, _Ptr, (std.ay*)((byte*)vector + ContainerAllocatorOffset), null, default(std._Nonscalar_ptr_iterator_tag));
    }

    internal static unsafe std.n* UninitializedMove(std.w* vector, std.n* _First, std.n* _Last, std.n* _Ptr)
    {
        return afw(_First, _Last, _Ptr, (std.ca*)((byte*)vector + ContainerAllocatorOffset), null, default(std._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Copies raw bytes with memmove, which tolerates overlapping ranges, and returns _Ptr plus the
    /// byte length. The vector argument is not read.
    /// </summary>
    internal static unsafe byte* UninitializedMove(std.ad* vector, byte* _First, byte* _Last, byte* _Ptr)
    {
        uint length = (uint)(_Last - _First);
        return (byte*)memmove((void*)_Ptr, (void*)_First, length) + length;
    }

    internal static unsafe std.ad* UninitializedMove(std.aj* vector, std.ad* _First, std.ad* _Last, std.ad* _Ptr)
    {
        return afx(_First, _Last, _Ptr, (std.cc*)((byte*)vector + ContainerAllocatorOffset), null, default(std._Nonscalar_ptr_iterator_tag));
    }

    internal static unsafe std.ap* UninitializedMove(std.ao* vector, std.ap* _First, std.ap* _Last, std.ap* _Ptr)
    {
        return afy(_First, _Last, _Ptr, (std.bi*)((byte*)vector + ContainerAllocatorOffset), null, default(std._Nonscalar_ptr_iterator_tag));
    }

    internal static unsafe void Swap(sbyte* _Left, sbyte* _Right)
    {
        sbyte temporary = *_Left;
        *_Left = *_Right;
        *_Right = temporary;
    }

    internal static unsafe void DestroyValue(std.ay* _Alval, ATL.q* _Pdest)
    {
        DestroyString(_Pdest);
    }

    /// <summary>
    /// The element count is scaled to bytes before memmove. For example, 3 doubles are 24 bytes,
    /// and the result is _Ptr + 3 as a double pointer.
    /// </summary>
    internal static unsafe double* UninitializedMove(std.v* vector, double* _First, double* _Last, double* _Ptr)
    {
        uint length = (uint)((_Last - _First) * sizeof(double));
        return (double*)((byte*)memmove((void*)_Ptr, (void*)_First, length) + length);
    }

    internal static unsafe std.v* UninitializedMove(std.y* vector, std.v* _First, std.v* _Last, std.v* _Ptr)
    {
        return aga(_First, _Last, _Ptr, (std.bt*)((byte*)vector + ContainerAllocatorOffset), null, default(std._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Same as the double overload with 4-byte elements: 5 ints copy 20 bytes and return _Ptr + 5.
    /// </summary>
    internal static unsafe int* UninitializedMove(std.aa* vector, int* _First, int* _Last, int* _Ptr)
    {
        uint length = (uint)((_Last - _First) * sizeof(int));
        return (int*)((byte*)memmove((void*)_Ptr, (void*)_First, length) + length);
    }

    internal static unsafe double* ElementAt(std.v* vector, uint _Pos)
    {
        return (double*)ElementAt(vector, _Pos, sizeof(double));
    }

    /// <summary>
    /// Offset 8 is read as the iterator's element pointer; it is the same offset as
    /// ContainerLastOffset.
    /// </summary>
    internal static unsafe std.br* ConstEnd(std.ax* list, std.br* iterator)
    {
        InitializeIterator(list, iterator, 8);
        return iterator;
    }

    /// <summary>
    /// Returns the address 20 bytes into the node, so Swap or direct writes through it change the
    /// node's byte in place.
    /// </summary>
    internal static unsafe sbyte* Color(std.bn._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 20);
    }

    /// <summary>
    /// A null array leaves vec untouched. Otherwise zv gets the combined count before AppendStrings
    /// runs; for example, 3 existing elements plus 2 new strings passes 5.
    /// </summary>
    internal static unsafe void AppendStringArray(string[] cliArray, std.u* vec)
    {
        if (cliArray != null)
        {
            zv(vec, (uint)cliArray.Length + ElementCount(vec, StringElementSize));
            AppendStrings(cliArray, vec);
        }
    }

    /// <summary>
    /// New rows are placed after the existing ones. With 2 existing rows and 3 incoming, afg gets
    /// 5, and rows go to indices 2, 3 and 4 at byte offsets 40, 60 and 80 from first.
    /// </summary>
    internal static unsafe void AppendDoubleArrays(double[][] cliArray, std.y* vec)
    {
        if (cliArray == null)
        {
            return;
        }
        uint rowCount = (uint)cliArray.Length;
        uint existingCount = ElementCount(vec, NestedVectorElementSize);
        afg(vec, existingCount + rowCount);
        for (uint index = 0; index < rowCount; index++)
        {
            // Rechecks the index against the count after afg. If afg left fewer than existingCount
            // + rowCount elements, the invalid-parameter routine runs and this method returns with
            // only some rows filled.
            if (index + existingCount >= ElementCount(vec, NestedVectorElementSize))
            {
                _invalid_parameter_noinfo_noreturn();
                return;
            }
            // The row address is recomputed from first on each pass rather than cached, so it
            // reflects the storage present after afg ran.
            std.v* row = (std.v*)(ReadPointer(vec, ContainerFirstOffset) + (int)((existingCount + index) * NestedVectorElementSize));
            double[] values = cliArray[index];
            // A null inner array leaves that row as afg left it. A non-null one passes the row's
            // current count plus the new length to acf before AppendDoubles.
            if (values != null)
            {
                acf(row, (uint)values.Length + ElementCount(row, sizeof(double)));
                AppendDoubles(values, row);
            }
        }
    }

    /// <summary>
    /// Move-assigns element by element at a 20-byte stride; the tag argument is not used. Each
    /// source is cleared after its move. The return value is one past the last destination, so two
    /// elements give _Dest + 40.
    /// </summary>
    internal static unsafe std.ad* MoveAssignRange(std.ad* _First, std.ad* _Last, std.ad* _Dest, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (std.ad* source = _First; source != _Last; source = (std.ad*)((byte*)source + NestedVectorElementSize))
        {
            MoveAssignContainer(_Dest, source);
            _Dest = (std.ad*)((byte*)_Dest + NestedVectorElementSize);
        }
        return _Dest;
    }

    /// <summary>
    /// Same stride and ownership transfer as the other MoveAssignRange, applied to std.v elements.
    /// </summary>
    internal static unsafe std.v* MoveAssignRange(std.v* _First, std.v* _Last, std.v* _Dest, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (std.v* source = _First; source != _Last; source = (std.v*)((byte*)source + NestedVectorElementSize))
        {
            MoveAssignContainer(_Dest, source);
            _Dest = (std.v*)((byte*)_Dest + NestedVectorElementSize);
        }
        return _Dest;
    }

    internal static unsafe void ConstructForwarded(std.ay* _Alval, ATL.q* _Pdest, ATL.q* _Src)
    {
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                ConstructString(_Pdest, _Src);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Pdest, (void*)_Pdest);
            }
        }
    }

    internal static unsafe std.v* ElementAt(std.y* vector, uint _Pos)
    {
        return (std.v*)ElementAt(vector, _Pos, NestedVectorElementSize);
    }

    internal static unsafe void MoveAssign(std.ad* vector, std.ad* _Right)
    {
        MoveAssignContainer(vector, _Right);
    }

    /// <summary>
    /// BuyNode builds a node from _Val, and InsertNode receives it with false as the last argument.
    /// The same result pointer is handed back to the caller.
    /// </summary>
    internal static unsafe std.cf* Insert(std.ax* tree, std.cf* result, ATL.q* _Val)
    {
        InsertNode(tree, result, BuyNode((std.bq*)tree, _Val), false);
        return result;
    }

    /// <summary>
    /// The element is reinterpreted as std.ax and handed to DestroyTree.
    /// </summary>
    internal static unsafe void DestroyValue(std.bi* _Alval, std.ap* _Pdest)
    {
        DestroyTree((std.ax*)_Pdest);
    }

    /// <summary>
    /// If _Val points inside the vector's own elements, its index is taken before abf can replace
    /// the storage, and the source is then re-derived from the new first pointer. For example, _Val
    /// at first + 16 gives index 2 (16 &gt;&gt; 3). abf is called only when last equals end, that
    /// is, when no spare slot is left.
    /// </summary>
    internal static unsafe void PushBack(std.v* vector, double* _Val)
    {
        byte* last = ReadPointer(vector, ContainerLastOffset);
        byte* first = ReadPointer(vector, ContainerFirstOffset);
        double* source;
        if ((byte*)_Val < last && first <= (byte*)_Val)
        {
            long index = (long)((byte*)_Val - first) >> 3;
            if (last == ReadPointer(vector, ContainerEndOffset))
            {
                abf(vector, 1u);
            }
            source = (double*)ReadPointer(vector, ContainerFirstOffset) + index;
        }
        else
        {
            if (last == ReadPointer(vector, ContainerEndOffset))
            {
                abf(vector, 1u);
            }
            // A value outside the vector is read through its original pointer even after abf runs.
            source = _Val;
        }

        // last is reread after any abf call because the storage may have changed.
        double* destination = (double*)ReadPointer(vector, ContainerLastOffset);
        bool constructed = false;
        try
        {
            // A null slot is skipped, but last still advances by sizeof(double).
            if (destination != null)
            {
                *destination = *source;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)destination, (void*)destination);
            }
        }
        // The element becomes visible only here, once its slot has been written.
        WritePointer(vector, ContainerLastOffset, ReadPointer(vector, ContainerLastOffset) + sizeof(double));
    }

    /// <summary>
    /// Same aliasing rule as the double PushBack: the shift by 2 divides by sizeof(int), so _Val
    /// at first + 12 gives index 3, and that index is re-read against the first pointer after abh.
    /// </summary>
    internal static unsafe void PushBack(std.aa* vector, int* _Val)
    {
        byte* last = ReadPointer(vector, ContainerLastOffset);
        byte* first = ReadPointer(vector, ContainerFirstOffset);
        int* source;
        if ((byte*)_Val < last && first <= (byte*)_Val)
        {
            long index = (long)((byte*)_Val - first) >> 2;
            if (last == ReadPointer(vector, ContainerEndOffset))
            {
                abh(vector, 1u);
            }
            source = (int*)ReadPointer(vector, ContainerFirstOffset) + index;
        }
        else
        {
            if (last == ReadPointer(vector, ContainerEndOffset))
            {
                abh(vector, 1u);
            }
            source = _Val;
        }

        int* destination = (int*)ReadPointer(vector, ContainerLastOffset);
        bool constructed = false;
        try
        {
            if (destination != null)
            {
                *destination = *source;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)destination, (void*)destination);
            }
        }
        // Advances last by 4 bytes after the copy, even when the slot was null.
        WritePointer(vector, ContainerLastOffset, ReadPointer(vector, ContainerLastOffset) + sizeof(int));
    }

    /// <summary>
    /// A null destination skips the copy and still counts as constructed. Any rollback goes through
    /// the empty two-argument delete.
    /// </summary>
    internal static unsafe void Construct(std.ba* _Alval, double* _Pdest, double* _Src)
    {
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                *_Pdest = *_Src;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Pdest, (void*)_Pdest);
            }
        }
    }

    internal static unsafe void Construct(std.bu* _Alval, int* _Pdest, int* _Src)
    {
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                *_Pdest = *_Src;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Pdest, (void*)_Pdest);
            }
        }
    }

    internal static unsafe void ConstructForwarded(std.bu* _Alval, int* _Pdest, int* _Src)
    {
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                *_Pdest = *_Src;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Pdest, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Empty body, so every rollback call to it in this class has no effect.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place)
    {
    }

    /// <summary>
    /// Ignores both arguments and does nothing.
    /// </summary>
    internal static unsafe void agr(CMCallbackInterface* callback, int stimulusSettingsID)
    {
    }

    internal static unsafe void agt(CMCallbackInterface* callback, int averageFactorIncrement)
    {
    }

    /// <summary>
    /// Always returns false and leaves both containers untouched.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool agu(CMCallbackInterface* callback, std.u* measurementIDs, std.cz* measurementDataArray)
    {
        return false;
    }

    /// <summary>
    /// The passed string is destroyed here, so the caller must not use standardState afterwards.
    /// </summary>
    internal static unsafe void agv(CMCallbackInterface* callback, ATL.q* standardState)
    {
        DestroyString(standardState);
    }

    internal static unsafe void agw(CMCallbackInterface* callback, ATL.q* systemState)
    {
        DestroyString(systemState);
    }

    /// <summary>
    /// The object is taken at offset 0 of segments, unlike the callback interfaces, where it lies 4
    /// bytes in.
    /// </summary>
    internal static unsafe void DestroySegments(CMSegments* segments)
    {
        DestroyObject((CMObject*)segments);
    }

    /// <summary>
    /// A self-assignment returns early. The object that AssignObject works on sits 4 bytes into the
    /// callback, and a null other is passed on as null instead of being offset.
    /// </summary>
    internal static unsafe CMCallbackInterface* AssignCallbackInterface(CMCallbackInterface* callback, CMCallbackInterface* other)
    {
        if (other == callback)
        {
            return callback;
        }
        CMCallbackInterface* otherObject = other != null ? (CMCallbackInterface*)((byte*)other + 4) : null;
        AssignObject((CMObject*)((byte*)callback + 4), (CMObject*)otherObject);
        return callback;
    }

    /// <summary>
    /// Reads the 32-bit value at handleHolder as a GCHandle and replaces that handle's target. The
    /// holder itself is not changed, so it must already contain an allocated handle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe at* SetHandleTarget(at* handleHolder, object target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)handleHolder));
        handle.Target = target;
        return handleHolder;
    }

    internal static unsafe void MoveAssign(std.w* vector, std.w* _Right)
    {
        MoveAssignContainer(vector, _Right);
    }

    /// <summary>
    /// Frees the block without any per-element work.
    /// </summary>
    internal static unsafe void Tidy(std.w* vector)
    {
        TidyContainer(vector);
    }

    /// <summary>
    /// Destroys connectionState and returns false without reading the other arguments.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahl(CMCallbackInterface2* callback, std.u* measurementIDs, std.db* measurementDataArray, int numTriggers, ATL.q* connectionState)
    {
        DestroyString(connectionState);
        return false;
    }

    /// <summary>
    /// Returns false without writing powersCoupled. This and the following getters leave their
    /// out-parameters unwritten, so callers must not read them after a false result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetPowersCoupled(CMCallbackInterface2* callback, int stimulusSettingsID, bool* powersCoupled)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetPowersVary(CMCallbackInterface2* callback, int stimulusSettingsID, bool* powersVary)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetPortPower(CMCallbackInterface2* callback, int stimulusSettingsID, int frequencySegmentIndex, int logicalPort, double* dBmPower)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetBandwidthsVary(CMCallbackInterface2* callback, int stimulusSettingsID, bool* bandwidthsVary)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetIFBandwidth(CMCallbackInterface2* callback, int stimulusSettingsID, int frequencySegmentIndex, double* ifbwHz)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetAverageFactor(CMCallbackInterface2* callback, int stimulusSettingsID, int* avgFactor)
    {
        return false;
    }

    /// <summary>
    /// Uses the same 4-byte object offset as AssignCallbackInterface.
    /// </summary>
    internal static unsafe void DestroyCallbackInterface(CMCallbackInterface* callback)
    {
        DestroyObject((CMObject*)((byte*)callback + 4));
    }

    /// <summary>
    /// Delegates to the CMCallbackInterface overload, so the 4-byte object offset applies to this
    /// callback type too.
    /// </summary>
    internal static unsafe CMCallbackInterface2* AssignCallbackInterface(CMCallbackInterface2* callback, CMCallbackInterface2* other)
    {
        if (other == callback)
        {
            return callback;
        }
        AssignCallbackInterface((CMCallbackInterface*)callback, (CMCallbackInterface*)other);
        return callback;
    }

    internal static unsafe std.cz* ElementAt(std.db* vector, uint _Pos)
    {
        return (std.cz*)ElementAt(vector, _Pos, NestedVectorElementSize);
    }

    /// <summary>
    /// Counts 20-byte elements.
    /// </summary>
    internal static unsafe uint Size(std.cz* vector)
    {
        return ElementCount(vector, NestedVectorElementSize);
    }

    internal static unsafe std.w* ElementAt(std.cz* vector, uint _Pos)
    {
        return (std.w*)ElementAt(vector, _Pos, NestedVectorElementSize);
    }

    /// <summary>
    /// aid runs over [first, last) with the allocator at offset 16 before the block is deleted.
    /// first is read again for the delete, and the three pointers are cleared whether or not a
    /// block existed.
    /// </summary>
    internal static unsafe void Tidy(std.db* vector)
    {
        if (ReadPointer(vector, ContainerFirstOffset) != null)
        {
            bss((std._Container_base12*)vector);
            aid((std.cz*)ReadPointer(vector, ContainerFirstOffset), (std.cz*)ReadPointer(vector, ContainerLastOffset), (std.dc*)((byte*)vector + ContainerAllocatorOffset), default(std._Nonscalar_ptr_iterator_tag));
            delete((void*)ReadPointer(vector, ContainerFirstOffset));
        }
        ClearContainer(vector);
    }

    /// <summary>
    /// The count argument is ignored; the whole block is deleted.
    /// </summary>
    internal static unsafe void Deallocate(std.dc* allocator, std.cz* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Each 20-byte element is passed to Tidy before the block itself is deleted.
    /// </summary>
    internal static unsafe void Tidy(std.cz* vector)
    {
        if (ReadPointer(vector, ContainerFirstOffset) != null)
        {
            bss((std._Container_base12*)vector);
            std.w* last = (std.w*)ReadPointer(vector, ContainerLastOffset);
            // last is read once before the loop, because each element's Tidy changes only that
            // element's own pointers.
            for (std.w* element = (std.w*)ReadPointer(vector, ContainerFirstOffset); element != last; element = (std.w*)((byte*)element + NestedVectorElementSize))
            {
                Tidy(element);
            }
            delete((void*)ReadPointer(vector, ContainerFirstOffset));
        }
        ClearContainer(vector);
    }

    internal static unsafe void Deallocate(std.dh* allocator, std.w* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Empty body: neither minFreqHz nor maxFreqHz is written.
    /// </summary>
    internal static unsafe void GetFrequencyRange(CMCallbackInterface3* callback, int stimSettingsID, double* minFreqHz, double* maxFreqHz)
    {
    }

    /// <summary>
    /// Destroys the passed stimulus and returns 0 without using the other arguments.
    /// </summary>
    internal static unsafe int ail(CMCallbackInterface3* callback, int refStimSettingsID, CMSegments* stimulus)
    {
        DestroyObject((CMObject*)stimulus);
        return 0;
    }

    /// <summary>
    /// Returns false and leaves delayStimSettingIDs unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetDelayStimSettingIDs(CMCallbackInterface3* callback, int refStimSettingID, std.aa* delayStimSettingIDs)
    {
        return false;
    }

    internal static unsafe void DestroyCallbackInterface(CMCallbackInterface2* callback)
    {
        DestroyObject((CMObject*)((byte*)callback + 4));
    }

    /// <summary>
    /// Delegates through the CMCallbackInterface2 overload to the CMCallbackInterface one, with the
    /// same 4-byte object offset.
    /// </summary>
    internal static unsafe CMCallbackInterface3* AssignCallbackInterface(CMCallbackInterface3* callback, CMCallbackInterface3* other)
    {
        if (other == callback)
        {
            return callback;
        }
        AssignCallbackInterface((CMCallbackInterface2*)callback, (CMCallbackInterface2*)other);
        return callback;
    }

    internal static unsafe CMCalMethodFactory* GetCalMethodFactoryInstance()
    {
        if (gpCalMethodFactory == null)
        {
            CMCalMethodFactory* factory = (CMCalMethodFactory*)@new(4u);
            bool constructed = false;
            try
            {
                if (factory != null)
                {
                    // The GCHandle keeps the managed singleton reachable, and its IntPtr is stored
                    // in the object's only word.
                    IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(Agilent.CTD.Calibration.CalibrationMethod.CalMethodFactory.Instance));
                    WritePointer(factory, 0, handle.ToPointer());
                }
                constructed = true;
            }
            finally
            {
                // If GCHandle.Alloc throws, the block is deleted, gpCalMethodFactory stays null
                // and the exception propagates.
                if (!constructed)
                {
                    delete((void*)factory);
                }
            }
            gpCalMethodFactory = factory;
        }
        return gpCalMethodFactory;
    }

    /// <summary>
    /// Empty body; the iterator needs no teardown here.
    /// </summary>
    internal static unsafe void Destroy(std.dq* iterator)
    {
    }

    /// <summary>
    /// Converts the container to a managed string array and assigns it to the property. The cast
    /// throws InvalidCastException if the handle target is not a CalMethodFactory.
    /// </summary>
    internal static unsafe void SetThruMethodPriorities(CMCalMethodFactory* factory, std.u* thruMethodPriorities)
    {
        ((Agilent.CTD.Calibration.CalibrationMethod.CalMethodFactory)HandleTarget((at*)factory)).ThruMethodPriorities = ToStringArray(thruMethodPriorities);
    }

    internal static unsafe void SetECalThruMethodPriorities(CMCalMethodFactory* factory, std.u* ECalThruMethodPriorities)
    {
        ((Agilent.CTD.Calibration.CalibrationMethod.CalMethodFactory)HandleTarget((at*)factory)).ECalThruMethodPriorities = ToStringArray(ECalThruMethodPriorities);
    }

    internal static unsafe void SetOnePortCalMethodPriorities(CMCalMethodFactory* factory, std.u* onePortCalMethodPriorities)
    {
        ((Agilent.CTD.Calibration.CalibrationMethod.CalMethodFactory)HandleTarget((at*)factory)).OnePortCalMethodPriorities = ToStringArray(onePortCalMethodPriorities);
    }

    /// <summary>
    /// Begin and End differ only in the pointer copied into the iterator: first for Begin, last for
    /// End.
    /// </summary>
    internal static unsafe std.dm* Begin(std.dl* vector, std.dm* iterator)
    {
        InitializeIterator(vector, iterator, ContainerFirstOffset);
        return iterator;
    }

    internal static unsafe std.dm* End(std.dl* vector, std.dm* iterator)
    {
        InitializeIterator(vector, iterator, ContainerLastOffset);
        return iterator;
    }

    internal static unsafe std.dq* Begin(std.dp* vector, std.dq* iterator)
    {
        InitializeIterator(vector, iterator, ContainerFirstOffset);
        return iterator;
    }

    internal static unsafe std.dq* End(std.dp* vector, std.dq* iterator)
    {
        InitializeIterator(vector, iterator, ContainerLastOffset);
        return iterator;
    }

    internal static unsafe std.an* Begin(std.u* vector, std.an* iterator)
    {
        InitializeIterator(vector, iterator, ContainerFirstOffset);
        return iterator;
    }

    internal static unsafe std.an* End(std.u* vector, std.an* iterator)
    {
        InitializeIterator(vector, iterator, ContainerLastOffset);
        return iterator;
    }

    internal static unsafe std.bf* Begin(std.aa* vector, std.bf* iterator)
    {
        InitializeIterator(vector, iterator, ContainerFirstOffset);
        return iterator;
    }

    internal static unsafe std.bf* End(std.aa* vector, std.bf* iterator)
    {
        InitializeIterator(vector, iterator, ContainerLastOffset);
        return iterator;
    }

    /// <summary>
    /// Same null-skip and empty rollback as Construct.
    /// </summary>
    internal static unsafe void ConstructValue(std.ay* _Alval, ATL.q* _Pdest, ATL.q* _Src)
    {
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                ConstructString(_Pdest, _Src);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Pdest, (void*)_Pdest);
            }
        }
    }

    internal static unsafe Agilent.CTD.Calibration.ConnectionList.Connection GetConnection(CMConnection* connection)
    {
        return (Agilent.CTD.Calibration.ConnectionList.Connection)HandleTarget((at*)connection);
    }

    /// <summary>
    /// Unlike the callback interfaces, the object here sits at offset 0 of the connection.
    /// </summary>
    internal static unsafe CMConnection* AssignConnection(CMConnection* connection, CMConnection* other)
    {
        if (other == connection)
        {
            return connection;
        }
        AssignObject((CMObject*)connection, (CMObject*)other);
        return connection;
    }

    /// <summary>
    /// Stores a handle to a new Connection in the first word of storage supplied by the caller. The
    /// returned pointer is that same storage.
    /// </summary>
    internal static unsafe CMConnection* ConstructConnection(CMConnection* connection)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(new Agilent.CTD.Calibration.ConnectionList.Connection()));
        WritePointer(connection, 0, handle.ToPointer());
        return connection;
    }

    /// <summary>
    /// The object returned by HandleTarget must be a CompositeDevice. Otherwise the cast throws
    /// InvalidCastException.
    /// </summary>
    internal static unsafe void SetTopology(CMConnection* connection, std.u* topology)
    {
        ((Agilent.CTD.Calibration.CalStandard.CompositeDevice)HandleTarget((at*)connection)).setTopology(ToStringArray(topology));
    }

    /// <summary>
    /// Returns false, leaving *connectorsMate unwritten, when either port has no free connector.
    /// The pair port is looked up only once the first port has one.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConnectorsMate(CMConnection* connection, int logicalPort, int logicalPairPort, bool* connectorsMate)
    {
        Agilent.CTD.Calibration.CalStandard.Connector portConnector = ((Agilent.CTD.Calibration.CalStandard.CompositeDevice)HandleTarget((at*)connection)).getFreePortConnector(logicalPort);
        if ((object)portConnector == null)
        {
            return false;
        }
        Agilent.CTD.Calibration.CalStandard.Connector pairConnector = ((Agilent.CTD.Calibration.CalStandard.CompositeDevice)HandleTarget((at*)connection)).getFreePortConnector(logicalPairPort);
        if ((object)pairConnector == null)
        {
            return false;
        }
        *connectorsMate = portConnector.connectorsMate(pairConnector);
        return true;
    }

    internal static unsafe Agilent.CTD.Calibration.ECalInterface GetECalInterface(CMECalInterface* ecalInterface)
    {
        return (Agilent.CTD.Calibration.ECalInterface)HandleTarget((at*)ecalInterface);
    }

    internal static unsafe Agilent.CTD.Calibration.ISimulateECal GetSimulateECal(CMISimulateECal* simulateECal)
    {
        return (Agilent.CTD.Calibration.ISimulateECal)HandleTarget((at*)simulateECal);
    }

    /// <summary>
    /// Same one-time creation as GetCalMethodFactoryInstance, but holding a GCHandle to the
    /// ECalInterface singleton.
    /// </summary>
    internal static unsafe CMECalInterface* GetECalInstance()
    {
        if (gpECalInterface == null)
        {
            CMECalInterface* ecalInterface = (CMECalInterface*)@new(4u);
            bool constructed = false;
            try
            {
                if (ecalInterface != null)
                {
                    IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(Agilent.CTD.Calibration.ECalInterface.Instance));
                    WritePointer(ecalInterface, 0, handle.ToPointer());
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)ecalInterface);
                }
            }
            gpECalInterface = ecalInterface;
        }
        return gpECalInterface;
    }

    /// <summary>
    /// Any exception, including a failed cast of the handle target, is caught and discarded, so
    /// callers get no signal of failure.
    /// </summary>
    internal static unsafe void ReleaseAllECalInterfaces(CMECalInterface* ecalInterface)
    {
        try
        {
            ((Agilent.CTD.Calibration.ECalInterface)HandleTarget((at*)ecalInterface)).ReleaseAllECalInterfaces();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Destroys the object at offset 0 of simulateECal.
    /// </summary>
    internal static unsafe void DestroySimulateECal(CMISimulateECal* simulateECal)
    {
        DestroyObject((CMObject*)simulateECal);
    }
}
