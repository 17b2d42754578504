using System;
using System.Collections.Generic;

/// <summary>
/// Tree helpers for the native sets and maps. A tree header holds the head node at offset 8 and
/// the size at offset 12; a node holds left, parent and right at offsets 0, 4 and 8 and its value
/// from offset 12. The head's parent is the root, its left the leftmost and its right the
/// rightmost node, and every empty link points to the head.
/// </summary>
internal unsafe partial class Module1
{
    private const int TreeHeadOffset = 8;
    private const int TreeSizeOffset = 12;
    private const int NodeValueOffset = 12;
    private const uint StringSetNodeSize = 20;
    private const int StringSetIsNilOffset = 17;
    private const uint IntSetNodeSize = 20;
    private const int IntSetIsNilOffset = 17;
    private const int StringMapIsNilOffset = 21;
    private const int StringTableIsNilOffset = 37;

    /// <summary>
    /// A node whose three links point to head: a red node ready for InsertNode, or with a null
    /// head a black, nil head node that links to itself.
    /// </summary>
    private static unsafe byte* NewNode(uint nodeSize, byte* head, int isNilOffset)
    {
        byte* node = (byte*)@new(nodeSize);
        byte isHead = head == null ? (byte)1 : (byte)0;
        ResetLinks(node, head == null ? node : head);
        node[isNilOffset - 1] = isHead;
        node[isNilOffset] = isHead;
        return node;
    }

    private static unsafe void ResetLinks(byte* node, byte* target)
    {
        WritePointer(node, 0, target);
        WritePointer(node, 4, target);
        WritePointer(node, 8, target);
    }

    /// <summary>
    /// Gives a tree header an empty tree: a head node whose links point to itself.
    /// </summary>
    private static unsafe void NewTree(void* tree, uint nodeSize, int isNilOffset)
    {
        WritePointer(tree, 0, null);
        WritePointer(tree, TreeHeadOffset, NewNode(nodeSize, null, isNilOffset));
        *(int*)((byte*)tree + TreeSizeOffset) = 0;
    }

    /// <summary>
    /// The first node whose CString key is not less than key, else the head.
    /// </summary>
    private static unsafe byte* LowerBoundNode(void* tree, ATL.q* key, int isNilOffset)
    {
        byte* result = ReadPointer(tree, TreeHeadOffset);
        byte* node = ReadPointer(result, 4);
        while (node[isNilOffset] == 0)
        {
            if (KeyLess(null, (ATL.q*)(node + NodeValueOffset), key))
            {
                node = ReadPointer(node, 8);
            }
            else
            {
                result = node;
                node = ReadPointer(node, 0);
            }
        }
        return result;
    }

    internal static unsafe std.bn._Node* LowerBoundNode(std.av* tree, ATL.q* key)
    {
        return (std.bn._Node*)LowerBoundNode(tree, key, StringMapIsNilOffset);
    }

    internal static unsafe std.gc._Node* LowerBoundNode(std.ep* tree, ATL.q* key)
    {
        return (std.gc._Node*)LowerBoundNode(tree, key, StringTableIsNilOffset);
    }

    private static unsafe bool NodeLess(byte* node, byte* other, bool intKeys)
    {
        if (intKeys)
        {
            return *(int*)(node + NodeValueOffset) < *(int*)(other + NodeValueOffset);
        }
        return KeyLess(null, (ATL.q*)(node + NodeValueOffset), (ATL.q*)(other + NodeValueOffset));
    }

