/*
 * Checks Module1's conversions between managed arrays and native vectors, and its vector
 * operations: appending rows, packing booleans into bits, PushBack, copy-assign and bounds-checked
 * ElementAt. Most vectors are zeroed 20-byte blocks whose words 1, 2 and 3 the tests read with
 * Native.Word. Contents are read back with ToStringArray, ToIntArray or the Doubles helper.
 */
using System;
using System.Linq;
using Xunit;

public unsafe class VectorTests
{
    /// <summary>
    /// Reads Size elements one by one through ElementAt into a managed array.
    /// </summary>
    private static double[] Doubles(std.v* vector)
    {
        return Enumerable.Range(0, (int)Module1.Size(vector)).Select(index => *Module1.ElementAt(vector, (uint)index)).ToArray();
    }

    [Fact]
    public void StringsRoundTrip()
    {
        // The empty string in the middle must survive the round trip in its place.
        string[] values = { "3.5 mm", "", "Type-N" };
        Assert.Equal(values, Module1.ToStringArray(Native.Strings(values)));
    }

    [Fact]
    public void DoubleRowsAppendAfterTheExistingRow()
    {
        std.y* rows = (std.y*)Native.Block(20);
        // The second call appends two rows after the first, giving three rows in all.
        Module1.AppendDoubleArrays(new[] { new[] { 1.0, 2.0 } }, rows);
        Module1.AppendDoubleArrays(new[] { new[] { 3.0 }, new[] { 4.0, 5.0, 6.0 } }, rows);

        Assert.Equal(3u, Module1.Size(rows));
        Assert.Equal(new[] { 1.0, 2.0 }, Doubles(Module1.ElementAt(rows, 0)));
        Assert.Equal(new[] { 3.0 }, Doubles(Module1.ElementAt(rows, 1)));
        Assert.Equal(new[] { 4.0, 5.0, 6.0 }, Doubles(Module1.ElementAt(rows, 2)));
    }

    [Fact]
    public void IntArraysKeepAnEmptySlotForANullArray()
    {
        std.eb* rows = (std.eb*)Native.Block(20);
        // Rows are 20 bytes each, so three rows span 60 bytes. The null array still takes the
        // middle slot at first + 20, as an empty row.
        Module1.AppendIntArrays(new[] { new[] { 1, 2 }, null, new[] { 3 } }, rows);

        int first = Native.Word(rows, 1);
        Assert.Equal(60, Native.Word(rows, 2) - first);
        Assert.Equal(new[] { 1, 2 }, Module1.ToIntArray((std.aa*)first));
        Assert.Empty(Module1.ToIntArray((std.aa*)(first + 20)));
        Assert.Equal(new[] { 3 }, Module1.ToIntArray((std.aa*)(first + 40)));
    }

    [Fact]
    public void BooleansFillBitWordsAndTheEndIteratorCountsThem()
    {
        // 40 flags, true at every index divisible by 3. Word 6 holds the bit count 40, and two
        // 32-bit words (8 bytes) hold the bits, bit i in word i >> 5 at position i & 31; index 33,
        // for example, is bit 1 of word 1.
        bool[] values = Enumerable.Range(0, 40).Select(index => index % 3 == 0).ToArray();
        std.dx* bits = (std.dx*)Native.Block(28);
        Module1.AppendBooleans(values, bits);

        Assert.Equal(40, Native.Word(bits, 6));
        uint* words = (uint*)Native.Word(bits, 2);
        Assert.Equal(8, Native.Word(bits, 3) - (int)words);
        Assert.Equal(values, Enumerable.Range(0, 40).Select(index => ((words[index >> 5] >> (index & 31)) & 1) == 1).ToArray());

        // Since 40 = 32 + 8, the end iterator points at the second word, words + 4, with bit
        // offset 8.
        std.ff* end = (std.ff*)Native.Block(16);
        Module1.End(bits, end);
        Assert.Equal((int)words + 4, Native.Word(end, 2));
        Assert.Equal(8, Native.Word(end, 3));
    }

    [Fact]
    public void PushBackOfAnOwnElementPastCapacityCopiesTheValue()
    {
        // After Strings, words 2 and 3 are equal, so the vector has no spare room. Pushing its own
        // element 0 must still append "open" while the vector grows.
        std.u* strings = Native.Strings("open", "short");
        Assert.Equal(Native.Word(strings, 3), Native.Word(strings, 2));
        Module1.PushBack(strings, Module1.ElementAt(strings, 0));
        Assert.Equal(new[] { "open", "short", "open" }, Module1.ToStringArray(strings));

        std.v* doubles = (std.v*)Native.Block(20);
        // The double and int cases likewise push an element that points into the same vector's own
        // storage.
        Module1.acf(doubles, 2);
        Module1.AppendDoubles(new[] { 1.5, 2.5 }, doubles);
        Module1.PushBack(doubles, Module1.ElementAt(doubles, 1));
        Assert.Equal(new[] { 1.5, 2.5, 2.5 }, Doubles(doubles));

        std.aa* ints = (std.aa*)Native.Block(20);
        Module1.acj(ints, 2);
        Module1.AppendInts(new[] { 7, 8 }, ints);
        Module1.PushBack(ints, (int*)Native.Word(ints, 1));
        Assert.Equal(new[] { 7, 8, 7 }, Module1.ToIntArray(ints));
    }

