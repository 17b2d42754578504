using System;
using System.Collections.Generic;

/// <summary>
/// Conversions between managed arrays and native vectors, and the vector&lt;bool&gt; helpers.
/// </summary>
internal unsafe partial class Module1
{
    private const int BitCountOffset = 24;

    internal static unsafe int[] ToIntArray(std.aa* vec)
    {
        int[] result = new int[ElementCount(vec, IntElementSize)];
        for (uint index = 0; index < result.Length; index++)
        {
            result[index] = *(int*)ElementAt(vec, index, IntElementSize);
        }
        return result;
    }

    /// <summary>
    /// PushBack compares the value's address with the vector's storage as a 32-bit word, so the
    /// temporary CString comes from @new.
    /// </summary>
    internal static unsafe void AppendStrings(IEnumerable<string> strings, std.u* vec)
    {
        ATL.q* temporary = (ATL.q*)@new(StringElementSize);
        foreach (string value in strings)
        {
            fixed (char* chars = value)
            {
                ConstructString(temporary, chars);
            }
            PushBack(vec, temporary);
            DestroyString(temporary);
        }
        delete(temporary);
    }

    internal static unsafe void AppendDoubles(double[] values, std.v* vec)
    {
        double* temporary = (double*)@new(sizeof(double));
        foreach (double value in values)
        {
            *temporary = value;
            PushBack(vec, temporary);
        }
        delete(temporary);
    }

    internal static unsafe void AppendInts(int[] values, std.aa* vec)
    {
        int* temporary = (int*)@new(IntElementSize);
        foreach (int value in values)
        {
            *temporary = value;
            PushBack(vec, temporary);
        }
        delete(temporary);
    }

    /// <summary>
    /// vector&lt;bool&gt; push_back: the bits live in a uint vector at offset 4, which grows by one
    /// word when the bit count reaches its end.
    /// </summary>
    internal static unsafe void PushBack(std.dx* vec, bool value)
    {
        std.aa* words = (std.aa*)((byte*)vec + 4);
        uint count = *(uint*)((byte*)vec + BitCountOffset);
        if (count == ElementCount(words, IntElementSize) * 32)
        {
            int* zero = (int*)@new(IntElementSize);
            *zero = 0;
            PushBack(words, zero);
            delete(zero);
        }
        uint* word = (uint*)ReadPointer(words, ContainerFirstOffset) + (count >> 5);
        uint mask = 1u << (int)(count & 31);
        *word = value ? *word | mask : *word & ~mask;
        *(uint*)((byte*)vec + BitCountOffset) = count + 1;
    }

    /// <summary>
    /// Moves a vector&lt;bool&gt; iterator (word pointer at offset 8, bit 0 to 31 at offset 12) by
    /// offset bits.
    /// </summary>
    internal static unsafe void Advance(std.fg* iterator, int offset)
    {
        int bit = *(int*)((byte*)iterator + 12) + offset;
        WritePointer(iterator, IteratorPointerOffset, ReadPointer(iterator, IteratorPointerOffset) + (bit >> 5) * 4);
        *(int*)((byte*)iterator + 12) = bit & 31;
    }
}
