/*
 * Builds sorted tree containers by hand in native memory and checks Module1's insert, lower-bound,
 * end, move-assign and destroy operations on them. EmptyTree lays out a 20-byte container whose
 * word 2 points at a self-linked head node, and whose word 3, the element count, starts at zero.
 * Keys are added either through Module1 calls or, in the map test, by linking nodes directly. Node
 * words 0, 1 and 2 are read as left, parent and right. Results come back in native iterator or
 * result blocks that the tests read with Native.Word or by byte offset.
 */
using System.Collections.Generic;
using System.Linq;
using Agilent.CTD.Calibration;
using Xunit;

public unsafe class TreeTests
{
    /// <summary>
    /// An empty tree: a head node (black, nil) whose three links point to itself.
    /// </summary>
    private static byte* EmptyTree(uint nodeSize, int isNilOffset)
    {
        // The node size and is-nil offset depend on the element type: 20 and 17 for the CString
        // and int sets, 24 and 21 for the map.
        byte* tree = (byte*)Native.Block(20);
        byte* head = (byte*)Native.Block(nodeSize);
        ((int*)head)[0] = ((int*)head)[1] = ((int*)head)[2] = (int)head;
        head[isNilOffset - 1] = 1;
        head[isNilOffset] = 1;
        ((int*)tree)[2] = (int)head;
        return tree;
    }

    private static bool Insert(std.ax* set, string key)
    {
        // Byte 12 of the result is the inserted flag. The string is destroyed right after the
        // insert, so the later reads of the keys show the tree keeps its own copy.
        std.cf* result = (std.cf*)Native.Block(16);
        fixed (char* chars = key)
        {
            ATL.q* value = (ATL.q*)Native.Block(4);
            Module1.ConstructString(value, chars);
            Module1.Insert(set, result, value);
            Module1.DestroyString(value);
        }
        return ((byte*)result)[12] == 1;
    }

    private static std.ax* StringSet(params string[] keys)
    {
        std.ax* set = (std.ax*)EmptyTree(20, 17);
        foreach (string key in keys)
        {
            Insert(set, key);
        }
        return set;
    }

    [Fact]
    public void InsertedKeysReachTheManagerOnce()
    {
        std.ax* set = (std.ax*)EmptyTree(20, 17);
        Assert.True(Insert(set, "TRL"));
        Assert.True(Insert(set, "QSOLT"));
        Assert.True(Insert(set, "SOLR"));
        // A duplicate key returns false and leaves the count at 3. ToStringArray yields the keys
        // sorted, whatever order they were inserted in.
        Assert.False(Insert(set, "TRL"));
        Assert.Equal(3, Native.Word(set, 3));
        Assert.Equal(new[] { "QSOLT", "SOLR", "TRL" }, Module1.ToStringArray((std.ap*)set));

        CMErrorCorrectionManager* manager = (CMErrorCorrectionManager*)Native.Block(4);
        Module1.ConstructErrorCorrectionManager(manager);
        // The manager must take over all three keys without queuing any error condition.
        Module1.EcmSetTwoPortCalsDualReflectometerOnly(manager, (std.ap*)set);
        ErrorCorrectionManager engine = Module1.GetErrorCorrectionManager(manager);
        Assert.True(engine.TwoPortCalsDualReflectometerOnly.SetEquals(new[] { "QSOLT", "SOLR", "TRL" }));
        Assert.Empty(engine.ErrorReporter.ErrorConditionQueue);
    }

    /// <summary>
    /// A map from CString keys whose nodes are linked by hand: key at 12, colour at 20, is-nil at
    /// 21; "d" is the root with "b" and "f" below it.
    /// </summary>
    [Fact]
    public void LowerBoundFindsTheFirstKeyNotLess()
    {
        std.av* map = (std.av*)EmptyTree(24, 21);
        byte* head = (byte*)Native.Word(map, 2);
        // Each node first links all three words to the head. Then d gets b as left and f as right,
        // both children get d as parent, and the head's words 0, 1 and 2 become the leftmost node,
        // the root and the rightmost node. Word 3 of the map is then set to the count of 3.
        byte* b = MapNode(head, "b");
        byte* d = MapNode(head, "d");
        byte* f = MapNode(head, "f");
        ((int*)d)[0] = (int)b;
        ((int*)d)[2] = (int)f;
        ((int*)b)[1] = ((int*)f)[1] = (int)d;
        ((int*)head)[0] = (int)b;
        ((int*)head)[1] = (int)d;
        ((int*)head)[2] = (int)f;
        ((int*)map)[3] = 3;

        std.af* end = (std.af*)Native.Block(12);
        // The end iterator's word 2 is the head node itself, which LowerBound also returns when no
        // key qualifies.
        Module1.End(map, end);
        Assert.Equal((int)head, Native.Word(end, 2));
        Assert.Equal((int)d, Native.Word(LowerBound(map, "d"), 2));
        // "e" is absent, so the first key not less than it is "f". "a" gives "b", and "g", past
        // every key, gives end.
        Assert.Equal((int)f, Native.Word(LowerBound(map, "e"), 2));
        Assert.Equal((int)b, Native.Word(LowerBound(map, "a"), 2));
        Assert.Equal(Native.Word(end, 2), Native.Word(LowerBound(map, "g"), 2));
    }

