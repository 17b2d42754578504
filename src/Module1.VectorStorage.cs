/*
 * Manages native vector storage through each header's first, last and end pointers. Reserve-style
 * methods allocate a block from @new, move or copy the existing elements into it, release the old
 * storage, then point the header at the new block. Grow-by-count methods first check the free
 * slots, then pick a new capacity through GrowTo, VectorGrowTo or GrowCapacity. Resize, clear and
 * buy methods adjust the last pointer and construct or destroy the affected elements. Range
 * helpers copy, move or destroy elements between raw pointers, and each returns the end of what it
 * wrote. The copy constructors and iterator comparisons build on these helpers.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Vector helpers: growing, resizing, clearing, copying and moving the native vectors whose header
/// layout Module1.LayoutAndInterfaces.cs describes.
/// </summary>
internal unsafe partial class Module1
{
    internal static unsafe CMCalKitManager* gpCalKitManager;
    internal static unsafe CMCalMethodFactory* gpCalMethodFactory;
    internal static unsafe CMECalInterface* gpECalInterface;
    internal static unsafe CMNoiseTunerInterface* gpNoiseTunerInterface;

    /// <summary>
    /// Element strides in bytes. Every count, capacity and address calculation below multiplies or
    /// divides by one of these sizes.
    /// </summary>
    private const int IntElementSize = 4;
    private const int PairElementSize = 8;
    private const int ComplexElementSize = 16;
    private const int StandardInfoElementSize = 80;
    private const int ShownPairElementSize = 24;
    private const int UncertaintyStepElementSize = 360;

    /// <summary>
    /// Capacity is (end − first) / elementSize. For example, 40 bytes of 8-byte pairs give 5. A
    /// zeroed header has both pointers null and yields 0.
    /// </summary>
    private static unsafe uint Capacity(void* vector, int elementSize)
    {
        return (uint)((ReadPointer(vector, ContainerEndOffset) - ReadPointer(vector, ContainerFirstOffset)) / elementSize);
    }

    /// <summary>
    /// Points the vector at a block that now holds its size elements and has room for capacity.
    /// </summary>
    private static unsafe void AdoptStorage(void* vector, byte* block, uint size, uint capacity, int elementSize)
    {
        // Called after the old storage is released, because Tidy and its variants read the
        // header's old pointers. For example, size 3, capacity 8 and 4-byte elements put last at
        // block+12 and end at block+32.
        WritePointer(vector, ContainerFirstOffset, block);
        WritePointer(vector, ContainerLastOffset, block + size * elementSize);
        WritePointer(vector, ContainerEndOffset, block + capacity * elementSize);
    }

    /// <summary>
    /// Same growth rule as the GrowTo overloads, for element types that have none.
    /// </summary>
    private static unsafe uint GrowCapacity(void* vector, uint needed, int elementSize)
    {
        uint capacity = Capacity(vector, elementSize);
        // Grows by half: capacity + capacity/2, unless that could exceed uint.MaxValue /
        // elementSize, in which case grown becomes 0. The larger of grown and needed wins.
        // Capacity 4 with needed 5 gives 6, and capacity 0 gives needed.
        uint grown = uint.MaxValue / (uint)elementSize - (capacity >> 1) < capacity ? 0u : capacity + (capacity >> 1);
        return grown < needed ? needed : grown;
    }

    private static unsafe bool NeedsRoom(void* vector, uint count, int elementSize)
    {
        // Free slots are capacity − size. For example, capacity 6, size 5 and count 2 give 1 < 2,
        // so more room is needed.
        return Capacity(vector, elementSize) - ElementCount(vector, elementSize) < count;
    }

    /// <summary>
    /// Zeroes whole words, which gives empty vector headers and all-clear bits.
    /// </summary>
    private static unsafe void ZeroFill(byte* first, byte* last)
    {
        // Writes four bytes per step. Every range passed here is a multiple of 4: headers of 20
        // bytes and the 40- and 20-byte spans in aqz.
        for (int* word = (int*)first; word < (int*)last; word++)
        {
            *word = 0;
        }
    }

    /// <summary>
    /// Moves 20-byte vector headers into raw storage: each destination is zeroed, takes the three
    /// pointers and leaves its source empty.
    /// </summary>
    private static unsafe byte* MoveHeaders(byte* first, byte* last, byte* dest)
    {
        // The loop steps the source and destination together in 20-byte strides. The returned
        // pointer is one past the last header written.
        for (byte* source = first; source != last; source += NestedVectorElementSize)
        {
            // The destination is zeroed before MoveAssignContainer takes the source's pointers, so
            // it never holds leftover bytes.
            ZeroFill(dest, dest + NestedVectorElementSize);
            MoveAssignContainer(dest, source);
            dest += NestedVectorElementSize;
        }
        return dest;
    }

    /// <summary>
    /// Only grows the vector; a count within the current capacity changes nothing. The size is read
    /// before the move because Tidy resets the header, and AdoptStorage needs the old size.
    /// </summary>
    internal static unsafe void zv(std.u* vector, uint count)
    {
        if (Capacity(vector, StringElementSize) < count)
        {
            uint size = ElementCount(vector, StringElementSize);
            byte* block = (byte*)@new(count * StringElementSize);
            // Elements move into the new block before Tidy releases the old storage. Reversing
            // these two steps would read released memory.
            UninitializedMove(vector, (ATL.q*)ReadPointer(vector, ContainerFirstOffset), (ATL.q*)ReadPointer(vector, ContainerLastOffset), (ATL.q*)block);
            Tidy(vector);
            AdoptStorage(vector, block, size, count, StringElementSize);
        }
    }

    /// <summary>
    /// Same steps as zv for 8-byte doubles. For example, capacity 4 and count 10 give an 80-byte
    /// block.
    /// </summary>
    internal static unsafe void acf(std.v* vector, uint count)
    {
        if (Capacity(vector, sizeof(double)) < count)
        {
            uint size = ElementCount(vector, sizeof(double));
            byte* block = (byte*)@new(count * sizeof(double));
            UninitializedMove(vector, (double*)ReadPointer(vector, ContainerFirstOffset), (double*)ReadPointer(vector, ContainerLastOffset), (double*)block);
            Tidy(vector);
            AdoptStorage(vector, block, size, count, sizeof(double));
        }
    }

    /// <summary>
    /// Same steps as zv for 4-byte ints.
    /// </summary>
    internal static unsafe void acj(std.aa* vector, uint count)
    {
        if (Capacity(vector, IntElementSize) < count)
        {
            uint size = ElementCount(vector, IntElementSize);
            byte* block = (byte*)@new(count * IntElementSize);
            UninitializedMove(vector, (int*)ReadPointer(vector, ContainerFirstOffset), (int*)ReadPointer(vector, ContainerLastOffset), (int*)block);
            Tidy(vector);
            AdoptStorage(vector, block, size, count, IntElementSize);
        }
    }

    /// <summary>
    /// Same steps for 8-byte pairs, using VectorUninitializedMove and TidyVector.
    /// </summary>
    private static unsafe void Reserve(std.cx* vector, uint count)
    {
        if (Capacity(vector, PairElementSize) < count)
        {
            uint size = ElementCount(vector, PairElementSize);
            byte* block = (byte*)@new(count * PairElementSize);
            VectorUninitializedMove(vector, (std.ah*)ReadPointer(vector, ContainerFirstOffset), (std.ah*)ReadPointer(vector, ContainerLastOffset), (std.ah*)block);
            TidyVector(vector);
            AdoptStorage(vector, block, size, count, PairElementSize);
        }
    }

    /// <summary>
    /// For 80-byte standard-info elements, bdd copy-constructs each element through aqz into the
    /// new block before Tidy releases the old storage.
    /// </summary>
    private static unsafe void Reserve(std.en* vector, uint count)
    {
        if (Capacity(vector, StandardInfoElementSize) < count)
        {
            uint size = ElementCount(vector, StandardInfoElementSize);
            byte* block = (byte*)@new(count * StandardInfoElementSize);
            bdd(vector, (CMErrorCorrectionManager.SMConnectionStandardInfo*)ReadPointer(vector, ContainerFirstOffset), (CMErrorCorrectionManager.SMConnectionStandardInfo*)ReadPointer(vector, ContainerLastOffset), (CMErrorCorrectionManager.SMConnectionStandardInfo*)block);
            Tidy(vector);
            AdoptStorage(vector, block, size, count, StandardInfoElementSize);
        }
    }

    /// <summary>
    /// For vectors whose elements are vector headers: the moved-from headers are empty, so tidying
    /// the old storage frees only its block.
    /// </summary>
    private static unsafe void ReserveHeaders(void* vector, uint count)
    {
        if (Capacity(vector, NestedVectorElementSize) < count)
        {
            uint size = ElementCount(vector, NestedVectorElementSize);
            byte* block = (byte*)@new(count * NestedVectorElementSize);
            // Moving the headers leaves every source header empty, so TidyContainer on the outer
            // vector does not reach the inner storage now owned by the new block.
            MoveHeaders(ReadPointer(vector, ContainerFirstOffset), ReadPointer(vector, ContainerLastOffset), block);
            TidyContainer(vector);
            AdoptStorage(vector, block, size, count, NestedVectorElementSize);
        }
    }

    /// <summary>
    /// For element types whose layout is not shown (std.dn, SMUncertaintyCalStep): the bytes that
    /// the code shows an element to span are copied, and nothing is destroyed.
    /// </summary>
    private static unsafe void ReserveBytes(void* vector, uint count, int elementSize)
    {
        // Elements are relocated bitwise, so the old block holds no element that needs teardown.
        if (Capacity(vector, elementSize) < count)
        {
            uint size = ElementCount(vector, elementSize);
            byte* block = (byte*)@new(count * (uint)elementSize);
            memmove(block, ReadPointer(vector, ContainerFirstOffset), size * (uint)elementSize);
            TidyContainer(vector);
            AdoptStorage(vector, block, size, count, elementSize);
        }
    }

    /// <summary>
    /// Ensures room for count more elements. For example, capacity 4, size 4 and count 1 give a
    /// needed 5. Under the half-growth rule, zv then reserves 6.
    /// </summary>
    internal static unsafe void xu(std.u* vector, uint count)
    {
        if (NeedsRoom(vector, count, StringElementSize))
        {
            zv(vector, GrowTo(vector, ElementCount(vector, StringElementSize) + count));
        }
    }

    /// <summary>
    /// Same as xu for doubles, reserving through acf.
    /// </summary>
    internal static unsafe void abf(std.v* vector, uint count)
    {
        if (NeedsRoom(vector, count, sizeof(double)))
        {
            acf(vector, GrowTo(vector, ElementCount(vector, sizeof(double)) + count));
        }
    }

    /// <summary>
    /// For vectors of 20-byte headers, reserving through ReserveHeaders.
    /// </summary>
    internal static unsafe void abg(std.y* vector, uint count)
    {
        if (NeedsRoom(vector, count, NestedVectorElementSize))
        {
            ReserveHeaders(vector, GrowTo(vector, ElementCount(vector, NestedVectorElementSize) + count));
        }
    }

    /// <summary>
    /// Same as xu for ints, reserving through acj.
    /// </summary>
    internal static unsafe void abh(std.aa* vector, uint count)
    {
        if (NeedsRoom(vector, count, IntElementSize))
        {
            acj(vector, GrowTo(vector, ElementCount(vector, IntElementSize) + count));
        }
    }

    /// <summary>
    /// Pairs use VectorGrowTo and the pair Reserve.
    /// </summary>
    internal static unsafe void alz(std.cx* vector, uint count)
    {
        if (NeedsRoom(vector, count, PairElementSize))
        {
            Reserve(vector, VectorGrowTo(vector, ElementCount(vector, PairElementSize) + count));
        }
    }

    /// <summary>
    /// Standard-info elements use GrowCapacity directly.
    /// </summary>
    internal static unsafe void auz(std.en* vector, uint count)
    {
        if (NeedsRoom(vector, count, StandardInfoElementSize))
        {
            Reserve(vector, GrowCapacity(vector, ElementCount(vector, StandardInfoElementSize) + count, StandardInfoElementSize));
        }
    }

    /// <summary>
    /// Same as abg, with the capacity from GrowCapacity.
    /// </summary>
    internal static unsafe void avs(std.cz* vector, uint count)
    {
        if (NeedsRoom(vector, count, NestedVectorElementSize))
        {
            ReserveHeaders(vector, GrowCapacity(vector, ElementCount(vector, NestedVectorElementSize) + count, NestedVectorElementSize));
        }
    }

    /// <summary>
    /// 24-byte elements are reserved by byte copy through ReserveBytes.
    /// </summary>
    internal static unsafe void aww(std.dl* vector, uint count)
    {
        if (NeedsRoom(vector, count, ShownPairElementSize))
        {
            ReserveBytes(vector, GrowCapacity(vector, ElementCount(vector, ShownPairElementSize) + count, ShownPairElementSize), ShownPairElementSize);
        }
    }

    /// <summary>
    /// 360-byte elements are reserved by byte copy in the same way.
    /// </summary>
    internal static unsafe void axl(std.em* vector, uint count)
    {
        if (NeedsRoom(vector, count, UncertaintyStepElementSize))
        {
            ReserveBytes(vector, GrowCapacity(vector, ElementCount(vector, UncertaintyStepElementSize) + count, UncertaintyStepElementSize), UncertaintyStepElementSize);
        }
    }

    /// <summary>
    /// Resizes a vector of vector headers: the surplus is destroyed by the caller's destroy, and
    /// new elements are empty headers.
    /// </summary>
    private static unsafe void ResizeHeaders(void* vector, uint count, delegate*<byte*, byte*, void> destroy)
    {
        // Shrinking hands the surplus range [first + count·20, last) to destroy. Growing passes
        // the absolute count to GrowCapacity. For example, size 2, count 5 and capacity 2 give 3 <
        // 5, so capacity becomes 5.
        uint size = ElementCount(vector, NestedVectorElementSize);
        byte* first = ReadPointer(vector, ContainerFirstOffset);
        if (count < size)
        {
            destroy(first + count * NestedVectorElementSize, ReadPointer(vector, ContainerLastOffset));
        }
        else if (count > size)
        {
            ReserveHeaders(vector, GrowCapacity(vector, count, NestedVectorElementSize));
            // First is read again because the reserve may have moved the storage to a new block.
            first = ReadPointer(vector, ContainerFirstOffset);
            // The new slots are zeroed into empty headers. In the example above, that is bytes 40
            // to 100.
            ZeroFill(first + size * NestedVectorElementSize, first + count * NestedVectorElementSize);
        }
        WritePointer(vector, ContainerLastOffset, first + count * NestedVectorElementSize);
    }

    /// <summary>
    /// Frees vectors of doubles or ints, whose elements need no teardown.
    /// </summary>
    private static unsafe void DestroyPlainVectors(byte* first, byte* last)
    {
        // Each inner header's storage is released with TidyContainer; the elements themselves need
        // no teardown.
        for (; first != last; first += NestedVectorElementSize)
        {
            TidyContainer(first);
        }
    }

    /// <summary>
    /// Delegates to bhr, which tidies each inner header.
    /// </summary>
    private static unsafe void DestroyStringVectors(byte* first, byte* last)
    {
        bhr((std.u*)first, (std.u*)last, null, default(std._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Resize whose surplus goes through DestroyPlainVectors.
    /// </summary>
    internal static unsafe void afg(std.y* vector, uint count)
    {
        ResizeHeaders(vector, count, &DestroyPlainVectors);
    }

    /// <summary>
    /// Resize whose surplus goes through DestroyStringVectors.
    /// </summary>
    internal static unsafe void bid(std.dp* vector, uint count)
    {
        ResizeHeaders(vector, count, &DestroyStringVectors);
    }

    /// <summary>
    /// Resize whose surplus goes through DestroyPlainVectors.
    /// </summary>
    internal static unsafe void bif(std.eb* vector, uint count)
    {
        ResizeHeaders(vector, count, &DestroyPlainVectors);
    }

    /// <summary>
    /// New elements are empty CStrings.
    /// </summary>
    internal static unsafe void bic(std.u* vector, uint count)
    {
        uint size = ElementCount(vector, StringElementSize);
        if (count < size)
        {
            // Shrinking destroys the CStrings at indices count through size − 1, then pulls last
            // back.
            for (uint index = count; index < size; index++)
            {
                DestroyString((ATL.q*)ElementAt(vector, index, StringElementSize));
            }
            WritePointer(vector, ContainerLastOffset, ReadPointer(vector, ContainerFirstOffset) + count * StringElementSize);
        }
        if (size < count)
        {
            // Growing reserves count − size more slots once, before any construction.
            xu(vector, count - size);
        }
        // Each empty CString is constructed at last, and last advances after each one, so last
        // always marks the end of the constructed elements. For example, size 1 and count 3
        // construct two strings.
        for (; size < count; size++)
        {
            ConstructString((ATL.q*)ReadPointer(vector, ContainerLastOffset));
            WritePointer(vector, ContainerLastOffset, ReadPointer(vector, ContainerLastOffset) + StringElementSize);
        }
    }

    /// <summary>
    /// _Buy: a new block for count elements, with first = last. False, with nothing allocated, for
    /// a count of 0.
    /// </summary>
    private static unsafe bool Buy(void* vector, uint count, int elementSize)
    {
        // The vector is always cleared first, so even a count of 0 leaves it empty.
        ClearContainer(vector);
        if (count == 0)
        {
            return false;
        }
        // A successful buy leaves first = last = block and end = block + count·elementSize.
        AdoptStorage(vector, (byte*)@new(count * (uint)elementSize), 0, count, elementSize);
        return true;
    }

    /// <summary>
    /// U1 marshals the result as a single byte for native callers. The same applies to the other
    /// bool methods below.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aju(std.aa* vector, uint count)
    {
        return Buy(vector, count, IntElementSize);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ajt(std.u* vector, uint count)
    {
        return Buy(vector, count, StringElementSize);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool auy(std.en* vector, uint count)
    {
        return Buy(vector, count, StandardInfoElementSize);
    }

    internal static unsafe void wm(std.aa* vector)
    {
        // Sets last back to first; ints need no teardown, and the capacity stays.
        WritePointer(vector, ContainerLastOffset, ReadPointer(vector, ContainerFirstOffset));
    }

    internal static unsafe void vp(std.u* vector)
    {
        // Shrinking to 0 destroys every string while keeping the block.
        bic(vector, 0u);
    }

    internal static unsafe void aux(std.en* vector)
    {
        // Each element is destroyed through ara before last returns to first, so the block is kept
        // for reuse.
        for (byte* element = ReadPointer(vector, ContainerFirstOffset); element != ReadPointer(vector, ContainerLastOffset); element += StandardInfoElementSize)
        {
            ara((CMErrorCorrectionManager.SMConnectionStandardInfo*)element);
        }
        WritePointer(vector, ContainerLastOffset, ReadPointer(vector, ContainerFirstOffset));
    }

    internal static unsafe void awn(std.eb* vector)
    {
        // The inner vectors are released first, then the outer block.
        DestroyPlainVectors(ReadPointer(vector, ContainerFirstOffset), ReadPointer(vector, ContainerLastOffset));
        TidyContainer(vector);
    }

    /// <summary>
    /// The inner uint vector starts at offset 4; the bit count is at BitCountOffset.
    /// </summary>
    internal static unsafe void asu(std.dx* vector)
    {
        // The word storage is tidied and the bit count is reset, so the next bit PushBack finds an
        // empty word vector.
        Tidy((std.aa*)((byte*)vector + 4));
        *(int*)((byte*)vector + BitCountOffset) = 0;
    }

    internal static unsafe int* bcw(int* _First, int* _Last, int* _Dest)
    {
        // Forwards with a null vector argument.
        return UninitializedMove(null, _First, _Last, _Dest);
    }

    /// <summary>
    /// Forwards to UninitializedMove.
    /// </summary>
    internal static unsafe int* bcx(std.aa* vector, int* _First, int* _Last, int* _Dest)
    {
        return UninitializedMove(vector, _First, _Last, _Dest);
    }

    /// <summary>
    /// Forwards to UninitializedMove.
    /// </summary>
    internal static unsafe ATL.q* bcz(std.u* vector, ATL.q* _First, ATL.q* _Last, ATL.q* _Dest)
    {
        return UninitializedMove(vector, _First, _Last, _Dest);
    }

    internal static unsafe CMErrorCorrectionManager.SMConnectionStandardInfo* bdc(CMErrorCorrectionManager.SMConnectionStandardInfo* _First, CMErrorCorrectionManager.SMConnectionStandardInfo* _Last, CMErrorCorrectionManager.SMConnectionStandardInfo* _Dest)
    {
        // Assigns into destinations that must already be constructed, unlike bdd, which constructs
        // into raw storage. Returns one past the last destination.
        for (; _First != _Last; _First = (CMErrorCorrectionManager.SMConnectionStandardInfo*)((byte*)_First + StandardInfoElementSize))
        {
            Assign(_Dest, _First);
            _Dest = (CMErrorCorrectionManager.SMConnectionStandardInfo*)((byte*)_Dest + StandardInfoElementSize);
        }
        return _Dest;
    }

    internal static unsafe CMErrorCorrectionManager.SMConnectionStandardInfo* bdd(std.en* vector, CMErrorCorrectionManager.SMConnectionStandardInfo* _First, CMErrorCorrectionManager.SMConnectionStandardInfo* _Last, CMErrorCorrectionManager.SMConnectionStandardInfo* _Dest)
    {
        // Copy-constructs each element through aqz, stepping 80 bytes at a time.
        for (; _First != _Last; _First = (CMErrorCorrectionManager.SMConnectionStandardInfo*)((byte*)_First + StandardInfoElementSize))
        {
            aqz(_Dest, _First);
            _Dest = (CMErrorCorrectionManager.SMConnectionStandardInfo*)((byte*)_Dest + StandardInfoElementSize);
        }
        return _Dest;
    }

    /// <summary>
    /// Copy-constructs each CString into raw storage; the allocator and tag are not read.
    /// </summary>
    internal static unsafe ATL.q* afv(ATL.q* _First, ATL.q* _Last, ATL.q* _Dest, std.ay* _Al, void* unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (ATL.q*)((byte*)_First + StringElementSize))
        {
            ConstructString(_Dest, _First);
            _Dest = (ATL.q*)((byte*)_Dest + StringElementSize);
        }
        return _Dest;
    }

    internal static unsafe std.n* afw(std.n* _First, std.n* _Last, std.n* _Dest, std.ca* _Al, void* unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        // Forwards the range as bytes to UninitializedMove.
        return (std.n*)UninitializedMove(null, (byte*)_First, (byte*)_Last, (byte*)_Dest);
    }

    internal static unsafe std.ad* afx(std.ad* _First, std.ad* _Last, std.ad* _Dest, std.cc* _Al, void* unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        // This and the next four methods move 20-byte headers through MoveHeaders.
        return (std.ad*)MoveHeaders((byte*)_First, (byte*)_Last, (byte*)_Dest);
    }

    internal static unsafe std.v* aga(std.v* _First, std.v* _Last, std.v* _Dest, std.bt* _Al, void* unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        return (std.v*)MoveHeaders((byte*)_First, (byte*)_Last, (byte*)_Dest);
    }

    internal static unsafe std.aa* bjj(std.aa* _First, std.aa* _Last, std.aa* _Dest, std.hb* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        return (std.aa*)MoveHeaders((byte*)_First, (byte*)_Last, (byte*)_Dest);
    }

    internal static unsafe std.er* bjk(std.er* _First, std.er* _Last, std.er* _Dest, std.fn* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        return (std.er*)MoveHeaders((byte*)_First, (byte*)_Last, (byte*)_Dest);
    }

    internal static unsafe std.dl* bkp(std.dl* _First, std.dl* _Last, std.dl* _Dest, std.hr* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        return (std.dl*)MoveHeaders((byte*)_First, (byte*)_Last, (byte*)_Dest);
    }

    /// <summary>
    /// Each destination set gets a head of its own and then takes the source's nodes.
    /// </summary>
    internal static unsafe std.ap* afy(std.ap* _First, std.ap* _Last, std.ap* _Dest, std.bi* _Al, void* unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (std.ap*)((byte*)_First + NestedVectorElementSize))
        {
            // MoveAssign reads and empties the destination's head, so the destination needs a
            // valid empty tree first. After the swap, the source is left holding that fresh empty
            // head.
            NewTree(_Dest, StringSetNodeSize, StringSetIsNilOffset);
            MoveAssign((std.ax*)_Dest, (std.ax*)_First);
            _Dest = (std.ap*)((byte*)_Dest + NestedVectorElementSize);
        }
        return _Dest;
    }

    internal static unsafe std.ah* amk(std.ah* _First, std.ah* _Last, std.ah* _Dest, std.dt* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (std.ah*)((byte*)_First + PairElementSize))
        {
            // Copy-constructs each 8-byte pair through amf.
            amf(_Al, _Dest, _First);
            _Dest = (std.ah*)((byte*)_Dest + PairElementSize);
        }
        return _Dest;
    }

    internal static unsafe void afe(int _First, int _Last, std.bi* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        // The range arrives as int addresses; each 20-byte element goes to DestroyValue.
        for (; _First != _Last; _First += NestedVectorElementSize)
        {
            DestroyValue(_Al, (std.ap*)_First);
        }
    }

    internal static unsafe void aid(std.cz* _First, std.cz* _Last, std.dc* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (std.cz*)((byte*)_First + NestedVectorElementSize))
        {
            // Tidies each header in the range.
            Tidy(_First);
        }
    }

    internal static unsafe void amj(int _First, int _Last, std.dt* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First += PairElementSize)
        {
            // Each 8-byte element holds two CStrings, at offsets 0 and 4, and both are destroyed.
            DestroyString((ATL.q*)_First);
            DestroyString((ATL.q*)(_First + 4));
        }
    }

    internal static unsafe void bhk(std.y* _First, std.y* _Last, std.ex* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (std.y*)((byte*)_First + NestedVectorElementSize))
        {
            // Tidies each header in the range.
            Tidy(_First);
        }
    }

    /// <summary>
    /// The layout of std.dn is not shown, so there is nothing known to destroy.
    /// </summary>
    internal static unsafe void bhq(int _First, int _Last, std.gj* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe void bhr(std.u* _First, std.u* _Last, std.fa* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (std.u*)((byte*)_First + NestedVectorElementSize))
        {
            // Tidies each header in the range.
            Tidy(_First);
        }
    }

    internal static unsafe void bjr(int _First, int _Last, std.hr* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First += NestedVectorElementSize)
        {
            // Each 20-byte header in the range goes through TidyVector.
            TidyVector((std.dl*)_First);
        }
    }

    internal static unsafe void amf(std.dt* _Al, std.ah* _Pdest, std.ah* _Src)
    {
        // A null destination is skipped, and nothing is constructed.
        if (_Pdest != null)
        {
            ConstructString((ATL.q*)_Pdest, (ATL.q*)_Src);
            ConstructString((ATL.q*)((byte*)_Pdest + 4), (ATL.q*)((byte*)_Src + 4));
        }
    }

    /// <summary>
    /// Copy-constructs a vector into a zeroed header: a block sized to the source, filled by copy.
    /// Returns the new block, or null for an empty source.
    /// </summary>
    private static unsafe byte* CopyStorage(void* vector, void* source, int elementSize)
    {
        // The header is zeroed first, so an empty source leaves an empty header and null is
        // returned. Capacity is set to exactly the size. For example, 3 doubles give a 24-byte
        // block with last = end = block + 24.
        ZeroFill((byte*)vector, (byte*)vector + NestedVectorElementSize);
        uint size = ElementCount(source, elementSize);
        if (size == 0)
        {
            return null;
        }
        byte* block = (byte*)@new(size * (uint)elementSize);
        AdoptStorage(vector, block, size, size, elementSize);
        return block;
    }

    internal static unsafe void vy(std.v* vector, std.v* _Right)
    {
        byte* block = CopyStorage(vector, _Right, sizeof(double));
        // When block is null, the source range is empty, so no element is written.
        UninitializedMove(vector, (double*)ReadPointer(_Right, ContainerFirstOffset), (double*)ReadPointer(_Right, ContainerLastOffset), (double*)block);
    }

    internal static unsafe void ahe(std.w* vector, std.w* _Right)
    {
        byte* block = CopyStorage(vector, _Right, ComplexElementSize);
        UninitializedMove(vector, (std.n*)ReadPointer(_Right, ContainerFirstOffset), (std.n*)ReadPointer(_Right, ContainerLastOffset), (std.n*)block);
    }

    /// <summary>
    /// Each inner header in the new block is copy-constructed by ahe, advancing 20 bytes per
    /// element.
    /// </summary>
    internal static unsafe void aip(std.cz* vector, std.cz* _Right)
    {
        byte* block = CopyStorage(vector, _Right, NestedVectorElementSize);
        for (byte* source = ReadPointer(_Right, ContainerFirstOffset); source != ReadPointer(_Right, ContainerLastOffset); source += NestedVectorElementSize)
        {
            ahe((std.w*)block, (std.w*)source);
            block += NestedVectorElementSize;
        }
    }

    /// <summary>
    /// Same as aip, copying each inner vector through vy.
    /// </summary>
    internal static unsafe void bxc(std.y* vector, std.y* _Right)
    {
        byte* block = CopyStorage(vector, _Right, NestedVectorElementSize);
        for (byte* source = ReadPointer(_Right, ContainerFirstOffset); source != ReadPointer(_Right, ContainerLastOffset); source += NestedVectorElementSize)
        {
            vy((std.v*)block, (std.v*)source);
            block += NestedVectorElementSize;
        }
    }

    internal static unsafe void bih(std.dl* vector, std.dl* _Right)
    {
        byte* block = CopyStorage(vector, _Right, ShownPairElementSize);
        // Copies the 24-byte elements byte for byte into the new block.
        memmove(block, ReadPointer(_Right, ContainerFirstOffset), ElementCount(_Right, ShownPairElementSize) * ShownPairElementSize);
    }

    /// <summary>
    /// The layout of std.dn is not shown: its 24 bytes are copied.
    /// </summary>
    internal static unsafe void bha(std.dn* _Pdest, std.dn* _Src)
    {
        memmove(_Pdest, _Src, ShownPairElementSize);
    }

    /// <summary>
    /// The layout of SMUncertaintyCalStep is not shown: its 360 bytes are copied.
    /// </summary>
    internal static unsafe void arr(CMErrorCorrectionManager.SMUncertaintyCalStep* _Pdest, CMErrorCorrectionManager.SMUncertaintyCalStep* _Src)
    {
        memmove(_Pdest, _Src, UncertaintyStepElementSize);
    }

    internal static unsafe void aej(std.y* vector, std.y* _Right)
    {
        // The header is zeroed so MoveAssign sees an empty destination; together these act as a
        // move constructor.
        ZeroFill((byte*)vector, (byte*)vector + NestedVectorElementSize);
        MoveAssign(vector, _Right);
    }

    /// <summary>
    /// Copy constructor: the members that Assign assigns, constructed into empty ones first.
    /// </summary>
    internal static unsafe void aqz(CMErrorCorrectionManager.SMConnectionStandardInfo* o, CMErrorCorrectionManager.SMConnectionStandardInfo* p)
    {
        // Constructs the strings at offsets 0 and 4, then zeroes the headers at 16 and 36 (bytes
        // 16 to 56) and the one at 60 (bytes 60 to 80), so Assign meets empty members. Bytes 8 to
        // 16 and 56 to 60 are left for Assign alone.
        ConstructString((ATL.q*)o, (ATL.q*)p);
        ConstructString((ATL.q*)((byte*)o + 4), (ATL.q*)((byte*)p + 4));
        ZeroFill((byte*)o + 16, (byte*)o + 56);
        ZeroFill((byte*)o + 60, (byte*)o + StandardInfoElementSize);
        Assign(o, p);
    }

    internal static unsafe void ara(CMErrorCorrectionManager.SMConnectionStandardInfo* o)
    {
        // Members are torn down in reverse order of their offsets: the vectors at 60, 36 and 16,
        // then the strings at 4 and 0.
        Tidy((std.en*)((byte*)o + 60));
        Tidy((std.u*)((byte*)o + 36));
        Tidy((std.aa*)((byte*)o + 16));
        DestroyString((ATL.q*)((byte*)o + 4));
        DestroyString((ATL.q*)o);
    }

    /// <summary>
    /// Iterators are equal when they stand at the same position (offset 8).
    /// </summary>
    private static unsafe bool SamePosition(void* iterator, void* other)
    {
        // Only the pointer at offset 8 is compared, so any other iterator fields do not affect
        // equality.
        return ReadPointer(iterator, IteratorPointerOffset) == ReadPointer(other, IteratorPointerOffset);
    }

    /// <summary>
    /// This and the following methods compare two iterators of the same type through SamePosition.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ya(std.x* o, std.x* _Right) { return SamePosition(o, _Right); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool yn(std.z* o, std.z* _Right) { return SamePosition(o, _Right); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool zf(std.ag* o, std.ag* _Right) { return SamePosition(o, _Right); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool zs(std.aq* o, std.aq* _Right) { return SamePosition(o, _Right); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool abn(std.an* o, std.an* _Right) { return SamePosition(o, _Right); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool abz(std.bb* o, std.bb* _Right) { return SamePosition(o, _Right); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool acc(std.bf* o, std.bf* _Right) { return SamePosition(o, _Right); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool awp(std.ec* o, std.ec* _Right) { return SamePosition(o, _Right); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool axa(std.eg* o, std.eg* _Right) { return SamePosition(o, _Right); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool axb(std.ej* o, std.ej* _Right) { return SamePosition(o, _Right); }

    /// <summary>
    /// Does nothing with o.
    /// </summary>
    internal static unsafe void ru(std.ac* o)
    {
    }
}
