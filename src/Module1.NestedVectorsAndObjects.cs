/*
 * Converts between native vector-like blocks and managed arrays, and bridges native wrapper
 * structs to managed objects held through GCHandles. Each vector is read as a 32-bit layout: the
 * first-element pointer at offset 4, the end pointer at offset 8, the end-of-storage pointer at
 * offset 12, and an allocator at offset 16. Nested vectors are 20-byte elements, and
 * error-condition entries are 8 bytes. The move helpers take the three pointer words from a source
 * element and zero them in the source. Object wrappers keep a GCHandle in their first word, and
 * the copy, assign and compare helpers reach the managed object through HandleTarget. The
 * Construct helpers run a construction step inside try/finally and call delete on the destination
 * when that step does not finish.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Agilent.CTD.Calibration;
using Agilent.CTD.Utility;
using std;

internal partial class Module1
{
	/// <summary>
	/// Builds one managed string array per 20-byte element of the native vector. The count is (end
	/// - first) / 20, so a 60-byte span gives 3 arrays. Each array comes from ToStringArray on that
	/// element.
	/// </summary>
	internal static unsafe string[][] ToStringArrays(dp* vec)
	{
		int first = *(int*)((IntPtr)vec + 4);
		int count = (*(int*)((IntPtr)vec + 8) - first) / 20;
		string[][] array = new string[count][];
		uint index = 0u;
		if (0u < (uint)count)
		{
			int offset = 0;
			do
			{
				// If the index passes the current count, _invalid_parameter_noinfo_noreturn is
				// called and the loop stops, leaving the remaining slots of the result null.
				bool outOfRange = index >= (uint)count;
				if (outOfRange)
				{
					_invalid_parameter_noinfo_noreturn();
					break;
				}
				// The element address is first plus a running byte offset that grows by 20 per
				// element.
				u* element = (u*)(offset + first);
				array[(int)index] = ToStringArray(element);
				index += 1u;
				unchecked
				{
					offset += 20;
				}
				// First and count are read again after every conversion, so the loop bound follows
				// the vector as it stands after each ToStringArray call.
				first = *(int*)((IntPtr)vec + 4);
				count = (*(int*)((IntPtr)vec + 8) - first) / 20;
			}
			while (index < (uint)count);
		}
		return array;
	}

	/// <summary>
	/// Grows the native vector by one element per managed array through bid, then passes each new
	/// element to bic together with the length of its matching managed array. No strings are copied
	/// here. A null cliArray leaves the vector untouched. Each inner array must be non-null,
	/// because its Length is read.
	/// </summary>
	internal static unsafe void ResizeToStringArrays(string[][] cliArray, dp* vec)
	{
		bool flag = cliArray != null;
		if (flag)
		{
			uint arrayCount = (uint)cliArray.Length;
			uint oldSize = (uint)((*(int*)((IntPtr)vec + 8) - *(int*)((IntPtr)vec + 4)) / 20);
			bid(vec, oldSize + arrayCount);
			uint index = 0u;
			if (0u < arrayCount)
			{
				// New elements start after the old ones. With oldSize 2 and three arrays, the
				// vector is grown to 5, the offset starts at 40, and elements 2, 3 and 4 are
				// sized.
				int offset = (int)oldSize * 20;
				do
				{
					int first = *(int*)((IntPtr)vec + 4);
					uint position = index + oldSize;
					uint size = (uint)((*(int*)((IntPtr)vec + 8) - first) / 20);
					// Size is re-read from the vector on each pass, so the bound reflects the
					// state left by bid and bic.
					bool outOfRange = position >= size;
					if (outOfRange)
					{
						_invalid_parameter_noinfo_noreturn();
						break;
					}
					bic((u*)(offset + first), (uint)cliArray[(int)index].Length);
					index += 1u;
					unchecked
					{
						offset += 20;
					}
				}
				while (index < arrayCount);
			}
		}
	}

	/// <summary>
	/// Grows the native vector by one element per managed array through bif. It then appends each
	/// managed int array to the element at the matching new position. Null inner arrays leave their
	/// element as bif left it.
	/// </summary>
	internal static unsafe void AppendIntArrays(int[][] cliArray, eb* vec)
	{
		bool flag = cliArray != null;
		if (flag)
		{
			uint arrayCount = (uint)cliArray.Length;
			uint oldSize = (uint)((*(int*)((IntPtr)vec + 8) - *(int*)((IntPtr)vec + 4)) / 20);
			bif(vec, oldSize + arrayCount);
			uint index = 0u;
			if (0u < arrayCount)
			{
				int offset = (int)oldSize * 20;
				do
				{
					int first = *(int*)((IntPtr)vec + 4);
					uint position = index + oldSize;
					uint size = (uint)((*(int*)((IntPtr)vec + 8) - first) / 20);
					bool outOfRange = position >= size;
					if (outOfRange)
					{
						_invalid_parameter_noinfo_noreturn();
						break;
					}
					aa* element = (aa*)(offset + first);
					int[] array = cliArray[(int)index];
					bool hasArray = array != null;
					if (hasArray)
					{
						// The new capacity is the element's current int count ((end - first) >> 2,
						// four bytes per int) plus the incoming length. An element holding 12
						// bytes (3 ints) and a 5-int array gives 8, which is passed to acj before
						// AppendInts runs.
						uint capacity = (uint)(array.Length + (*(int*)((IntPtr)element + 8) - *(int*)((IntPtr)element + 4) >> 2));
						acj(element, capacity);
						AppendInts(array, element);
					}
					index += 1u;
					unchecked
					{
						offset += 20;
					}
				}
				while (index < arrayCount);
			}
		}
	}

	/// <summary>
	/// Forwards the element range to bjj, using the allocator that sits at offset 16 of the vector.
	/// </summary>
	internal static unsafe aa* UninitializedMove(eb* vector, aa* _First, aa* _Last, aa* _Ptr)
	{
		_Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
		return bjj(_First, _Last, _Ptr, (hb*)((IntPtr)vector + 16), 0, tag);
	}

	internal static unsafe er* UninitializedMove(ed* vector, er* _First, er* _Last, er* _Ptr)
	{
		_Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
		return bjk(_First, _Last, _Ptr, (fn*)((IntPtr)vector + 16), 0, tag);
	}

	/// <summary>
	/// Copies (_Last - _First) / 4 uints with memmove and returns the address just past the last
	/// written slot. For 3 uints, 12 bytes are moved and the result is _Ptr + 12. An empty range
	/// returns _Ptr.
	/// </summary>
	internal static unsafe uint* CopyUIntRange(gx* allocator, uint* _First, uint* _Last, uint* _Ptr)
	{
		uint byteCount = (uint)(((long)_Last - (long)_First >> 2) * 4);
		return (uint*)((IntPtr)memmove(_Ptr, _First, byteCount) + (int)byteCount);
	}

	internal static unsafe void ReleaseIterator(hp* iterator)
	{
	}

	/// <summary>
	/// Iterator layout: word 0 receives the vector's first word, word 4 is zeroed, and word 8 holds
	/// the element pointer. The begin form takes the element pointer from offset 4 of the vector.
	/// </summary>
	internal static unsafe ho* MakeBeginIterator(er* vector, ho* iterator)
	{
		*(int*)((IntPtr)iterator + 4) = 0;
		*(int*)((IntPtr)iterator + 8) = *(int*)((IntPtr)vector + 4);
		*(int*)iterator = *(int*)vector;
		return iterator;
	}

	/// <summary>
	/// Same layout as MakeBeginIterator, but the element pointer is the end pointer from offset 8,
	/// one past the last element.
	/// </summary>
	internal static unsafe ho* MakeEndIterator(er* vector, ho* iterator)
	{
		*(int*)((IntPtr)iterator + 4) = 0;
		*(int*)((IntPtr)iterator + 8) = *(int*)((IntPtr)vector + 8);
		*(int*)iterator = *(int*)vector;
		return iterator;
	}

	internal static unsafe ez* MakeBeginIterator(eo* vector, ez* iterator)
	{
		*(int*)((IntPtr)iterator + 4) = 0;
		*(int*)((IntPtr)iterator + 8) = *(int*)((IntPtr)vector + 4);
		*(int*)iterator = *(int*)vector;
		return iterator;
	}

	internal static unsafe ez* MakeEndIterator(eo* vector, ez* iterator)
	{
		*(int*)((IntPtr)iterator + 4) = 0;
		*(int*)((IntPtr)iterator + 8) = *(int*)((IntPtr)vector + 8);
		*(int*)iterator = *(int*)vector;
		return iterator;
	}

	/// <summary>
	/// Returns the address of the byte at offset 36 of the node.
	/// </summary>
	internal static unsafe sbyte* GetNodeFlag(gc._Node* _Pnode)
	{
		return (sbyte*)((IntPtr)_Pnode + 36);
	}

	/// <summary>
	/// The element pointer comes from offset 8 of _Where. Word 0 stays zero when vector is null and
	/// otherwise copies the vector's first word.
	/// </summary>
	internal static unsafe ho* MakeIteratorAt(er* vector, ho* iterator, hp* _Where)
	{
		*(int*)iterator = 0;
		*(int*)((IntPtr)iterator + 4) = 0;
		*(int*)((IntPtr)iterator + 8) = *(int*)((IntPtr)_Where + 8);
		bool flag = vector != null;
		if (flag)
		{
			*(int*)iterator = *(int*)vector;
		}
		return iterator;
	}

	/// <summary>
	/// Capacity is (end-of-storage - first) / 20. The proposed growth is capacity plus half of it,
	/// unless that sum would exceed 214748364, in which case the proposal drops to 0. The larger of
	/// the proposal and _Count is returned. For example, capacity 10 gives 15, and with _Count 20
	/// the result is 20.
	/// </summary>
	internal static unsafe uint CalculateGrowth(er* vector, uint _Count)
	{
		uint capacity = (uint)((*(int*)((IntPtr)vector + 12) - *(int*)((IntPtr)vector + 4)) / 20);
		uint half = capacity >> 1;
		bool overflow = 214748364U - half < capacity;
		uint grown;
		if (overflow)
		{
			grown = 0U;
		}
		else
		{
			grown = half + capacity;
		}
		uint result = grown;
		bool tooSmall = grown < _Count;
		if (tooSmall)
		{
			result = _Count;
		}
		return result;
	}

	internal static unsafe sbyte* GetNodeFlag(gl._Node* _Pnode)
	{
		return (sbyte*)((IntPtr)_Pnode + 36);
	}

	/// <summary>
	/// When a buffer exists, bss runs on the container base, the element range and the allocator at
	/// offset 16 go to bjr, and the buffer is deleted. The three pointer words are then zeroed, so
	/// a second call sees an empty vector and deletes nothing.
	/// </summary>
	internal static unsafe void TidyVector(er* vector)
	{
		bool flag = *(int*)((IntPtr)vector + 4) != 0;
		if (flag)
		{
			bss((_Container_base12*)vector);
			_Nonscalar_ptr_iterator_tag nonscalar_ptr_iterator_tag = default(_Nonscalar_ptr_iterator_tag);
			_Nonscalar_ptr_iterator_tag nonscalar_ptr_iterator_tag2 = nonscalar_ptr_iterator_tag;
			bjr(*(int*)((IntPtr)vector + 4), *(int*)((IntPtr)vector + 8), (hr*)((IntPtr)vector + 16), nonscalar_ptr_iterator_tag2);
			@delete((void*)*(int*)((IntPtr)vector + 4));
		}
		*(int*)((IntPtr)vector + 4) = 0;
		*(int*)((IntPtr)vector + 8) = 0;
		*(int*)((IntPtr)vector + 12) = 0;
	}

	/// <summary>
	/// Frees the block with delete; the allocator and count are ignored.
	/// </summary>
	internal static unsafe void Deallocate(hr* _Alval, dl* _Ptr, uint count)
	{
		@delete((void*)_Ptr);
	}

	/// <summary>
	/// Writes *_Pval into each of _Count consecutive uint slots and returns _Ptr + _Count * 4. A
	/// zero count writes nothing and returns _Ptr.
	/// </summary>
	internal static unsafe uint* FillUInts(gx* allocator, uint* _Ptr, uint _Count, uint* _Pval)
	{
		uint remaining = _Count;
		uint* ptr = _Ptr;
		bool flag = 0U < _Count;
		if (flag)
		{
			do
			{
				*(int*)ptr = *(int*)_Pval;
				remaining -= 1U;
				ptr = (uint*)((IntPtr)ptr + 4);
			}
			while (remaining > 0U);
		}
		return (uint*)((IntPtr)_Ptr + (int)(_Count * 4U));
	}

	/// <summary>
	/// Move-assigns 20-byte elements from [_First, _Last) onto _Dest. source is kept 8 bytes into
	/// the current element, so source - 4, source and source + 4 address its words at offsets 4, 8
	/// and 12. Returns _Dest advanced past the last moved element.
	/// </summary>
	internal static unsafe y* MoveAssignRange(y* _First, y* _Last, y* _Dest, _Nonscalar_ptr_iterator_tag tag)
	{
		if (_First != _Last)
		{
			y* source = (y*)((IntPtr)_First + 8);
			do
			{
				// An element assigned to itself is skipped; otherwise clearing _Dest first would
				// destroy the data about to be moved.
				bool flag = (IntPtr)_Dest != (IntPtr)source - 8;
				if (flag)
				{
					Tidy(_Dest);
					// After bst on the container bases, the three pointer words are copied across
					// and zeroed in the source. The source then owns no buffer, and tidying it
					// later frees nothing twice.
					bst((_Container_base12*)_Dest, (_Container_base12*)((IntPtr)source - 8));
					*(int*)((IntPtr)_Dest + 8 - 4) = *(int*)((IntPtr)source - 4);
					*(int*)((IntPtr)_Dest + 8) = *(int*)source;
					*(int*)((IntPtr)_Dest + 8 + 4) = *(int*)((IntPtr)source + 4);
					*(int*)((IntPtr)source - 4) = 0;
					*(int*)source = 0;
					*(int*)((IntPtr)source + 4) = 0;
				}
				_Dest = (y*)((IntPtr)_Dest + 20);
				source = (y*)((IntPtr)source + 20);
			}
			while ((IntPtr)source - 8 != (IntPtr)_Last);
		}
		return _Dest;
	}

	/// <summary>
	/// Same element move as the y overload, but the destination is cleared inline: its buffer is
	/// deleted when the first pointer is non-null, and its three pointer words are reset.
	/// </summary>
	internal static unsafe w* MoveAssignRange(w* _First, w* _Last, w* _Dest, _Nonscalar_ptr_iterator_tag tag)
	{
		if (_First != _Last)
		{
			w* source = (w*)((IntPtr)_First + 8);
			do
			{
				bool flag = (IntPtr)_Dest != (IntPtr)source - 8;
				if (flag)
				{
					bool flag2 = *(int*)((IntPtr)_Dest + 4) != 0;
					if (flag2)
					{
						bss((_Container_base12*)_Dest);
						@delete((void*)*(int*)((IntPtr)_Dest + 4));
					}
					*(int*)((IntPtr)_Dest + 4) = 0;
					*(int*)((IntPtr)_Dest + 8) = 0;
					*(int*)((IntPtr)_Dest + 12) = 0;
					bst((_Container_base12*)_Dest, (_Container_base12*)((IntPtr)source - 8));
					*(int*)((IntPtr)_Dest + 4) = *(int*)((IntPtr)source - 4);
					*(int*)((IntPtr)_Dest + 8) = *(int*)source;
					*(int*)((IntPtr)_Dest + 12) = *(int*)((IntPtr)source + 4);
					*(int*)((IntPtr)source - 4) = 0;
					*(int*)source = 0;
					*(int*)((IntPtr)source + 4) = 0;
				}
				_Dest = (w*)((IntPtr)_Dest + 20);
				source = (w*)((IntPtr)source + 20);
			}
			while ((IntPtr)source - 8 != (IntPtr)_Last);
		}
		return _Dest;
	}

	/// <summary>
	/// Same element move as the y overload, with Tidy clearing each destination element.
	/// </summary>
	internal static unsafe cz* MoveAssignRange(cz* _First, cz* _Last, cz* _Dest, _Nonscalar_ptr_iterator_tag tag)
	{
		if (_First != _Last)
		{
			cz* source = (cz*)((IntPtr)_First + 8);
			do
			{
				bool flag = (IntPtr)_Dest != (IntPtr)source - 8;
				if (flag)
				{
					Tidy(_Dest);
					bst((_Container_base12*)_Dest, (_Container_base12*)((IntPtr)source - 8));
					*(int*)((IntPtr)_Dest + 8 - 4) = *(int*)((IntPtr)source - 4);
					*(int*)((IntPtr)_Dest + 8) = *(int*)source;
					*(int*)((IntPtr)_Dest + 8 + 4) = *(int*)((IntPtr)source + 4);
					*(int*)((IntPtr)source - 4) = 0;
					*(int*)source = 0;
					*(int*)((IntPtr)source + 4) = 0;
				}
				_Dest = (cz*)((IntPtr)_Dest + 20);
				source = (cz*)((IntPtr)source + 20);
			}
			while ((IntPtr)source - 8 != (IntPtr)_Last);
		}
		return _Dest;
	}

	/// <summary>
	/// Same element move as the y overload, with TidyVector clearing each destination element
	/// before it takes over the source's pointers.
	/// </summary>
	internal static unsafe er* MoveAssignRange(er* _First, er* _Last, er* _Dest, _Nonscalar_ptr_iterator_tag tag)
	{
		if (_First != _Last)
		{
			er* source = (er*)((IntPtr)_First + 8);
			do
			{
				bool flag = (IntPtr)_Dest != (IntPtr)source - 8;
				if (flag)
				{
					TidyVector(_Dest);
					bst((_Container_base12*)_Dest, (_Container_base12*)((IntPtr)source - 8));
					*(int*)((IntPtr)_Dest + 8 - 4) = *(int*)((IntPtr)source - 4);
					*(int*)((IntPtr)_Dest + 8) = *(int*)source;
					*(int*)((IntPtr)_Dest + 8 + 4) = *(int*)((IntPtr)source + 4);
					*(int*)((IntPtr)source - 4) = 0;
					*(int*)source = 0;
					*(int*)((IntPtr)source + 4) = 0;
				}
				_Dest = (er*)((IntPtr)_Dest + 20);
				source = (er*)((IntPtr)source + 20);
			}
			while ((IntPtr)source - 8 != (IntPtr)_Last);
		}
		return _Dest;
	}

	internal static unsafe u* MoveAssignRange(u* _First, u* _Last, u* _Dest, _Nonscalar_ptr_iterator_tag tag)
	{
		if (_First != _Last)
		{
			u* source = (u*)((IntPtr)_First + 8);
			do
			{
				bool flag = (IntPtr)_Dest != (IntPtr)source - 8;
				if (flag)
				{
					Tidy(_Dest);
					bst((_Container_base12*)_Dest, (_Container_base12*)((IntPtr)source - 8));
					*(int*)((IntPtr)_Dest + 8 - 4) = *(int*)((IntPtr)source - 4);
					*(int*)((IntPtr)_Dest + 8) = *(int*)source;
					*(int*)((IntPtr)_Dest + 8 + 4) = *(int*)((IntPtr)source + 4);
					*(int*)((IntPtr)source - 4) = 0;
					*(int*)source = 0;
					*(int*)((IntPtr)source + 4) = 0;
				}
				_Dest = (u*)((IntPtr)_Dest + 20);
				source = (u*)((IntPtr)source + 20);
			}
			while ((IntPtr)source - 8 != (IntPtr)_Last);
		}
		return _Dest;
	}

	/// <summary>
	/// A null destination counts as finished and constructs nothing. If Construct throws, flag
	/// stays false and the finally block passes the destination to delete. The exception then
	/// continues to the caller.
	/// </summary>
	internal static unsafe void Construct(ge* _Alval, gq* _Pdest, gq* _Src)
	{
		gq* ptr = _Pdest;
		bool flag = false;
		try
		{
			bool flag2 = _Pdest == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				Construct(_Pdest, _Src);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				@delete((void*)ptr, (void*)_Pdest);
			}
		}
	}

	internal static unsafe aa* MoveAssignRange(aa* _First, aa* _Last, aa* _Dest, _Nonscalar_ptr_iterator_tag tag)
	{
		if (_First != _Last)
		{
			aa* source = (aa*)((IntPtr)_First + 8);
			do
			{
				bool flag = (IntPtr)_Dest != (IntPtr)source - 8;
				if (flag)
				{
					bool flag2 = *(int*)((IntPtr)_Dest + 4) != 0;
					if (flag2)
					{
						bss((_Container_base12*)_Dest);
						@delete((void*)*(int*)((IntPtr)_Dest + 4));
					}
					*(int*)((IntPtr)_Dest + 4) = 0;
					*(int*)((IntPtr)_Dest + 8) = 0;
					*(int*)((IntPtr)_Dest + 12) = 0;
					bst((_Container_base12*)_Dest, (_Container_base12*)((IntPtr)source - 8));
					*(int*)((IntPtr)_Dest + 4) = *(int*)((IntPtr)source - 4);
					*(int*)((IntPtr)_Dest + 8) = *(int*)source;
					*(int*)((IntPtr)_Dest + 12) = *(int*)((IntPtr)source + 4);
					*(int*)((IntPtr)source - 4) = 0;
					*(int*)source = 0;
					*(int*)((IntPtr)source + 4) = 0;
				}
				_Dest = (aa*)((IntPtr)_Dest + 20);
				source = (aa*)((IntPtr)source + 20);
			}
			while ((IntPtr)source - 8 != (IntPtr)_Last);
		}
		return _Dest;
	}

	/// <summary>
	/// Forwards the range to bkp, using the allocator at offset 16 of the vector.
	/// </summary>
	internal static unsafe dl* UninitializedMove(er* vector, dl* _First, dl* _Last, dl* _Ptr)
	{
		_Nonscalar_ptr_iterator_tag nonscalar_ptr_iterator_tag = default(_Nonscalar_ptr_iterator_tag);
		_Nonscalar_ptr_iterator_tag nonscalar_ptr_iterator_tag2 = nonscalar_ptr_iterator_tag;
		return bkp(_First, _Last, _Ptr, (hr*)((IntPtr)vector + 16), 0, nonscalar_ptr_iterator_tag2);
	}

	/// <summary>
	/// Same guarded-construction shape as the other Construct overloads, with bih building the
	/// element.
	/// </summary>
	internal static unsafe void Construct(hr* _Alval, dl* _Pdest, dl* _Src)
	{
		dl* ptr = _Pdest;
		bool flag = false;
		try
		{
			bool flag2 = _Pdest == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				bih(_Pdest, _Src);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				@delete((void*)ptr, (void*)_Pdest);
			}
		}
	}

	/// <summary>
	/// Same teardown as the er overload: bhq receives the range and the allocator at offset 16
	/// before the buffer is deleted, and the pointers are zeroed.
	/// </summary>
	internal static unsafe void TidyVector(dl* vector)
	{
		bool flag = *(int*)((IntPtr)vector + 4) != 0;
		if (flag)
		{
			bss((_Container_base12*)vector);
			_Nonscalar_ptr_iterator_tag nonscalar_ptr_iterator_tag = default(_Nonscalar_ptr_iterator_tag);
			bhq(*(int*)((IntPtr)vector + 4), *(int*)((IntPtr)vector + 8), (gj*)((IntPtr)vector + 16), nonscalar_ptr_iterator_tag);
			@delete((void*)*(int*)((IntPtr)vector + 4));
		}
		*(int*)((IntPtr)vector + 4) = 0;
		*(int*)((IntPtr)vector + 8) = 0;
		*(int*)((IntPtr)vector + 12) = 0;
	}

	/// <summary>
	/// Pushes each value of the sequence onto the native vector in enumeration order. A null
	/// sequence adds nothing, and the enumerator is disposed even if PushBack throws.
	/// </summary>
	internal static unsafe void AppendBooleans(IEnumerable<bool> coll, dx* vec)
	{
		bool flag = coll != null;
		if (flag)
		{
			IEnumerator<bool> enumerator = coll.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					bool value = enumerator.Current;
					PushBack(vec, value);
				}
			}
			finally
			{
				bool flag2 = enumerator != null;
				if (flag2)
				{
					enumerator.Dispose();
				}
			}
		}
	}

	/// <summary>
	/// No search happens here. A node holding *_Val is built by BuyNode and passed to InsertNode
	/// with the given iterator and false. The same iterator pointer is returned.
	/// </summary>
	internal static unsafe ht* LowerBound(et* tree, ht* iterator, int* _Val)
	{
		InsertNode(tree, iterator, BuyNode((gn*)tree, _Val), false);
		return iterator;
	}

	internal static unsafe void Construct(ex* _Alval, y* _Pdest, y* _Src)
	{
		y* ptr = _Pdest;
		bool flag = false;
		try
		{
			bool flag2 = _Pdest == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				bxc(_Pdest, _Src);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				@delete((void*)ptr, (void*)_Pdest);
			}
		}
	}

	internal static unsafe void Construct(dc* _Alval, cz* _Pdest, cz* _Src)
	{
		cz* ptr = _Pdest;
		bool flag = false;
		try
		{
			bool flag2 = _Pdest == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				aip(_Pdest, _Src);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				@delete((void*)ptr, (void*)_Pdest);
			}
		}
	}

	internal static unsafe void Construct(hk* _Alval, gp* _Pdest, fi* _Src)
	{
		gp* ptr = _Pdest;
		bool flag = false;
		try
		{
			bool flag2 = _Pdest == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				Construct(_Pdest, _Src);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				@delete((void*)ptr, (void*)_Pdest);
			}
		}
	}

	internal static unsafe void Construct(ge* _Alval, gq* _Pdest, fl* _Src)
	{
		gq* ptr = _Pdest;
		bool flag = false;
		try
		{
			bool flag2 = _Pdest == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				Construct(_Pdest, _Src);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				@delete((void*)ptr, (void*)_Pdest);
			}
		}
	}

	/// <summary>
	/// Copies the first word directly, then copies the tree at offset 4 of the source into offset 4
	/// of the destination through CopyTree, under the same delete-on-failure guard.
	/// </summary>
	internal static unsafe void Construct(hl* _Alval, gr* _Pdest, fs* _Src)
	{
		gr* ptr = _Pdest;
		bool flag = false;
		try
		{
			bool flag2 = _Pdest == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				*(int*)_Pdest = *(int*)_Src;
				el* ptr2 = (el*)((IntPtr)_Pdest + 4);
				CopyTree((et*)ptr2, (et*)((IntPtr)_Src + 4));
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				@delete((void*)ptr, (void*)_Pdest);
			}
		}
	}

	/// <summary>
	/// Same element move as the y overload, with TidyVector clearing each destination element.
	/// </summary>
	internal static unsafe dl* MoveAssignRange(dl* _First, dl* _Last, dl* _Dest, _Nonscalar_ptr_iterator_tag tag)
	{
		if (_First != _Last)
		{
			dl* source = (dl*)((IntPtr)_First + 8);
			do
			{
				bool flag = (IntPtr)_Dest != (IntPtr)source - 8;
				if (flag)
				{
					TidyVector(_Dest);
					bst((_Container_base12*)_Dest, (_Container_base12*)((IntPtr)source - 8));
					*(int*)((IntPtr)_Dest + 8 - 4) = *(int*)((IntPtr)source - 4);
					*(int*)((IntPtr)_Dest + 8) = *(int*)source;
					*(int*)((IntPtr)_Dest + 8 + 4) = *(int*)((IntPtr)source + 4);
					*(int*)((IntPtr)source - 4) = 0;
					*(int*)source = 0;
					*(int*)((IntPtr)source + 4) = 0;
				}
				_Dest = (dl*)((IntPtr)_Dest + 20);
				source = (dl*)((IntPtr)source + 20);
			}
			while ((IntPtr)source - 8 != (IntPtr)_Last);
		}
		return _Dest;
	}

	/// <summary>
	/// ptr and ptr2 both hold _Pdest, so the cleanup call receives the same address twice, as in
	/// Construct.
	/// </summary>
	internal static unsafe void ConstructForwarded(ev* _Alval, CMErrorCorrectionManager.SMConnectionStandardInfo* _Pdest, CMErrorCorrectionManager.SMConnectionStandardInfo* _Src)
	{
		CMErrorCorrectionManager.SMConnectionStandardInfo* ptr = _Pdest;
		CMErrorCorrectionManager.SMConnectionStandardInfo* ptr2 = _Pdest;
		bool flag = false;
		try
		{
			bool flag2 = _Pdest == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				aqz(ptr2, _Src);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				@delete((void*)ptr2, (void*)ptr);
			}
		}
	}

	internal static unsafe void Construct(ev* _Alval, CMErrorCorrectionManager.SMConnectionStandardInfo* _Pdest, CMErrorCorrectionManager.SMConnectionStandardInfo* _Src)
	{
		CMErrorCorrectionManager.SMConnectionStandardInfo* ptr = _Pdest;
		bool flag = false;
		try
		{
			bool flag2 = _Pdest == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				aqz(_Pdest, _Src);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				@delete((void*)ptr, (void*)_Pdest);
			}
		}
	}

	/// <summary>
	/// Copies the range so that it ends at _Dest and returns the new start. For 4 uints, 16 bytes
	/// land at _Dest - 16. memmove keeps the copy correct when the source and destination overlap.
	/// </summary>
	internal static unsafe uint* CopyUIntRangeBackward(uint* _First, uint* _Last, uint* _Dest)
	{
		uint byteCount = (uint)(((long)_Last - (long)_First >> 2) * 4);
		uint* result = (uint*)((IntPtr)_Dest - (int)byteCount);
		Module1.memmove(result, _First, byteCount);
		return result;
	}

	internal static unsafe void ConstructForwarded(ex* _Alval, y* _Pdest, y* _Src)
	{
		y* ptr = _Pdest;
		y* ptr2 = _Pdest;
		bool flag = false;
		try
		{
			bool flag2 = _Pdest == null;
			if (flag2)
			{
				flag = true;
			}
			else
			{
				aej(ptr2, _Src);
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				@delete((void*)ptr2, (void*)ptr);
			}
		}
	}

	/// <summary>
	/// Same teardown as the er overload, with amj receiving the range and the allocator at offset
	/// 16.
	/// </summary>
	internal static unsafe void TidyVector(cx* vector)
	{
		bool flag = *(int*)((IntPtr)vector + 4) != 0;
		if (flag)
		{
			bss((_Container_base12*)vector);
			_Nonscalar_ptr_iterator_tag nonscalar_ptr_iterator_tag = default(_Nonscalar_ptr_iterator_tag);
			amj(*(int*)((IntPtr)vector + 4), *(int*)((IntPtr)vector + 8), (dt*)((IntPtr)vector + 16), nonscalar_ptr_iterator_tag);
			@delete((void*)*(int*)((IntPtr)vector + 4));
		}
		*(int*)((IntPtr)vector + 4) = 0;
		*(int*)((IntPtr)vector + 8) = 0;
		*(int*)((IntPtr)vector + 12) = 0;
	}

	/// <summary>
	/// Clears the tree by passing it on as an ic to the other ClearTree overload.
	/// </summary>
	internal static unsafe void ClearTree(hw* tree)
	{
		ClearTree((ic*)tree);
	}

	internal static unsafe void ReleaseProxy(hz* proxy)
	{
	}

	/// <summary>
	/// The element pointer is taken from offset 8 of the tree, the same slot GetRoot reads as the
	/// head node.
	/// </summary>
	internal static unsafe hy* MakeEndIterator(ic* tree, hy* iterator)
	{
		*(int*)((IntPtr)iterator + 4) = 0;
		*(int*)((IntPtr)iterator + 8) = *(int*)((IntPtr)tree + 8);
		*(int*)iterator = *(int*)tree;
		return iterator;
	}

	/// <summary>
	/// Node layout used by these accessors: left at 0, parent at 4, right at 8, value at 12, color
	/// byte at 36, and nil byte at 37.
	/// </summary>
	internal static unsafe sbyte* GetNodeIsNil(ig._Node* _Pnode)
	{
		return (sbyte*)((IntPtr)_Pnode + 37);
	}

	internal static unsafe id* GetNodeValue(ig._Node* _Pnode)
	{
		return (id*)((IntPtr)_Pnode + 12);
	}

	internal static unsafe ig._Node** GetNodeLeft(ig._Node* _Pnode)
	{
		return (ig._Node**)_Pnode;
	}

	internal static unsafe ig._Node** GetNodeParent(ig._Node* _Pnode)
	{
		return (ig._Node**)((IntPtr)_Pnode + 4);
	}

	internal static unsafe ig._Node** GetNodeRight(ig._Node* _Pnode)
	{
		return (ig._Node**)((IntPtr)_Pnode + 8);
	}

	internal static unsafe void Deallocate(ii* _Alval, ig._Node* _Ptr, uint count)
	{
		@delete((void*)_Ptr);
	}

	internal static unsafe void OrphanAll(ij* container)
	{
		bsr((_Container_base12*)container);
	}

	internal static unsafe sbyte* GetNodeColor(ig._Node* _Pnode)
	{
		return (sbyte*)((IntPtr)_Pnode + 36);
	}

	/// <summary>
	/// Reads the head node pointer at offset 8 of the tree and returns the address of that head's
	/// parent slot at offset 4.
	/// </summary>
	internal static unsafe ig._Node** GetRoot(ic* tree)
	{
		return (ig._Node**)(*(int*)((IntPtr)tree + 8) + 4);
	}

	internal static unsafe id* Forward(id* _Val)
	{
		return _Val;
	}

	internal static unsafe void DestroyValue(ie* _Alval, id* _Pdest)
	{
		Destroy(_Pdest);
	}

	/// <summary>
	/// Gives the wrapper a handle through AllocateHandle. DestroyObject releases it through
	/// FreeHandle, so each constructed wrapper needs exactly one matching DestroyObject.
	/// </summary>
	internal static unsafe CMObject* ConstructObject(CMObject* obj)
	{
		AllocateHandle((at*)obj);
		return obj;
	}

	internal static unsafe void DestroyObject(CMObject* obj)
	{
		FreeHandle((at*)obj);
	}

	/// <summary>
	/// Tries three ways to give target its own copy of source's managed object. The first is a
	/// public constructor taking exactly the source's runtime type, and any exception from that
	/// attempt is swallowed. The second is ICloneable.Clone. If the object is not ICloneable,
	/// target's handle is pointed at the same object, so both wrappers then share one instance.
	/// </summary>
	internal static unsafe void CopyObject(CMObject* target, CMObject* source)
	{
		try
		{
			Type type = HandleTarget((at*)source).GetType();
			Type[] types = new Type[]
			{
				type
			};
			ConstructorInfo constructor = type.GetConstructor(types);
			bool flag = constructor != null;
			if (flag)
			{
				object[] parameters = new object[]
				{
					HandleTarget((at*)source)
				};
				SetHandleTarget((at*)target, constructor.Invoke(parameters));
				// The early return skips the fallbacks once the copy constructor has produced a
				// value.
				return;
			}
		}
		catch (Exception)
		{
		}
		try
		{
			object obj = HandleTarget((at*)source);
			ICloneable cloneable = (ICloneable)obj;
			SetHandleTarget((at*)target, cloneable.Clone());
		}
		catch (InvalidCastException)
		{
			// Only InvalidCastException leads here; other exceptions thrown by Clone reach the
			// caller.
			SetTarget((at*)target, (at*)source);
		}
	}

	/// <summary>
	/// Self-assignment returns target without copying. Otherwise CopyObject replaces target's
	/// managed object.
	/// </summary>
	internal static unsafe CMObject* AssignObject(CMObject* target, CMObject* source)
	{
		bool flag = source == target;
		CMObject* result;
		if (flag)
		{
			result = target;
		}
		else
		{
			Module1.CopyObject(target, source);
			result = target;
		}
		return result;
	}

	/// <summary>
	/// Uses the Equals method of obj's managed object, so the result depends on that type's
	/// equality rather than on handle identity.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ObjectEquals(CMObject* obj, CMObject* other)
	{
		object otherValue = HandleTarget((at*)other);
		return HandleTarget((at*)obj).Equals(otherValue);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNullObject(CMObject* obj)
	{
		return HandleTarget((at*)obj) == null;
	}

	/// <summary>
	/// The CMObject sits 4 bytes into the exception wrapper. The copy runs only when the source and
	/// target embedded objects have different addresses, and target is returned either way.
	/// </summary>
	internal static unsafe CMException* AssignException(CMException* target, CMException* source)
	{
		bool flag = source == target;
		CMException* result;
		if (flag)
		{
			result = target;
		}
		else
		{
			CMException* sourceObject = (source != null) ? (CMException*)((IntPtr)source + 4) : null;
			CMObject* targetObject = (CMObject*)((IntPtr)target + 4);
			bool flag2 = (CMObject*)sourceObject != targetObject;
			if (flag2)
			{
				Module1.CopyObject(targetObject, (CMObject*)sourceObject);
			}
			result = target;
		}
		return result;
	}

	/// <summary>
	/// Same layout and steps as AssignException, with the embedded object at offset 4.
	/// </summary>
	internal static unsafe CMArgumentException* AssignArgumentException(CMArgumentException* target, CMArgumentException* source)
	{
		bool flag = source == target;
		CMArgumentException* result;
		if (flag)
		{
			result = target;
		}
		else
		{
			CMArgumentException* sourceObject = (source != null) ? (CMArgumentException*)((IntPtr)source + 4) : null;
			CMObject* targetObject = (CMObject*)((IntPtr)target + 4);
			bool flag2 = (CMObject*)sourceObject != targetObject;
			if (flag2)
			{
				Module1.CopyObject(targetObject, (CMObject*)sourceObject);
			}
			result = target;
		}
		return result;
	}

	/// <summary>
	/// Thin wrappers over GC.Collect and GC.WaitForPendingFinalizers.
	/// </summary>
	internal static void CollectGarbage()
	{
		GC.Collect();
	}

	internal static void CollectGarbage(int generation)
	{
		GC.Collect(generation);
	}

	internal static void WaitForPendingFinalizers()
	{
		GC.WaitForPendingFinalizers();
	}

	/// <summary>
	/// Reads the GCHandle stored as an int in target's first word and points it at source's managed
	/// object. No copy is made, so both wrappers then refer to one instance.
	/// </summary>
	internal static unsafe at* SetTarget(at* target, at* source)
	{
		object value = HandleTarget(source);
		IntPtr handlePointer = new IntPtr(*(int*)target);
		GCHandle gchandle = (GCHandle)handlePointer;
		gchandle.Target = value;
		return target;
	}

	/// <summary>
	/// Creates the wrapper on first use: a 4-byte native block whose first word holds a GCHandle to
	/// NoiseTunerInterface.Instance. The wrapper is cached in gpNoiseTunerInterface and returned.
	/// If allocation returns null, null is cached, so the next call tries again.
	/// </summary>
	internal static unsafe CMNoiseTunerInterface* GetNoiseTunerInstance()
	{
		bool flag = Module1.gpNoiseTunerInterface == null;
		if (flag)
		{
			CMNoiseTunerInterface* ptr = (CMNoiseTunerInterface*)Module1.@new(4U);
			bool flag2 = false;
			CMNoiseTunerInterface* ptr2;
			try
			{
				bool flag3 = ptr != null;
				if (flag3)
				{
					IntPtr intPtr = (IntPtr)GCHandle.Alloc(NoiseTunerInterface.Instance);
					*(int*)ptr = (int)intPtr.ToPointer();
					ptr2 = ptr;
					flag2 = true;
				}
				else
				{
					ptr2 = null;
					flag2 = true;
				}
			}
			finally
			{
				// If GCHandle.Alloc throws, flag2 stays false and the native block is freed before
				// the exception continues.
				bool flag4 = !flag2;
				if (flag4)
				{
					Module1.@delete((void*)ptr);
				}
			}
			Module1.gpNoiseTunerInterface = ptr2;
		}
		return Module1.gpNoiseTunerInterface;
	}

	internal static unsafe NoiseTunerInterface GetNoiseTunerInterface(CMNoiseTunerInterface* noiseTuner)
	{
		return (NoiseTunerInterface)HandleTarget((at*)noiseTuner);
	}

	/// <summary>
	/// Any exception from the cast or from the release call is swallowed, so the caller gets no
	/// failure signal.
	/// </summary>
	internal static unsafe void ReleaseAllNoiseTunerInterfaces(CMNoiseTunerInterface* noiseTuner)
	{
		try
		{
			NoiseTunerInterface noiseTunerInterface = (NoiseTunerInterface)HandleTarget((at*)noiseTuner);
			noiseTunerInterface.ReleaseAllNoiseTunerInterfaces();
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// The report wrapper is treated as a CMObject, so assignment copies the managed ReportError
	/// through CopyObject.
	/// </summary>
	internal static unsafe CMReportError* AssignReportError(CMReportError* target, CMReportError* source)
	{
		bool flag = source == target;
		CMReportError* result;
		if (flag)
		{
			result = target;
		}
		else
		{
			Module1.AssignObject((CMObject*)target, (CMObject*)source);
			result = target;
		}
		return result;
	}

	/// <summary>
	/// Stores a GCHandle to a new ReportError in the wrapper's first word. Nothing else is
	/// initialized.
	/// </summary>
	internal static unsafe CMReportError* ConstructReportError(CMReportError* reportError)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(new ReportError());
		*(int*)reportError = (int)intPtr.ToPointer();
		return reportError;
	}

	internal static unsafe void AddErrorCondition(CMReportError* reportError, CMErrorCondition* errorCondition)
	{
		// In a CMErrorCondition, the handle to the managed ErrorCondition is at offset 4.
		ErrorCondition value = (ErrorCondition)HandleTarget((at*)((IntPtr)errorCondition + 4));
		LimitedQueue<ErrorCondition> errorConditionQueue = ((ReportError)HandleTarget((at*)reportError)).ErrorConditionQueue;
		errorConditionQueue.Enqueue(value);
	}

	/// <summary>
	/// Replaces the managed queue's contents with the native error conditions, which are 8-byte
	/// entries. For 12 entries (96 bytes) and a Limit of 10, the Limit is raised to 12 before
	/// enqueuing. A Limit already at or above the count is left unchanged.
	/// </summary>
	internal static unsafe void SetErrorConditions(CMReportError* reportError, ik* errorConditions)
	{
		LimitedQueue<ErrorCondition> errorConditionQueue = ((ReportError)HandleTarget((at*)reportError)).ErrorConditionQueue;
		((Queue<ErrorCondition>)errorConditionQueue).Clear();
		uint count = (uint)(*(int*)((IntPtr)errorConditions + 8) - *(int*)((IntPtr)errorConditions + 4) >> 3);
		int limit = errorConditionQueue.Limit;
		bool flag = limit < (int)count;
		if (flag)
		{
			errorConditionQueue.Limit = *(int*)((IntPtr)errorConditions + 8) - *(int*)((IntPtr)errorConditions + 4) >> 3;
		}
		uint index = 0U;
		int first = *(int*)((IntPtr)errorConditions + 4);
		int size = *(int*)((IntPtr)errorConditions + 8) - first >> 3;
		bool flag2 = 0U < (uint)size;
		if (flag2)
		{
			do
			{
				bool flag3 = index >= (uint)size;
				if (flag3)
				{
					_invalid_parameter_noinfo_noreturn();
					break;
				}
				CMErrorCondition* ptr = (CMErrorCondition*)((int)(index * 8U) + first);
				ErrorCondition value = (ErrorCondition)HandleTarget((at*)((IntPtr)ptr + 4));
				errorConditionQueue.Enqueue(value);
				index += 1U;
				// First and size are read again after each Enqueue, so the bound tracks the native
				// vector's current span.
				first = *(int*)((IntPtr)errorConditions + 4);
				size = *(int*)((IntPtr)errorConditions + 8) - first >> 3;
			}
			while (index < (uint)size);
		}
	}

	/// <summary>
	/// Calls DestroyObject on the handle at offset 4 of each 8-byte entry before deleting the
	/// buffer, then zeroes the first, end and end-of-storage pointers.
	/// </summary>
	internal static unsafe void TidyVector(ik* vector)
	{
		bool flag = *(int*)((IntPtr)vector + 4) != 0;
		if (flag)
		{
			bss((_Container_base12*)vector);
			CMErrorCondition* last = (CMErrorCondition*)*(int*)((IntPtr)vector + 8);
			CMErrorCondition* ptr = (CMErrorCondition*)*(int*)((IntPtr)vector + 4);
			bool flag2 = ptr != last;
			if (flag2)
			{
				do
				{
					Module1.DestroyObject((CMObject*)((IntPtr)ptr + 4));
					ptr = (CMErrorCondition*)((IntPtr)ptr + 8);
				}
				while (ptr != last);
			}
			@delete((void*)*(int*)((IntPtr)vector + 4));
		}
		*(int*)((IntPtr)vector + 4) = 0;
		*(int*)((IntPtr)vector + 8) = 0;
		*(int*)((IntPtr)vector + 12) = 0;
	}

	/// <summary>
	/// Runs DestroyObject for each entry in [_First, _Last) in 8-byte steps without freeing the
	/// storage. An empty range does nothing.
	/// </summary>
	internal static unsafe void DestroyRange(ik* vector, CMErrorCondition* _First, CMErrorCondition* _Last)
	{
		CMErrorCondition* ptr = _First;
		bool flag = _First != _Last;
		if (flag)
		{
			do
			{
				CMErrorCondition* ptr2 = (CMErrorCondition*)((IntPtr)ptr + 4);
				Module1.DestroyObject((CMObject*)ptr2);
				ptr = (CMErrorCondition*)((IntPtr)ptr + 8);
			}
			while (ptr != _Last);
		}
	}

	internal static unsafe void Deallocate(im* _Alval, CMErrorCondition* _Ptr, uint count)
	{
		@delete((void*)_Ptr);
	}
}