    private static byte* MapNode(byte* head, string key)
    {
        // The node is 24 bytes, with its CString key built at offset 12 and every link pointing at
        // the head.
        byte* node = (byte*)Native.Block(24);
        ((int*)node)[0] = ((int*)node)[1] = ((int*)node)[2] = (int)head;
        fixed (char* chars = key)
        {
            Module1.ConstructString((ATL.q*)(node + 12), chars);
        }
        return node;
    }

    private static std.af* LowerBound(std.av* map, string key)
    {
        std.af* iterator = (std.af*)Native.Block(12);
        fixed (char* chars = key)
        {
            ATL.q* value = (ATL.q*)Native.Block(4);
            Module1.ConstructString(value, chars);
            Module1.LowerBound(map, iterator, value);
        }
        return iterator;
    }

    /// <summary>
    /// An in-order walk: left subtree through word 0, the int value at offset 12, then the right
    /// subtree through word 2. The head stands for every missing child, so reaching it ends a
    /// branch.
    /// </summary>
    private static List<int> Values(byte* node, byte* head)
    {
        List<int> values = new List<int>();
        if (node != head)
        {
            values.AddRange(Values((byte*)((int*)node)[0], head));
            values.Add(*(int*)(node + 12));
            values.AddRange(Values((byte*)((int*)node)[2], head));
        }
        return values;
    }

    [Fact]
    public void IntSetMovesToAnotherSet()
    {
        // This LowerBound overload adds values to the set. After 5, 1, 3, 1 the set holds 1, 3 and
        // 5, and byte 12 of the result is 0 because the last 1 was a duplicate.
        std.et* source = (std.et*)EmptyTree(20, 17);
        std.ht* result = (std.ht*)Native.Block(16);
        foreach (int value in new[] { 5, 1, 3, 1 })
        {
            int* temporary = (int*)Native.Block(4);
            *temporary = value;
            Module1.LowerBound(source, result, temporary);
        }
        Assert.Equal(0, ((byte*)result)[12]);

        std.el* target = (std.el*)EmptyTree(20, 17);
        // The target first holds a single 0 from a zeroed block, so MoveAssign has to replace
        // existing content.
        Module1.LowerBound((std.et*)target, result, (int*)Native.Block(4));
        Module1.MoveAssign(target, (std.el*)source);

        // The walk starts at the head's word 1, the root. Afterwards the source must have a zero
        // count and a head linked back to itself in all three words.
        byte* targetHead = (byte*)Native.Word(target, 2);
        Assert.Equal(new[] { 1, 3, 5 }, Values((byte*)Native.Word(targetHead, 1), targetHead));
        Assert.Equal(3, Native.Word(target, 3));
        byte* sourceHead = (byte*)Native.Word(source, 2);
        Assert.Equal(0, Native.Word(source, 3));
        Assert.Equal(new[] { (int)sourceHead, (int)sourceHead, (int)sourceHead }, new[] { Native.Word(sourceHead, 0), Native.Word(sourceHead, 1), Native.Word(sourceHead, 2) });
    }

    [Fact]
    public void ADestroyedSetLeavesAnotherIntact()
    {
        // Building a new set after destroying another must leave the first set's keys intact and
        // sort the new keys correctly.
        std.ax* live = StringSet("SOLT", "TRL");
        std.ax* doomed = StringSet("open", "short", "load");
        Module1.Destroy((std.ap*)doomed);
        std.ax* reused = StringSet("thru", "line", "match");

        Assert.Equal(new[] { "SOLT", "TRL" }, Module1.ToStringArray((std.ap*)live));
        Assert.Equal(new[] { "line", "match", "thru" }, Module1.ToStringArray((std.ap*)reused));
    }
}