    /// <summary>
    /// Links a new node into a set in key order and writes the pair result: an iterator at offset
    /// 0 and the inserted flag at offset 12. A node whose key is already there is freed, and the
    /// result names the existing node with false. No rebalancing is done.
    /// </summary>
    private static unsafe void InsertNode(void* tree, void* result, byte* node, bool intKeys)
    {
        byte* head = ReadPointer(tree, TreeHeadOffset);
        byte* parent = head;
        bool left = true;
        for (byte* current = ReadPointer(head, 4); current != head;)
        {
            parent = current;
            left = NodeLess(node, current, intKeys);
            if (!left && !NodeLess(current, node, intKeys))
            {
                if (!intKeys)
                {
                    DestroyString((ATL.q*)(node + NodeValueOffset));
                }
                delete(node);
                node = current;
                break;
            }
            current = ReadPointer(current, left ? 0 : 8);
        }
        bool inserted = node != parent;
        if (inserted)
        {
            WritePointer(node, 4, parent);
            if (parent == head)
            {
                WritePointer(head, 4, node);
                WritePointer(head, 0, node);
                WritePointer(head, 8, node);
            }
            else
            {
                WritePointer(parent, left ? 0 : 8, node);
                if (left && ReadPointer(head, 0) == parent)
                {
                    WritePointer(head, 0, node);
                }
                if (!left && ReadPointer(head, 8) == parent)
                {
                    WritePointer(head, 8, node);
                }
            }
            *(int*)((byte*)tree + TreeSizeOffset) += 1;
        }
        WritePointer(result, 0, ReadPointer(tree, 0));
        WritePointer(result, 4, null);
        WritePointer(result, 8, node);
        *((byte*)result + 12) = inserted ? (byte)1 : (byte)0;
    }

    internal static unsafe std.bw._Node* BuyNode(std.bq* tree, ATL.q* _Val)
    {
        byte* node = NewNode(StringSetNodeSize, ReadPointer(tree, TreeHeadOffset), StringSetIsNilOffset);
        ConstructString((ATL.q*)(node + NodeValueOffset), _Val);
        return (std.bw._Node*)node;
    }

    internal static unsafe void InsertNode(std.ax* tree, std.cf* result, std.bw._Node* node, bool unused)
    {
        InsertNode(tree, result, (byte*)node, false);
    }

    internal static unsafe std.hd._Node* BuyNode(std.gn* tree, int* _Val)
    {
        byte* node = NewNode(IntSetNodeSize, ReadPointer(tree, TreeHeadOffset), IntSetIsNilOffset);
        *(int*)(node + NodeValueOffset) = *_Val;
        return (std.hd._Node*)node;
    }

    internal static unsafe void InsertNode(std.et* tree, std.ht* result, std.hd._Node* node, bool unused)
    {
        InsertNode(tree, result, (byte*)node, true);
    }

    /// <summary>
    /// Frees a subtree whose empty links point to head, handing each node to destroy first when
    /// one is given.
    /// </summary>
    private static unsafe void EraseNodes(byte* node, byte* head, delegate*<byte*, void> destroy)
    {
        while (node != head)
        {
            EraseNodes(ReadPointer(node, 8), head, destroy);
            byte* left = ReadPointer(node, 0);
            if (destroy != null)
            {
                destroy(node);
            }
            delete(node);
            node = left;
        }
    }

    /// <summary>
    /// Erases every node and leaves an empty tree with its head.
    /// </summary>
    private static unsafe void ClearNodes(void* tree, delegate*<byte*, void> destroy)
    {
        byte* head = ReadPointer(tree, TreeHeadOffset);
        EraseNodes(ReadPointer(head, 4), head, destroy);
        ResetLinks(head, head);
        *(int*)((byte*)tree + TreeSizeOffset) = 0;
    }

    internal static unsafe void DestroyTree(std.ax* tree)
    {
        byte* head = ReadPointer(tree, TreeHeadOffset);
        EraseSubtree(tree, (std.bw._Node*)ReadPointer(head, 4));
        delete(head);
        WritePointer(tree, TreeHeadOffset, null);
        *(int*)((byte*)tree + TreeSizeOffset) = 0;
    }

