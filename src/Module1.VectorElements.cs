internal partial class Module1
{
    /// <summary>
    /// Calls the managed GetMinimumAndMaximumPossibleCalibrationFrequencies and returns its bool,
    /// marshalled as one byte. The range is written to minFreqHz and maxFreqHz only after that call
    /// returns normally, so if it throws, neither output pointer is written and false comes back.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmGetMinimumAndMaximumPossibleCalibrationFrequencies(
        CMErrorCorrectionManager* self,
        int stimSettingsID,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool useDelayCalPathsOnly,
        double* minFreqHz,
        double* maxFreqHz)
    {
        // Both locals start at 0. If the managed call does not assign them, the caller still
        // receives 0 Hz for each bound alongside the returned flag.
        double minFrequency = default;
        try
        {
            double maxFrequency = default;
            // The native manager is mapped to its managed ErrorCorrectionManager through HandleTarget.
            // The range is fetched through locals before being stored into the caller's pointers.
            bool found = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).GetMinimumAndMaximumPossibleCalibrationFrequencies(stimSettingsID, useDelayCalPathsOnly, ref minFrequency, ref maxFrequency);
            *minFreqHz = minFrequency;
            *maxFreqHz = maxFrequency;
            return found;
        }
        catch (System.Exception ex)
        {
            // An exception that is an ErrorCondition, or derives from one, is not queued again
            // here. Any other exception becomes an Error-level ErrorCondition whose text is
            // "Unexpected error: " plus the message, tagged with the managed method's name, and is
            // enqueued on the same manager's ErrorReporter.
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.GetMinimumAndMaximumPossibleCalibrationFrequencies"));
            }
            // Every failure path reports false to the native caller; the exception itself never
            // crosses back into native code.
            return false;
        }
    }

    /// <summary>
    /// Copy-assigns one container into another. Each object keeps three 32-bit addresses: offset 4
    /// is the first element, offset 8 is one past the last, and offset 12 is the end of capacity.
    /// Elements are 4 bytes and are moved with memmove, so they are copied as raw bytes. There are
    /// three cases: the source fits in the current size, fits in the current capacity, or needs a
    /// new buffer.
    /// </summary>
    internal static unsafe std.aa* Assign(std.aa* self, std.aa* _Right)
    {
        // Assigning an object to itself skips all work and returns self unchanged.
        if ((nint)self != (nint)_Right)
        {
            // bss runs on the base part before any of the three addresses is read from self or
            // changed.
            bss((std._Container_base12*)self);
            int rightLast = *(int*)((nint)_Right + 8);
            int rightFirst = *(int*)((nint)_Right + 4);
            // Byte span divided by 4 gives the element count; for example, first 1000 and last
            // 1012 give 12 bytes, so 3 elements.
            int newSize = rightLast - rightFirst >> 2;
            // An empty source is handed to wm and nothing is copied.
            if (newSize == 0)
            {
                wm(self);
            }
            else
            {
                int myFirst = *(int*)((nint)self + 4);
                // oldSize is self's current element count, which decides the case below.
                int oldSize = *(int*)((nint)self + 8) - myFirst >> 2;
                // Case 1: the source is no larger than self, for example 3 over 5. memmove copies
                // all source bytes to self's front, and last is reset to first + 3*4, so elements
                // 3 and 4 are simply dropped.
                if ((uint)newSize <= (uint)oldSize)
                {
                    memmove((void*)myFirst, (void*)rightFirst, (uint)(rightLast - rightFirst >> 2 << 2));
                    *(int*)((nint)self + 8) = (*(int*)((nint)_Right + 8) - *(int*)((nint)_Right + 4) >> 2) * 4 + *(int*)((nint)self + 4);
                }
                else
                {
                    // Case 2: the source is larger than self but fits in capacity ((end - first) /
                    // 4). For example, old 2, new 5, capacity 8.
                    if ((uint)newSize <= (uint)(*(int*)((nint)self + 12) - myFirst >> 2))
                    {
                        int source = *(int*)((nint)_Right + 4);
                        // split is the source element at index oldSize; with oldSize 2 it is
                        // source + 8. bcw covers the two already-built slots. The remaining three
                        // are memmoved to self's old last, and last becomes that address + 12,
                        // which is first + 20.
                        int* split = (int*)(oldSize * 4 + source);
                        bcw((int*)source, split, (int*)myFirst);
                        int* myLast = (int*)(*(int*)((nint)self + 8));
                        uint tailBytes = (uint)((*(int*)((nint)_Right + 8) - (nint)split >> 2) * 4);
                        *(int*)((nint)self + 8) = (int)((nint)memmove((void*)myLast, (void*)split, tailBytes) + (int)tailBytes);
                    }
                    else
                    {
                        // Case 3: capacity is too small. The old buffer, if any, is freed. aju is
                        // then asked for exactly the source count, and elements are copied by bcx
                        // and last set from its return only when aju reports true.
                        if (myFirst != 0)
                        {
                            delete((void*)myFirst);
                        }
                        uint count = (uint)(*(int*)((nint)_Right + 8) - *(int*)((nint)_Right + 4) >> 2);
                        if (aju(self, count))
                        {
                            *(int*)((nint)self + 8) = (int)bcx(self, (int*)(*(int*)((nint)_Right + 4)), (int*)(*(int*)((nint)_Right + 8)), (int*)(*(int*)((nint)self + 4)));
                        }
                    }
                }
            }
        }
        // Returns self in every case so assignments can be chained.
        return self;
    }

    /// <summary>
    /// Same three-case assignment as the memmove version, also with a 4-byte stride, but the
    /// elements are handled individually. CopyRange assigns over live elements, bcz builds new
    /// ones, and DestroyString is called on each element that is dropped. The same offsets 4, 8 and
    /// 12 hold first, last and end of capacity.
    /// </summary>
    internal static unsafe std.u* Assign(std.u* self, std.u* _Right)
    {
        if ((nint)self != (nint)_Right)
        {
            bss((std._Container_base12*)self);
            int rightLast = *(int*)((nint)_Right + 8);
            int rightFirst = *(int*)((nint)_Right + 4);
            // newSize is the source span divided by 4, so 16 bytes means 4 elements.
            int newSize = rightLast - rightFirst >> 2;
            if (newSize == 0)
            {
                // An empty source goes to vp instead of any copy loop.
                vp(self);
            }
            else
            {
                int myLast = *(int*)((nint)self + 8);
                int myFirst = *(int*)((nint)self + 4);
                int oldSize = myLast - myFirst >> 2;
                // Case 1: CopyRange overwrites the front of self and returns the address after the
                // last element it wrote. For example, old 5, new 2: the pointer returned is first
                // + 8, elements 2 to 4 are passed to DestroyString, and last becomes first + 8.
                if ((uint)newSize <= (uint)oldSize)
                {
                    ATL.q* newLast = CopyRange((ATL.q*)rightFirst, (ATL.q*)rightLast, (ATL.q*)myFirst);
                    ATL.q* oldLast = (ATL.q*)(*(int*)((nint)self + 8));
                    ATL.q* current = newLast;
                    // The do-while runs its body at least once, so this check is what skips
                    // destruction when CopyRange's result already equals the old last.
                    if ((nint)newLast != (nint)oldLast)
                    {
                        do
                        {
                            DestroyString(current);
                            current = (ATL.q*)((nint)current + 4);
                        } while ((nint)current != (nint)oldLast);
                    }
                    *(int*)((nint)self + 8) = (*(int*)((nint)_Right + 8) - *(int*)((nint)_Right + 4) >> 2) * 4 + *(int*)((nint)self + 4);
                }
                else if ((uint)newSize <= (uint)(*(int*)((nint)self + 12) - myFirst >> 2))
                {
                    // Within capacity, the overlap with existing elements is assigned by CopyRange,
                    // and the remainder from split onward is constructed at the old last by bcz.
                    int source = *(int*)((nint)_Right + 4);
                    // split marks the first source element with no live counterpart in self; with
                    // oldSize 2 it is source + 8. Everything from split to the source's last is
                    // built by bcz.
                    ATL.q* split = (ATL.q*)(oldSize * 4 + source);
                    CopyRange((ATL.q*)source, split, (ATL.q*)myFirst);
                    *(int*)((nint)self + 8) = (int)bcz(self, split, (ATL.q*)(*(int*)((nint)_Right + 8)), (ATL.q*)(*(int*)((nint)self + 8)));
                }
                else
                {
                    // Case 3: every live element from first to last is passed to DestroyString
                    // before the buffer is freed. Freeing first would leave those elements
                    // unreachable.
                    if (myFirst != 0)
                    {
                        ATL.q* end = (ATL.q*)myLast;
                        ATL.q* current = (ATL.q*)myFirst;
                        if ((nint)current != (nint)end)
                        {
                            do
                            {
                                DestroyString(current);
                                current = (ATL.q*)((nint)current + 4);
                            } while ((nint)current != (nint)end);
                        }
                        delete((void*)(*(int*)((nint)self + 4)));
                    }
                    uint count = (uint)(*(int*)((nint)_Right + 8) - *(int*)((nint)_Right + 4) >> 2);
                    // ajt is asked for exactly the source count; bcz fills the new buffer and sets
                    // last only when ajt returns true.
                    if (ajt(self, count))
                    {
                        *(int*)((nint)self + 8) = (int)bcz(self, (ATL.q*)(*(int*)((nint)_Right + 4)), (ATL.q*)(*(int*)((nint)_Right + 8)), (ATL.q*)(*(int*)((nint)self + 4)));
                    }
                }
            }
        }
        return self;
    }

    /// <summary>
    /// Bounds-checked indexing with a 4-byte stride. _Pos is compared unsigned against (last -
    /// first) / 4, so with 3 elements, index 2 yields first + 8 and index 3 goes to the CRT's
    /// invalid-parameter handler.
    /// </summary>
    internal static unsafe ATL.q* ElementAt(std.u* self, uint _Pos)
    {
        int first = *(int*)((nint)self + 4);
        // Because the comparison is unsigned, an index that came from a negative int is also
        // caught here.
        if (_Pos >= (uint)(*(int*)((nint)self + 8) - first >> 2))
        {
            // This CRT routine does not return normally, so the address computation below is
            // reached only for valid indexes.
            _invalid_parameter_noinfo_noreturn();
        }
        return (ATL.q*)((int)(_Pos * 4u) + first);
    }

    /// <summary>
    /// Appends one 80-byte element copied from _Val. Capacity is grown by one slot through auz only
    /// when last equals end of capacity. aqz is then called on the slot at the current last, and
    /// last moves forward by 80 only if no exception leaves the try block.
    /// </summary>
    internal static unsafe void PushBack(std.en* self, CMErrorCorrectionManager.SMConnectionStandardInfo* _Val)
    {
        uint last = (uint)(*(int*)((nint)self + 8));
        // _Val counts as inside when first <= _Val < last. For example, first 2000, last 2160 (two
        // elements) and _Val 2080 is inside, with index (2080 - 2000) / 80 = 1.
        bool insideVector = (nuint)_Val < last && (uint)(*(int*)((nint)self + 4)) <= (nuint)_Val;
        if (insideVector)
        {
            // The index is taken before auz runs. The source address is rebuilt below from the
            // index and the first address read after auz, so the copy follows the element if the
            // buffer is relocated.
            nint index = ((nint)_Val - *(int*)((nint)self + 4)) / 80;
            // Growth happens only when the buffer is full; otherwise the existing spare slot at
            // last is used.
            if ((int)last == *(int*)((nint)self + 12))
            {
                auz(self, 1u);
            }
            CMErrorCorrectionManager.SMConnectionStandardInfo* element = (CMErrorCorrectionManager.SMConnectionStandardInfo*)(index * 80 + *(int*)((nint)self + 4));
            // The slot address is read after the possible auz call, so it reflects the current
            // buffer.
            CMErrorCorrectionManager.SMConnectionStandardInfo* slot = (CMErrorCorrectionManager.SMConnectionStandardInfo*)(*(int*)((nint)self + 8));
            bool constructed = false;
            try
            {
                // A null slot skips aqz, but constructed is still set to true and last still moves
                // forward by 80.
                if (slot != null)
                {
                    aqz(slot, element);
                }
                constructed = true;
            }
            finally
            {
                // If aqz throws, constructed stays false and the finally block passes the slot to
                // delete while the exception propagates. Last is then not advanced.
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 80;
        }
        else
        {
            // When _Val lies outside the buffer it stays valid across growth, so it is passed
            // straight to aqz.
            if ((int)last == *(int*)((nint)self + 12))
            {
                auz(self, 1u);
            }
            CMErrorCorrectionManager.SMConnectionStandardInfo* slot = (CMErrorCorrectionManager.SMConnectionStandardInfo*)(*(int*)((nint)self + 8));
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    aqz(slot, _Val);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 80;
        }
    }

    /// <summary>
    /// Three-case copy assignment for 80-byte elements. Counts use division by 80 rather than a
    /// shift. bdc assigns over live elements, bdd builds new ones, and ara is called on each
    /// element that is dropped or freed.
    /// </summary>
    internal static unsafe std.en* Assign(std.en* self, std.en* _Right)
    {
        if ((nint)self != (nint)_Right)
        {
            bss((std._Container_base12*)self);
            int rightLast = *(int*)((nint)_Right + 8);
            int rightFirst = *(int*)((nint)_Right + 4);
            // For example, a 240-byte source span gives 3 elements.
            int newSize = (rightLast - rightFirst) / 80;
            if (newSize == 0)
            {
                aux(self);
            }
            else
            {
                int myLast = *(int*)((nint)self + 8);
                int myFirst = *(int*)((nint)self + 4);
                int oldSize = (myLast - myFirst) / 80;
                // Case 1: with old 4 and new 3, bdc writes three elements and returns first + 240.
                // ara runs on the one element at first + 240, and last becomes first + 240.
                if ((uint)newSize <= (uint)oldSize)
                {
                    CMErrorCorrectionManager.SMConnectionStandardInfo* newLast = bdc((CMErrorCorrectionManager.SMConnectionStandardInfo*)rightFirst, (CMErrorCorrectionManager.SMConnectionStandardInfo*)rightLast, (CMErrorCorrectionManager.SMConnectionStandardInfo*)myFirst);
                    CMErrorCorrectionManager.SMConnectionStandardInfo* oldLast = (CMErrorCorrectionManager.SMConnectionStandardInfo*)(*(int*)((nint)self + 8));
                    CMErrorCorrectionManager.SMConnectionStandardInfo* current = newLast;
                    // This guards the do-while so no ara call happens when the sizes match.
                    if ((nint)newLast != (nint)oldLast)
                    {
                        do
                        {
                            ara(current);
                            current = (CMErrorCorrectionManager.SMConnectionStandardInfo*)((nint)current + 80);
                        } while ((nint)current != (nint)oldLast);
                    }
                    *(int*)((nint)self + 8) = (*(int*)((nint)_Right + 8) - *(int*)((nint)_Right + 4)) / 80 * 80 + *(int*)((nint)self + 4);
                }
                else if ((uint)newSize <= (uint)((*(int*)((nint)self + 12) - myFirst) / 80))
                {
                    int source = *(int*)((nint)_Right + 4);
                    // With oldSize 2, split is source + 160. The first two source elements are
                    // assigned by bdc and the rest built by bdd at self's old last.
                    CMErrorCorrectionManager.SMConnectionStandardInfo* split = (CMErrorCorrectionManager.SMConnectionStandardInfo*)(oldSize * 80 + source);
                    bdc((CMErrorCorrectionManager.SMConnectionStandardInfo*)source, split, (CMErrorCorrectionManager.SMConnectionStandardInfo*)myFirst);
                    *(int*)((nint)self + 8) = (int)bdd(self, split, (CMErrorCorrectionManager.SMConnectionStandardInfo*)(*(int*)((nint)_Right + 8)), (CMErrorCorrectionManager.SMConnectionStandardInfo*)(*(int*)((nint)self + 8)));
                }
                else
                {
                    // Case 3: ara runs on each live element before the buffer is freed. auy is
                    // then asked for the source count, and bdd copies only if auy returns true.
                    if (myFirst != 0)
                    {
                        CMErrorCorrectionManager.SMConnectionStandardInfo* end = (CMErrorCorrectionManager.SMConnectionStandardInfo*)myLast;
                        CMErrorCorrectionManager.SMConnectionStandardInfo* current = (CMErrorCorrectionManager.SMConnectionStandardInfo*)myFirst;
                        if ((nint)current != (nint)end)
                        {
                            do
                            {
                                ara(current);
                                current = (CMErrorCorrectionManager.SMConnectionStandardInfo*)((nint)current + 80);
                            } while ((nint)current != (nint)end);
                        }
                        delete((void*)(*(int*)((nint)self + 4)));
                    }
                    uint count = (uint)((*(int*)((nint)_Right + 8) - *(int*)((nint)_Right + 4)) / 80);
                    // Last is set from bdd's result only on success, so a false auy leaves last
                    // untouched.
                    if (auy(self, count))
                    {
                        *(int*)((nint)self + 8) = (int)bdd(self, (CMErrorCorrectionManager.SMConnectionStandardInfo*)(*(int*)((nint)_Right + 4)), (CMErrorCorrectionManager.SMConnectionStandardInfo*)(*(int*)((nint)_Right + 8)), (CMErrorCorrectionManager.SMConnectionStandardInfo*)(*(int*)((nint)self + 4)));
                    }
                }
            }
        }
        return self;
    }

    /// <summary>
    /// Bounds-checked indexing with a 16-byte stride: the count is (last - first) &gt;&gt; 4, and
    /// index 2 yields first + 32.
    /// </summary>
    internal static unsafe std.n* ElementAt(std.w* self, uint _Pos)
    {
        int first = *(int*)((nint)self + 4);
        if (_Pos >= (uint)(*(int*)((nint)self + 8) - first >> 4))
        {
            _invalid_parameter_noinfo_noreturn();
        }
        return (std.n*)((int)(_Pos * 16u) + first);
    }

    /// <summary>
    /// The const form performs the same unsigned check and address arithmetic as ElementAt for this
    /// type.
    /// </summary>
    internal static unsafe std.n* ConstElementAt(std.w* self, uint _Pos)
    {
        int first = *(int*)((nint)self + 4);
        if (_Pos >= (uint)(*(int*)((nint)self + 8) - first >> 4))
        {
            _invalid_parameter_noinfo_noreturn();
        }
        return (std.n*)((int)(_Pos * 16u) + first);
    }

    /// <summary>
    /// Bounds-checked indexing with a 20-byte stride. The count uses integer division, so a 60-byte
    /// span allows indexes 0 to 2, and index 2 yields first + 40.
    /// </summary>
    internal static unsafe std.y* ElementAt(std.eo* self, uint _Pos)
    {
        int first = *(int*)((nint)self + 4);
        if (_Pos >= (uint)((*(int*)((nint)self + 8) - first) / 20))
        {
            _invalid_parameter_noinfo_noreturn();
        }
        return (std.y*)((int)(_Pos * 20u) + first);
    }

    /// <summary>
    /// This is a 20-byte-stride lookup with the same check: an out-of-range index goes to the
    /// invalid-parameter handler, and a valid one yields first + _Pos * 20.
    /// </summary>
    internal static unsafe std.v* ConstElementAt(std.y* self, uint _Pos)
    {
        int first = *(int*)((nint)self + 4);
        if (_Pos >= (uint)((*(int*)((nint)self + 8) - first) / 20))
        {
            _invalid_parameter_noinfo_noreturn();
        }
        return (std.v*)((int)(_Pos * 20u) + first);
    }

    /// <summary>
    /// Appends a 20-byte element using the same pattern as the 80-byte PushBack. abg grows by one
    /// slot when full, vy is given the slot and source, and last moves forward 20 after success.
    /// </summary>
    internal static unsafe void PushBack(std.y* self, std.v* _Val)
    {
        uint last = (uint)(*(int*)((nint)self + 8));
        bool insideVector = (nuint)_Val < last && (uint)(*(int*)((nint)self + 4)) <= (nuint)_Val;
        if (insideVector)
        {
            // For example, _Val at first + 40 gives index 2. It is re-resolved after abg so the
            // source tracks the buffer.
            nint index = ((nint)_Val - *(int*)((nint)self + 4)) / 20;
            if ((int)last == *(int*)((nint)self + 12))
            {
                abg(self, 1u);
            }
            std.v* element = (std.v*)(index * 20 + *(int*)((nint)self + 4));
            std.v* slot = (std.v*)(*(int*)((nint)self + 8));
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    vy(slot, element);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 20;
        }
        else
        {
            if ((int)last == *(int*)((nint)self + 12))
            {
                abg(self, 1u);
            }
            std.v* slot = (std.v*)(*(int*)((nint)self + 8));
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    vy(slot, _Val);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 20;
        }
    }

    /// <summary>
    /// This is a 20-byte-stride bounds-checked lookup, identical in arithmetic to the other 20-byte
    /// ElementAt forms.
    /// </summary>
    internal static unsafe std.u* ElementAt(std.dp* self, uint _Pos)
    {
        int first = *(int*)((nint)self + 4);
        if (_Pos >= (uint)((*(int*)((nint)self + 8) - first) / 20))
        {
            _invalid_parameter_noinfo_noreturn();
        }
        return (std.u*)((int)(_Pos * 20u) + first);
    }

    /// <summary>
    /// The const 20-byte lookup here returns first + _Pos * 20 after the unsigned size check.
    /// </summary>
    internal static unsafe std.w* ConstElementAt(std.cz* self, uint _Pos)
    {
        int first = *(int*)((nint)self + 4);
        if (_Pos >= (uint)((*(int*)((nint)self + 8) - first) / 20))
        {
            _invalid_parameter_noinfo_noreturn();
        }
        return (std.w*)((int)(_Pos * 20u) + first);
    }

    /// <summary>
    /// Appends a 20-byte element. avs grows when last meets end of capacity, ahe receives the slot
    /// and source, and last advances by 20 once ahe returns.
    /// </summary>
    internal static unsafe void PushBack(std.cz* self, std.w* _Val)
    {
        uint last = (uint)(*(int*)((nint)self + 8));
        bool insideVector = (nuint)_Val < last && (uint)(*(int*)((nint)self + 4)) <= (nuint)_Val;
        if (insideVector)
        {
            // The index is recorded before avs so that a source inside the buffer is recomputed
            // from the post-growth first address.
            nint index = ((nint)_Val - *(int*)((nint)self + 4)) / 20;
            if ((int)last == *(int*)((nint)self + 12))
            {
                avs(self, 1u);
            }
            std.w* element = (std.w*)(index * 20 + *(int*)((nint)self + 4));
            std.w* slot = (std.w*)(*(int*)((nint)self + 8));
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    ahe(slot, element);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 20;
        }
        else
        {
            if ((int)last == *(int*)((nint)self + 12))
            {
                avs(self, 1u);
            }
            std.w* slot = (std.w*)(*(int*)((nint)self + 8));
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    ahe(slot, _Val);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 20;
        }
    }

    /// <summary>
    /// This 20-byte-stride const lookup uses the same bounds rule: _Pos must be below (last -
    /// first) / 20.
    /// </summary>
    internal static unsafe std.cz* ConstElementAt(std.db* self, uint _Pos)
    {
        int first = *(int*)((nint)self + 4);
        if (_Pos >= (uint)((*(int*)((nint)self + 8) - first) / 20))
        {
            _invalid_parameter_noinfo_noreturn();
        }
        return (std.cz*)((int)(_Pos * 20u) + first);
    }

    /// <summary>
    /// Move assignment. Self is prepared by asu, then bst receives both base parts. The count at
    /// offset 24 is moved, with the source's count zeroed, before the container at offset 4 is
    /// transferred.
    /// </summary>
    internal static unsafe std.dx* MoveAssign(std.dx* self, std.dx* _Right)
    {
        if ((nint)self != (nint)_Right)
        {
            // asu runs on self before anything is taken from _Right, so self's old contents are
            // handled before they are overwritten.
            asu(self);
            bst((std._Container_base12*)self, (std._Container_base12*)_Right);
            *(int*)((nint)self + 24) = *(int*)((nint)_Right + 24);
            *(int*)((nint)_Right + 24) = 0;
            // The inner container starting at offset 4 is handed over by AssignRvalue after the count has
            // been transferred.
            AssignRvalue((std.aa*)((nint)self + 4), (std.aa*)((nint)_Right + 4));
        }
        return self;
    }

    /// <summary>
    /// Member-wise copy: the int at offset 0 is copied directly and the member at offset 4 goes
    /// through AssignString. Nothing here checks for self-assignment.
    /// </summary>
    internal static unsafe std.ea* Assign(std.ea* self, std.ea* _Right)
    {
        *(int*)self = *(int*)_Right;
        AssignString((ATL.q*)((nint)self + 4), (ATL.q*)((nint)_Right + 4));
        return self;
    }

    /// <summary>
    /// Move assignment that steals storage. After awn on self and bst on both base parts, self
    /// takes _Right's first, last and end addresses. _Right's three addresses are then set to 0,
    /// leaving it with no buffer.
    /// </summary>
    internal static unsafe std.eb* MoveAssign(std.eb* self, std.eb* _Right)
    {
        if ((nint)self != (nint)_Right)
        {
            // awn runs before the steal because self's own addresses are overwritten right after.
            awn(self);
            bst((std._Container_base12*)self, (std._Container_base12*)_Right);
            *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
            *(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
            *(int*)((nint)self + 12) = *(int*)((nint)_Right + 12);
            *(int*)((nint)_Right + 4) = 0;
            *(int*)((nint)_Right + 8) = 0;
            *(int*)((nint)_Right + 12) = 0;
        }
        return self;
    }

    /// <summary>
    /// Builds an iterator in result. Word 0 copies self's first word, word 4 is 0, and word 8 is
    /// self's first-element address. The matching End differs only by using the last address.
    /// </summary>
    internal static unsafe std.ec* Begin(std.eb* self, std.ec* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 4);
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// This mirrors Begin but stores self's one-past-last address, so Begin equals End exactly when
    /// the container is empty.
    /// </summary>
    internal static unsafe std.ec* End(std.eb* self, std.ec* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 8);
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// Inequality is the negation of awp on the same two iterators.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqual(std.ec* self, std.ec* _Right)
    {
        return !awp(self, _Right);
    }

    /// <summary>
    /// Bounds-checked lookup with a 20-byte stride, giving the _Pos-th element at first + _Pos *
    /// 20.
    /// </summary>
    internal static unsafe std.er* ElementAt(std.ed* self, uint _Pos)
    {
        int first = *(int*)((nint)self + 4);
        if (_Pos >= (uint)((*(int*)((nint)self + 8) - first) / 20))
        {
            _invalid_parameter_noinfo_noreturn();
        }
        return (std.er*)((int)(_Pos * 20u) + first);
    }

    /// <summary>
    /// This 20-byte-stride lookup has the same unsigned range check and CRT handler on failure.
    /// </summary>
    internal static unsafe std.dl* ElementAt(std.er* self, uint _Pos)
    {
        int first = *(int*)((nint)self + 4);
        if (_Pos >= (uint)((*(int*)((nint)self + 8) - first) / 20))
        {
            _invalid_parameter_noinfo_noreturn();
        }
        return (std.dl*)((int)(_Pos * 20u) + first);
    }

    /// <summary>
    /// Appends a 24-byte element. aww grows by one slot when full, bha receives the slot and
    /// source, and last advances by 24 after success.
    /// </summary>
    internal static unsafe void PushBack(std.dl* self, std.dn* _Val)
    {
        uint last = (uint)(*(int*)((nint)self + 8));
        bool insideVector = (nuint)_Val < last && (uint)(*(int*)((nint)self + 4)) <= (nuint)_Val;
        if (insideVector)
        {
            // For example, _Val at first + 48 gives index 2; the source is rebuilt from that index
            // after aww.
            nint index = ((nint)_Val - *(int*)((nint)self + 4)) / 24;
            if ((int)last == *(int*)((nint)self + 12))
            {
                aww(self, 1u);
            }
            std.dn* element = (std.dn*)(index * 24 + *(int*)((nint)self + 4));
            std.dn* slot = (std.dn*)(*(int*)((nint)self + 8));
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    bha(slot, element);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 24;
        }
        else
        {
            if ((int)last == *(int*)((nint)self + 12))
            {
                aww(self, 1u);
            }
            std.dn* slot = (std.dn*)(*(int*)((nint)self + 8));
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    bha(slot, _Val);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 24;
        }
    }

    /// <summary>
    /// End iterator in the same three-word layout: self's word 0, a zero, and self's address at
    /// offset 8.
    /// </summary>
    internal static unsafe std.ag* End(std.av* self, std.ag* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 8);
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// Begin and End for this type use the same layout as the other iterator builders, taking
    /// offset 4 and offset 8 respectively.
    /// </summary>
    internal static unsafe std.eg* Begin(std.ef* self, std.eg* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 4);
        *(int*)result = *(int*)self;
        return result;
    }

    internal static unsafe std.eg* End(std.ef* self, std.eg* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 8);
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// Inequality is the negation of axa.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqual(std.eg* self, std.eg* _Right)
    {
        return !axa(self, _Right);
    }

    /// <summary>
    /// This pair builds iterators from the first and last addresses with the usual zero in word 4.
    /// </summary>
    internal static unsafe std.ej* Begin(std.ei* self, std.ej* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 4);
        *(int*)result = *(int*)self;
        return result;
    }

    internal static unsafe std.ej* End(std.ei* self, std.ej* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 8);
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// Inequality is the negation of axb.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqual(std.ej* self, std.ej* _Right)
    {
        return !axb(self, _Right);
    }

    /// <summary>
    /// Move assignment for a node-based container. ClearTree runs on self and bst on both base
    /// parts. The head node at offset 8 and the count at offset 12 are then swapped rather than
    /// copied.
    /// </summary>
    internal static unsafe std.el* MoveAssign(std.el* self, std.el* _Right)
    {
        if ((nint)self != (nint)_Right)
        {
            ClearTree((std.et*)self);
            bst((std._Container_base12*)self, (std._Container_base12*)_Right);
            // Self's own head node is saved, and after the swap _Right holds that node and self's
            // count, so _Right is not left with a null head.
            std.hd._Node* head = (std.hd._Node*)(*(int*)((nint)self + 8));
            *(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
            *(int*)((nint)_Right + 8) = (int)head;
            // Sizes are exchanged too; after ClearTree this is normally the cleared size that
            // _Right receives.
            uint size = (uint)(*(int*)((nint)self + 12));
            *(int*)((nint)self + 12) = *(int*)((nint)_Right + 12);
            *(int*)((nint)_Right + 12) = (int)size;
        }
        return self;
    }

    /// <summary>
    /// Appends a 360-byte element. axl grows by one slot when last equals end of capacity, arr
    /// receives the slot and source, and last advances by 360 on success.
    /// </summary>
    internal static unsafe void PushBack(std.em* self, CMErrorCorrectionManager.SMUncertaintyCalStep* _Val)
    {
        uint last = (uint)(*(int*)((nint)self + 8));
        bool insideVector = (nuint)_Val < last && (uint)(*(int*)((nint)self + 4)) <= (nuint)_Val;
        if (insideVector)
        {
            // For example, _Val at first + 720 gives index 2, which is re-resolved after axl.
            nint index = ((nint)_Val - *(int*)((nint)self + 4)) / 360;
            if ((int)last == *(int*)((nint)self + 12))
            {
                axl(self, 1u);
            }
            CMErrorCorrectionManager.SMUncertaintyCalStep* element = (CMErrorCorrectionManager.SMUncertaintyCalStep*)(index * 360 + *(int*)((nint)self + 4));
            CMErrorCorrectionManager.SMUncertaintyCalStep* slot = (CMErrorCorrectionManager.SMUncertaintyCalStep*)(*(int*)((nint)self + 8));
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    arr(slot, element);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 360;
        }
        else
        {
            if ((int)last == *(int*)((nint)self + 12))
            {
                axl(self, 1u);
            }
            CMErrorCorrectionManager.SMUncertaintyCalStep* slot = (CMErrorCorrectionManager.SMUncertaintyCalStep*)(*(int*)((nint)self + 8));
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    arr(slot, _Val);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 360;
        }
    }

    /// <summary>
    /// Empty body; calling this Destroy has no effect. The same holds for every other empty Destroy
    /// below.
    /// </summary>
    internal static unsafe void Destroy(std.ew* self)
    {
    }

    internal static unsafe void Destroy(std.ez* self)
    {
    }

    internal static unsafe void Destroy(std.fc* self)
    {
    }

    internal static unsafe void Destroy(std.fe* self)
    {
    }

    internal static unsafe void Destroy(std.ff* self)
    {
    }

    internal static unsafe void Destroy(std.fg* self)
    {
    }

    internal static unsafe void Destroy(std.fj* self)
    {
    }

    internal static unsafe void Destroy(std.fm* self)
    {
    }

    internal static unsafe void Destroy(std.fp* self)
    {
    }

    /// <summary>
    /// The only non-empty Destroy here: it passes the member at offset 4 to DestroyTree.
    /// </summary>
    internal static unsafe void Destroy(std.fs* self)
    {
        std.el* list = (std.el*)((nint)self + 4);
        DestroyTree((std.et*)list);
    }

    internal static unsafe void Destroy(std.ft* self)
    {
    }

    /// <summary>
    /// These two functions build Begin and End iterators over the 80-byte element buffer, from
    /// offsets 4 and 8.
    /// </summary>
    internal static unsafe std.ew* Begin(std.en* self, std.ew* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 4);
        *(int*)result = *(int*)self;
        return result;
    }

    internal static unsafe std.ew* End(std.en* self, std.ew* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 8);
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// Releases everything: when a buffer exists, bss runs, ara is called on each 80-byte element
    /// from first to last, and the buffer is freed. All three addresses are then zeroed in every
    /// case.
    /// </summary>
    internal static unsafe void Tidy(std.en* self)
    {
        // A null first address means there is no buffer, and only the zeroing below runs; calling
        // Tidy twice is therefore harmless.
        if (*(int*)((nint)self + 4) != 0)
        {
            bss((std._Container_base12*)self);
            CMErrorCorrectionManager.SMConnectionStandardInfo* end = (CMErrorCorrectionManager.SMConnectionStandardInfo*)(*(int*)((nint)self + 8));
            CMErrorCorrectionManager.SMConnectionStandardInfo* current = (CMErrorCorrectionManager.SMConnectionStandardInfo*)(*(int*)((nint)self + 4));
            if ((nint)current != (nint)end)
            {
                do
                {
                    ara(current);
                    current = (CMErrorCorrectionManager.SMConnectionStandardInfo*)((nint)current + 80);
                } while ((nint)current != (nint)end);
            }
            delete((void*)(*(int*)((nint)self + 4)));
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    /// <summary>
    /// Frees the block at _Ptr with delete; the element count is not used.
    /// </summary>
    internal static unsafe void Deallocate(std.ev* self, CMErrorCorrectionManager.SMConnectionStandardInfo* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// These two functions build Begin and End for the 20-byte element buffer from offsets 4 and 8.
    /// </summary>
    internal static unsafe std.ey* Begin(std.eo* self, std.ey* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 4);
        *(int*)result = *(int*)self;
        return result;
    }

    internal static unsafe std.ey* End(std.eo* self, std.ey* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 8);
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// When a buffer exists, bss runs, then bhk processes every element and the buffer is freed.
    /// First, last and end are reset to 0 afterwards regardless.
    /// </summary>
    internal static unsafe void Tidy(std.eo* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            bss((std._Container_base12*)self);
            std._Nonscalar_ptr_iterator_tag tag = default;
            // bhk receives the live range [first, last), the member at offset 16 and a default tag
            // value.
            bhk((std.y*)(*(int*)((nint)self + 4)), (std.y*)(*(int*)((nint)self + 8)), (std.ex*)((nint)self + 16), tag);
            delete((void*)(*(int*)((nint)self + 4)));
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    /// <summary>
    /// Releases _Ptr through delete without using count.
    /// </summary>
    internal static unsafe void Deallocate(std.ex* self, std.y* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Same shape as the previous Tidy: bhr is given [first, last), the offset-16 member and a tag,
    /// then the buffer is freed and all three addresses zeroed.
    /// </summary>
    internal static unsafe void Tidy(std.dp* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            bss((std._Container_base12*)self);
            std._Nonscalar_ptr_iterator_tag tag = default;
            bhr((std.u*)(*(int*)((nint)self + 4)), (std.u*)(*(int*)((nint)self + 8)), (std.fa*)((nint)self + 16), tag);
            delete((void*)(*(int*)((nint)self + 4)));
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    /// <summary>
    /// These two functions build Begin and End from the first and one-past-last addresses in the
    /// standard three-word layout.
    /// </summary>
    internal static unsafe std.fb* Begin(std.cz* self, std.fb* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 4);
        *(int*)result = *(int*)self;
        return result;
    }

    internal static unsafe std.fb* End(std.cz* self, std.fb* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 8);
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// This pair builds iterators from offsets 4 and 8, the same as the other Begin/End pairs.
    /// </summary>
    internal static unsafe std.fd* Begin(std.db* self, std.fd* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 4);
        *(int*)result = *(int*)self;
        return result;
    }

    internal static unsafe std.fd* End(std.db* self, std.fd* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 8);
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// This Begin uses a four-word layout. Word 8 takes self's word at offset 8 rather than 4, and
    /// words 4 and 12 are zero.
    /// </summary>
    internal static unsafe std.ff* Begin(std.dx* self, std.ff* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 8);
        *(int*)((nint)result + 12) = 0;
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// End is Begin advanced by the count at offset 24. For example, count 5 calls Advance with 5,
    /// while count 0 leaves result equal to Begin.
    /// </summary>
    internal static unsafe std.ff* End(std.dx* self, std.ff* result)
    {
        Begin(self, result);
        uint size = (uint)(*(int*)((nint)self + 24));
        // Advance is skipped for a zero count, so an empty container's End is exactly its Begin.
        if (0u < size)
        {
            int offset = (int)size;
            Advance((std.fg*)result, offset);
        }
        return result;
    }

    /// <summary>
    /// This End stores self's address at offset 8 in word 8, with word 4 zeroed.
    /// </summary>
    internal static unsafe std.fh* End(std.ep* self, std.fh* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 8);
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// The node from LowerBoundNode goes into word 8, and words 0 and 4 are zeroed first. Word 0 is
    /// filled from self only when self is non-null, so a null self still yields a well-formed
    /// result.
    /// </summary>
    internal static unsafe std.fh* LowerBound(std.ep* self, std.fh* result, ATL.q* _Keyval)
    {
        std.gc._Node* node = LowerBoundNode(self, _Keyval);
        *(int*)result = 0;
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = (int)node;
        // Without this check, a null self would be dereferenced here.
        if (self != null)
        {
            *(int*)result = *(int*)self;
        }
        return result;
    }

    /// <summary>
    /// Reads the node address stored at self + 8 and returns the address 8 bytes into that node.
    /// Root does the same at 4 bytes.
    /// </summary>
    internal static unsafe std.gc._Node** RightMost(std.ep* self)
    {
        return (std.gc._Node**)(*(int*)((nint)self + 8) + 8);
    }

    /// <summary>
    /// Returns a pointer to the node slot 4 bytes into the node stored at self + 8, so the caller
    /// can read or replace it.
    /// </summary>
    internal static unsafe std.gc._Node** Root(std.ep* self)
    {
        return (std.gc._Node**)(*(int*)((nint)self + 8) + 4);
    }

    /// <summary>
    /// The key lives 12 bytes into each node, and its address is returned rather than a copy.
    /// </summary>
    internal static unsafe ATL.q* Key(std.gc._Node* _Pnode)
    {
        return (ATL.q*)((nint)_Pnode + 12);
    }

    /// <summary>
    /// Last End builder: word 0 from self, word 4 zero, and word 8 from self's offset 8.
    /// </summary>
    internal static unsafe std.fk* End(std.eq* self, std.fk* result)
    {
        *(int*)((nint)result + 4) = 0;
        *(int*)((nint)result + 8) = *(int*)((nint)self + 8);
        *(int*)result = *(int*)self;
        return result;
    }
}