    /// <summary>
    /// Each copy-assign has three paths: a source no larger than the target, one that fits the
    /// target's capacity, and one that needs new storage.
    /// </summary>
    [Fact]
    public void CopyAssignTakesEachPath()
    {
        // The three targets hold 3 elements, 1 element after Module1.acj(within, 4), and 1
        // element. Each is first assigned [7, 8] and then the 3-element source, which must come
        // out unchanged.
        std.aa* within = Native.Ints(1);
        Module1.acj(within, 4);
        foreach (IntPtr target in new[] { (IntPtr)Native.Ints(1, 2, 3), (IntPtr)within, (IntPtr)Native.Ints(1) })
        {
            std.aa* source = Native.Ints(7, 8, 9);
            Module1.Assign((std.aa*)target, Native.Ints(7, 8));
            Module1.Assign((std.aa*)target, source);
            Assert.Equal(new[] { 7, 8, 9 }, Module1.ToIntArray((std.aa*)target));
            Assert.Equal(new[] { 7, 8, 9 }, Module1.ToIntArray(source));
        }

        std.u* fits = Native.Strings("a");
        Module1.zv(fits, 4);
        foreach (IntPtr target in new[] { (IntPtr)Native.Strings("a", "b", "c"), (IntPtr)fits, (IntPtr)Native.Strings("a") })
        {
            Module1.Assign((std.u*)target, Native.Strings("x", "y"));
            Assert.Equal(new[] { "x", "y" }, Module1.ToStringArray((std.u*)target));
            Module1.Assign((std.u*)target, Native.Strings("x", "y", "z"));
            Assert.Equal(new[] { "x", "y", "z" }, Module1.ToStringArray((std.u*)target));
        }

        // Names appends each element's stored count, so ":2" or ":3" shows which source the
        // target's elements came from.
        std.en* roomy = Infos("a");
        Module1.auz(roomy, 3);
        foreach (IntPtr target in new[] { (IntPtr)Infos("a", "b", "c"), (IntPtr)roomy, (IntPtr)Infos("a") })
        {
            Module1.Assign((std.en*)target, Infos("x", "y"));
            Assert.Equal(new[] { "x:2", "y:2" }, Names((std.en*)target));
            Module1.Assign((std.en*)target, Infos("x", "y", "z"));
            Assert.Equal(new[] { "x:3", "y:3", "z:3" }, Names((std.en*)target));
        }
    }

    /// <summary>
    /// A vector of SMConnectionStandardInfo whose elements carry their name in the first CString,
    /// the element count at offset 8 and the name again in the CString vector at offset 36.
    /// </summary>
    private static std.en* Infos(params string[] names)
    {
        // One 80-byte scratch block is filled per name: the name, an empty second CString, the
        // count, and a one-name vector at offset 36. It is pushed into the vector, then
        // Module1.ara is called on it before the next name.
        std.en* vector = (std.en*)Native.Block(20);
        CMErrorCorrectionManager.SMConnectionStandardInfo* info = (CMErrorCorrectionManager.SMConnectionStandardInfo*)Native.Block(80);
        foreach (string name in names)
        {
            fixed (char* chars = name)
            {
                Module1.ConstructString((ATL.q*)info, chars);
            }
            Module1.ConstructString((ATL.q*)((byte*)info + 4));
            *(int*)((byte*)info + 8) = names.Length;
            Module1.AppendStringArray(new[] { name }, (std.u*)((byte*)info + 36));
            Module1.PushBack(vector, info);
            Module1.ara(info);
        }
        return vector;
    }

    private static string[] Names(std.en* vector)
    {
        // The element count is the span between words 1 and 2 divided by the 80-byte element size.
        string[] names = new string[(Native.Word(vector, 2) - Native.Word(vector, 1)) / 80];
        for (int index = 0; index < names.Length; index++)
        {
            byte* info = (byte*)(Native.Word(vector, 1) + 80 * index);
            names[index] = Module1.ToStringArray((std.u*)(info + 36)).Single() + ":" + *(int*)(info + 8);
        }
        return names;
    }

    [Fact]
    public void PositionsPastTheEndAreRejected()
    {
        std.ad* bytes = (std.ad*)Native.Block(20);
        // A hand-built 5-byte vector with no spare room, so index 4 is its last element. Index 5
        // throws InvalidOperationException, as does index 3 of a three-string vector.
        byte* data = (byte*)Module1.@new(5);
        ((int*)bytes)[1] = (int)data;
        ((int*)bytes)[2] = (int)(data + 5);
        ((int*)bytes)[3] = (int)(data + 5);
        Assert.True(Module1.ElementAt(bytes, 4) == data + 4);
        Assert.Throws<InvalidOperationException>(() => { Module1.ElementAt(bytes, 5); });
        Assert.Throws<InvalidOperationException>(() => { Module1.ElementAt(Native.Strings("a", "b", "c"), 3); });
    }
}