    /// <summary>
    /// Move assignment: this tree is emptied, then takes the head and size of _Right, which keeps
    /// this tree's empty head.
    /// </summary>
    internal static unsafe void MoveAssign(std.ax* tree, std.ax* _Right)
    {
        if (tree != _Right)
        {
            byte* head = ReadPointer(tree, TreeHeadOffset);
            EraseSubtree(tree, (std.bw._Node*)ReadPointer(head, 4));
            ResetLinks(head, head);
            WritePointer(tree, TreeHeadOffset, ReadPointer(_Right, TreeHeadOffset));
            *(int*)((byte*)tree + TreeSizeOffset) = *(int*)((byte*)_Right + TreeSizeOffset);
            WritePointer(_Right, TreeHeadOffset, head);
            *(int*)((byte*)_Right + TreeSizeOffset) = 0;
        }
    }

    internal static unsafe void DestroyTree(std.et* tree)
    {
        ClearNodes(tree, null);
        delete(ReadPointer(tree, TreeHeadOffset));
        WritePointer(tree, TreeHeadOffset, null);
    }

    internal static unsafe void ClearTree(std.et* tree)
    {
        ClearNodes(tree, null);
    }

    /// <summary>
    /// The next node in key order; the head after the rightmost node.
    /// </summary>
    private static unsafe byte* NextNode(byte* node, int isNilOffset)
    {
        byte* right = ReadPointer(node, 8);
        if (right[isNilOffset] == 0)
        {
            node = right;
            while (ReadPointer(node, 0)[isNilOffset] == 0)
            {
                node = ReadPointer(node, 0);
            }
            return node;
        }
        byte* parent = ReadPointer(node, 4);
        while (parent[isNilOffset] == 0 && node == ReadPointer(parent, 8))
        {
            node = parent;
            parent = ReadPointer(parent, 4);
        }
        return parent;
    }

    internal static unsafe void CopyTree(std.et* tree, std.et* _Right)
    {
        NewTree(tree, IntSetNodeSize, IntSetIsNilOffset);
        byte* head = ReadPointer(_Right, TreeHeadOffset);
        std.ht* result = (std.ht*)@new(16);
        for (byte* node = ReadPointer(head, 0); node != head; node = NextNode(node, IntSetIsNilOffset))
        {
            LowerBound(tree, result, (int*)(node + NodeValueOffset));
        }
        delete(result);
    }

    /// <summary>
    /// The nodes of std.eq are not shown; they are freed by their links alone, as for set<int>.
    /// </summary>
    internal static unsafe void DestroyTree(std.eq* tree)
    {
        DestroyTree((std.et*)tree);
    }

    private static unsafe void DestroyNodeValue(byte* node)
    {
        Destroy((std.id*)(node + NodeValueOffset));
    }

    internal static unsafe void ClearTree(std.ic* tree)
    {
        ClearNodes(tree, &DestroyNodeValue);
    }

    /// <summary>
    /// The layout of std.id is not shown, so there is nothing known to destroy.
    /// </summary>
    internal static unsafe void Destroy(std.id* value)
    {
    }

    /// <summary>
    /// The 24-byte node values (std.gq, std.fl, std.gp, std.fi) are not shown: their bytes are
    /// copied.
    /// </summary>
    internal static unsafe void Construct(std.gq* _Pdest, std.gq* _Src)
    {
        memmove(_Pdest, _Src, ShownPairElementSize);
    }

    internal static unsafe void Construct(std.gq* _Pdest, std.fl* _Src)
    {
        memmove(_Pdest, _Src, ShownPairElementSize);
    }

    internal static unsafe void Construct(std.gp* _Pdest, std.fi* _Src)
    {
        memmove(_Pdest, _Src, ShownPairElementSize);
    }

    internal static unsafe string[] ToStringArray(std.ap* tree)
    {
        List<string> keys = new List<string>();
        byte* head = ReadPointer(tree, TreeHeadOffset);
        for (byte* node = ReadPointer(head, 0); node != head; node = NextNode(node, StringSetIsNilOffset))
        {
            keys.Add(new string(GetString((ATL.ar*)(node + NodeValueOffset))));
        }
        return keys.ToArray();
    }
}
