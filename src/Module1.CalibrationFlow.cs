/*
 * Connects native-layout structures to the managed calibration objects in Agilent.CTD.Calibration.
 * Wrapper structs such as CMErrorCorrectionManager, CMConnection and CMErrorCondition each hold a
 * GCHandle as a 32-bit word, at byte offset 0 or 4, and HandleTarget turns that word back into the
 * managed object a call needs. Each Ecm method forwards one call to ErrorCorrectionManager and
 * turns an exception into a false or 0 result, queuing an ErrorCondition on the manager's
 * ErrorReporter when the exception is not itself an ErrorCondition. A second group works directly
 * on a vector whose words 1 to 3 hold the first, last and end pointers over 8-byte two-part
 * elements, with a std.dt block at byte offset 16. The handle word has to be written first, as
 * ConstructErrorCorrectionManager and ConnectionFromManaged do, before any method that resolves it
 * is called.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Agilent.CTD.Calibration;

internal partial class Module1
{
  /// <summary>
  /// Appends *_Val at the last pointer (word 2), first calling alz(self, 1) when last equals end
  /// (word 3), then advances last by one 8-byte element. The two branches differ only in how the
  /// source element is found after alz may have run.
  /// </summary>
  internal unsafe static void VectorPushBack( std.cx* self,  std.ah* _Val)
  {
    System.Int32* fields = (System.Int32*)self;
    System.UInt32 last = (System.UInt32)fields[2];

    // Detects a source that lies inside the vector's own elements, from first (word 1) up to last.
    // Such a source is kept as an index rather than a pointer, so it can be found again from the
    // first pointer read after alz returns, even if alz changed that word.
    if( (System.UInt32)_Val < last && (System.UInt32)fields[1] <= (System.UInt32)_Val)
    {
      // Byte offset divided by the 8-byte element size: first 4096 and _Val 4120 give 24 >> 3 = 3.
      System.UInt32 index = (System.UInt32)(((System.Int32)_Val - fields[1]) >> 3);

      if( (System.Int32)last == fields[3])
      {
        alz( self,  1u);
      }

      // The source pointer is rebuilt from index and the current fields[1], and the element is
      // written at the current last pointer through amf with the std.dt block at offset 16.
      amf( (std.dt*)((System.Byte*)self + 16),  (std.ah*)fields[2],  (std.ah*)((System.Int32)(index * 8u) + fields[1]));
      // Last moves forward only after the element is in place, by one 8-byte element.
      fields[2] = fields[2] + 8;
    }
    else
    {
      // A source outside the range from first to last is passed on unchanged, whether or not alz
      // ran.
      if( (System.Int32)last == fields[3])
      {
        alz( self,  1u);
      }

      amf( (std.dt*)((System.Byte*)self + 16),  (std.ah*)fields[2],  _Val);
      fields[2] = fields[2] + 8;
    }
  }
  /// <summary>
  /// Has an empty body, so ending this iterator's life needs no cleanup.
  /// </summary>
  internal unsafe static void DestroyConstIterator( std.ds* self)
  {
  }
  /// <summary>
  /// Builds a three-word iterator: word 0 copies the vector's word 0, word 1 is zeroed and word 2
  /// holds the first pointer (vector word 1). VectorEnd fills the same layout with the last
  /// pointer, so the two differ only in word 2.
  /// </summary>
  internal unsafe static std.dr* VectorBegin( std.cx* self,  std.dr* _Ret)
  {
    System.Int32* result = (System.Int32*)_Ret;
    result[1] = 0;
    result[2] = ((System.Int32*)self)[1];
    result[0] = ((System.Int32*)self)[0];
    return _Ret;
  }
  /// <summary>
  /// Same layout as VectorBegin, but word 2 takes the last pointer (vector word 2), the slot
  /// VectorPushBack writes next.
  /// </summary>
  internal unsafe static std.dr* VectorEnd( std.cx* self,  std.dr* _Ret)
  {
    System.Int32* result = (System.Int32*)_Ret;
    result[1] = 0;
    result[2] = ((System.Int32*)self)[2];
    result[0] = ((System.Int32*)self)[0];
    return _Ret;
  }
  /// <summary>
  /// Copies the position (word 2) out of _Where and takes word 0 from the vector only when self is
  /// non-null; with a null self, word 0 stays 0. Word 1 is always zeroed.
  /// </summary>
  internal unsafe static std.dr* MakeIterator( std.cx* self,  std.dr* _Ret,  std.ds* _Where)
  {
    System.Int32* result = (System.Int32*)_Ret;
    result[0] = 0;
    result[1] = 0;
    result[2] = ((System.Int32*)_Where)[2];
    if( self != null)
    {
      result[0] = *(System.Int32*)self;
    }
    return _Ret;
  }
  /// <summary>
  /// Returns a new element count: the current capacity grown by half, or _Count if that is larger.
  /// </summary>
  internal unsafe static System.UInt32 VectorGrowTo( std.cx* self,  System.UInt32 _Count)
  {
    System.Int32* fields = (System.Int32*)self;
    // Capacity is counted in 8-byte elements from first to end; a 96-byte block gives 12.
    System.UInt32 capacity = (System.UInt32)((fields[3] - fields[1]) >> 3);
    System.UInt32 half = capacity >> 1;
    System.UInt32 newCapacity;

    // Checks whether half + capacity would pass 536870911 without computing the sum; if it would,
    // the grown size becomes 0 and _Count alone decides.
    if( 536870911u - half < capacity)
    {
      newCapacity = 0u;
    }
    else
    {
      // Capacity 12 gives half 6 and 18; capacity 1 gives half 0 and stays 1, so the _Count check
      // below must lift it.
      newCapacity = half + capacity;
    }

    // With capacity 12 and _Count 20, 18 is too small and 20 is returned; with capacity 0, _Count
    // is returned as is.
    if( newCapacity < _Count)
    {
      newCapacity = _Count;
    }
    return newCapacity;
  }
  /// <summary>
  /// The count argument is ignored; the block is released with a single delete of _Ptr.
  /// </summary>
  internal unsafe static void AllocatorDeallocate( std.dt* self,  std.ah* _Ptr,  System.UInt32 count)
  {
    delete( (void*)_Ptr);
  }
  /// <summary>
  /// Copies the half-open range [_First, _Last) onto elements already built at _Dest and returns
  /// the position just past the last one written. An empty range writes nothing and returns _Dest.
  /// </summary>
  internal unsafe static std.ah* CopyPairRange( std.ah* _First,  std.ah* _Last,  std.ah* _Dest)
  {
    std.ah* _Ptr = _Dest;
    std.ah* _Next = _First;

    // The guard is needed because the do-while body runs once before its end test; without it an
    // empty range would copy one element.
    if( _First != _Last)
    {
      do
      {
        // Each 8-byte element is a pair of 4-byte parts, and each part is assigned on its own
        // through AssignString.
        AssignString( (ATL.q*)_Ptr,  (ATL.q*)_Next);
        AssignString( (ATL.q*)((System.Byte*)_Ptr + 4),  (ATL.q*)((System.Byte*)_Next + 4));
        _Ptr = (std.ah*)((System.Byte*)_Ptr + 8);
        _Next = (std.ah*)((System.Byte*)_Next + 8);
      }while( _Next != _Last);
    }
    return _Ptr;
  }
  /// <summary>
  /// Passes the range and destination to amk together with the std.dt block at offset 16, a 0
  /// argument and a default _Nonscalar_ptr_iterator_tag, and returns amk's result.
  /// </summary>
  internal unsafe static std.ah* VectorUninitializedMove( std.cx* self,  std.ah* _First,  std.ah* _Last,  std.ah* _Ptr)
  {
    std._Nonscalar_ptr_iterator_tag iteratorTag = default(std._Nonscalar_ptr_iterator_tag);
    return amk( _First,  _Last,  _Ptr,  (std.dt*)((System.Byte*)self + 16),  0,  iteratorTag);
  }
  /// <summary>
  /// Self-assignment is detected by pointer and returns at once; otherwise the exception part is
  /// assigned through AssignException. Both paths return self.
  /// </summary>
  internal unsafe static CMErrorCondition* AssignErrorCondition( CMErrorCondition* self,  CMErrorCondition* ec)
  {
    if( ec == self)
    {
      return( self);
    }

    AssignException( (CMException*)self,  (CMException*)ec);
    return( self);
  }
  internal unsafe static CMErrorCondition.EMErrorEnumeration GetErrorSeverity( CMErrorCondition* self)
  {
    // The managed handle sits at byte offset 4 of this wrapper. ErrorEnumeration is cast to the
    // native enum by number, so the two enums must keep the same numeric values.
    return (CMErrorCondition.EMErrorEnumeration)((Agilent.CTD.Calibration.ErrorCondition)HandleTarget((at*)((System.Byte*)self + 4))).Severity;
  }
  /// <summary>
  /// Writes through the same handle at offset 4, with the same number-for-number enum cast in the
  /// other direction.
  /// </summary>
  internal unsafe static void SetErrorSeverity( CMErrorCondition* self,  CMErrorCondition.EMErrorEnumeration errorEnum)
  {
    ((Agilent.CTD.Calibration.ErrorCondition)HandleTarget((at*)((System.Byte*)self + 4))).Severity = (Agilent.CTD.Calibration.ErrorEnumeration)errorEnum;
  }
  /// <summary>
  /// Unlike the error condition, the manager's handle is at offset 0 of its wrapper.
  /// </summary>
  internal unsafe static Agilent.CTD.Calibration.ErrorCorrectionManager GetErrorCorrectionManager( CMErrorCorrectionManager* self)
  {
    return (Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self);
  }
  /// <summary>
  /// Same body as GetErrorCorrectionManager, so both return the same managed object and changes
  /// through one are seen through the other.
  /// </summary>
  internal unsafe static Agilent.CTD.Calibration.ErrorCorrectionManager GetErrorCorrectionManagerConst( CMErrorCorrectionManager* self)
  {
    return (Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self);
  }

  /// <summary>
  /// GCHandle.Alloc makes a normal handle that keeps connection from being collected; its value
  /// goes into the wrapper's first 32-bit word, where HandleTarget later reads it. The handle is
  /// not freed in this method.
  /// </summary>
  internal unsafe static CMConnection* ConnectionFromManaged( CMConnection* self,  Agilent.CTD.Calibration.ConnectionList.Connection connection)
  {
    System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(connection);
    *(System.Int32*)self = (System.Int32)handle.ToPointer();
    return self;
  }
  /// <summary>
  /// Self-assignment returns at once; otherwise the base part is assigned through AssignObject.
  /// </summary>
  internal unsafe static CMErrorCorrectionManager* AssignErrorCorrectionManager( CMErrorCorrectionManager* self,  CMErrorCorrectionManager* ecm)
  {
    if( ecm == self)
    {
      return( self);
    }

    AssignObject( (CMObject*)self,  (CMObject*)ecm);
    return( self);
  }
  /// <summary>
  /// Creates a fresh managed ErrorCorrectionManager and keeps it alive behind a normal GCHandle in
  /// word 0. Every Ecm method on this wrapper reads that word, so this must run before them.
  /// </summary>
  internal unsafe static CMErrorCorrectionManager* ConstructErrorCorrectionManager( CMErrorCorrectionManager* self)
  {
    System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new Agilent.CTD.Calibration.ErrorCorrectionManager());
    *(System.Int32*)self = (System.Int32)handle.ToPointer();
    return self;
  }
  /// <summary>
  /// Returns whether all measurements are complete, as the managed manager reports. Any exception
  /// yields false, so false can mean either not complete or failed.
  /// </summary>
  [return : MarshalAs(UnmanagedType.U1)]
  internal unsafe static System.Boolean EcmAreMeasurementsComplete( CMErrorCorrectionManager* self)
  {
    try
    {
      return ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).AreMeasurementsComplete();
    }
    catch (System.Exception exception)
    {
      // An ErrorCondition exception is dropped without being queued; any other exception is
      // wrapped as a new Error-severity ErrorCondition naming the managed method. No exception
      // from the manager call leaves this method.
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.AreMeasurementsComplete"));
      }
      return false;
    }
  }
  /// <summary>
  /// Same as the overload above, but for the one connection at connListIndex; if the manager throws
  /// for that index, the result is false.
  /// </summary>
  [return : MarshalAs(UnmanagedType.U1)]
  internal unsafe static System.Boolean EcmAreMeasurementsComplete( CMErrorCorrectionManager* self,  System.Int32 connListIndex)
  {
    try
    {
      return ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).AreMeasurementsComplete(connListIndex);
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.AreMeasurementsComplete"));
      }
      return false;
    }
  }
  /// <summary>
  /// Returns the manager's result for clearing the connection list, or false on any exception.
  /// </summary>
  [return : MarshalAs(UnmanagedType.U1)]
  internal unsafe static System.Boolean EcmClearConnList( CMErrorCorrectionManager* self)
  {
    try
    {
      return ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ClearConnList();
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.ClearConnList"));
      }
      return false;
    }
  }
  /// <summary>
  /// Computes the calibration sequence for stimSettingsID; false comes back both when the manager
  /// reports failure and when it throws.
  /// </summary>
  [return : MarshalAs(UnmanagedType.U1)]
  internal unsafe static System.Boolean EcmComputeCalibrationSequence( CMErrorCorrectionManager* self,  System.Int32 stimSettingsID)
  {
    try
    {
      return ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ComputeCalibrationSequence(stimSettingsID);
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.ComputeCalibrationSequence"));
      }
      return false;
    }
  }
  /// <summary>
  /// Same wrapping for ComputeErrorTerms with stimSettingsID.
  /// </summary>
  [return : MarshalAs(UnmanagedType.U1)]
  internal unsafe static System.Boolean EcmComputeErrorTerms( CMErrorCorrectionManager* self,  System.Int32 stimSettingsID)
  {
    try
    {
      return ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ComputeErrorTerms(stimSettingsID);
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.ComputeErrorTerms"));
      }
      return false;
    }
  }
  /// <summary>
  /// Computes one-port error terms from four standards through a new OnePortCal, without using the
  /// manager held in self. Unlike the wrappers around it, it has no catch block, so an exception
  /// from the computation or from GetValue leaves the method.
  /// </summary>
  [return : MarshalAs(UnmanagedType.U1)]
  internal unsafe static System.Boolean EcmComputeOnePortErrorTermsDirect( CMErrorCorrectionManager* self,  System.Int32 npoints,  a.dw* measData0,  a.dw* measData1,  a.dw* measData2,  a.dw* measData3,  a.dw* actData0,  a.dw* actData1,  a.dw* actData2,  a.dw* actData3,  System.Double* accData,  a.dw* e00,  a.dw* e1001,  a.dw* e11)
  {
    // Index 0 to 3 in these arrays picks the standard; the measured, actual and average data for
    // one standard share that index.
    a.dw*[] measuredData = new a.dw*[] { measData0, measData1, measData2, measData3 };
    a.dw*[] actualData = new a.dw*[] { actData0, actData1, actData2, actData3 };
    Agilent.CTD.Utility.Complex[][] measTempArray = new Agilent.CTD.Utility.Complex[4][];
    Agilent.CTD.Utility.Complex[][] actualTempArray = new Agilent.CTD.Utility.Complex[4][];
    System.Double[] averages = new System.Double[4];
    System.Array e00Terms = null;
    System.Array e1001Terms = null;
    System.Array e11Terms = null;

    for( System.Int32 standard = 0; standard < 4; standard++)
    {
      measTempArray[standard] = new Agilent.CTD.Utility.Complex[npoints];
      actualTempArray[standard] = new Agilent.CTD.Utility.Complex[npoints];
      // accData is read as four doubles, one per standard.
      averages[standard] = accData[standard];

      // Each buffer holds npoints complex values interleaved as real then imaginary doubles, so it
      // must hold 2 * npoints doubles; point 3 reads slots 6 and 7.
      System.Double* measured = (System.Double*)measuredData[standard];
      System.Double* actual = (System.Double*)actualData[standard];
      for( System.Int32 point = 0; point < npoints; point++)
      {
        measTempArray[standard][point].Real = measured[2 * point];
        measTempArray[standard][point].Imaginary = measured[2 * point + 1];
        actualTempArray[standard][point].Real = actual[2 * point];
        actualTempArray[standard][point].Imaginary = actual[2 * point + 1];
      }
    }

    // On failure the method returns false before writing any output buffer, so e00, e1001 and e11
    // keep their previous contents.
    if( ! new Agilent.CTD.Calibration.CalibrationMethod.OnePortCal().computeErrorTermsDirect( measTempArray,  actualTempArray,  averages, ref e00Terms, ref e1001Terms, ref e11Terms))
    {
      return false;
    }

    System.Double* e00Values = (System.Double*)e00;
    System.Double* e1001Values = (System.Double*)e1001;
    System.Double* e11Values = (System.Double*)e11;
    // Results come back as two-dimensional arrays indexed [point, part] and are written back in
    // the same interleaved layout as the inputs: point 3, part 1 goes to slot 7. Each output
    // buffer must hold 2 * npoints doubles.
    for( System.Int32 part = 0; part < 2; part++)
    {
      for( System.Int32 point = 0; point < npoints; point++)
      {
        // The unboxing cast needs the arrays to hold doubles; any other element type throws here.
        e00Values[2 * point + part] = (System.Double)e00Terms.GetValue(point, part);
        e1001Values[2 * point + part] = (System.Double)e1001Terms.GetValue(point, part);
        e11Values[2 * point + part] = (System.Double)e11Terms.GetValue(point, part);
      }
    }
    return true;
  }
  /// <summary>
  /// Returns the connection count, or 0 if the manager throws, so 0 alone does not prove an empty
  /// list.
  /// </summary>
  internal unsafe static System.Int32 EcmGetConnectionListSize( CMErrorCorrectionManager* self)
  {
    try
    {
      return ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).GetConnectionListSize();
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.GetConnectionListSize"));
      }
      return 0;
    }
  }
  /// <summary>
  /// Tears the container down by passing the same pointer to DestroyTree.
  /// </summary>
  internal unsafe static void DestroyContainer( std.dz* self)
  {
    DestroyTree( (std.eq*)self);
  }
  /// <summary>
  /// Only the string part at byte offset 4 is destroyed; the first 4 bytes get no call here.
  /// </summary>
  internal unsafe static void DestroyPairValue( std.ea* self)
  {
    DestroyString( (ATL.q*)((System.Byte*)self + 4));
  }
  /// <summary>
  /// Starts calibration for stimulusSettingsID with the converted kits and ports; false on failure.
  /// Conversion errors from ToStringArray or ToIntArray fall inside the try and are handled the
  /// same way.
  /// </summary>
  [return : MarshalAs(UnmanagedType.U1)]
  internal unsafe static System.Boolean EcmInitializeCalibration( CMErrorCorrectionManager* self,  System.Int32 stimulusSettingsID,  std.u* calKits,  std.aa* logicalPorts)
  {
    try
    {
      // The native cal-kit and port containers are made managed arrays by ToStringArray
      // and ToIntArray before the call.
      return ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).InitializeCalibration(stimulusSettingsID, ToStringArray(calKits), ToIntArray(logicalPorts));
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.InitializeCalibration"));
      }
      return false;
    }
  }
  /// <summary>
  /// A null callbackInterface makes this do nothing. Otherwise the managed callback is found
  /// through the handle at byte offset 4 of its wrapper and given to the manager as
  /// ICallbackInterface; a failed cast is caught below like any other error.
  /// </summary>
  internal unsafe static void EcmInitializeCallback( CMErrorCorrectionManager* self,  CMCallbackInterface* callbackInterface)
  {
    if( callbackInterface != null)
    {
      try
      {
        CallbackInterface retVal = (CallbackInterface)HandleTarget((at*)((System.Byte*)callbackInterface + 4));
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).InitializeCallback((Agilent.CTD.Calibration.ICallbackInterface)retVal);
      }
      catch (System.Exception exception)
      {
        if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
        {
          ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.InitializeCallback"));
        }
      }
    }
  }
  /// <summary>
  /// Has a void result, so a failure shows up only as an entry in the manager's error queue.
  /// </summary>
  internal unsafe static void EcmResetConnectionMeasurements( CMErrorCorrectionManager* self,  System.Int32 connListIndex)
  {
    try
    {
      ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ResetConnectionMeasurements(connListIndex);
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.ResetConnectionMeasurements"));
      }
    }
  }
  /// <summary>
  /// Marks the connection at connListIndex as measured; false when the manager refuses or throws.
  /// </summary>
  [return : MarshalAs(UnmanagedType.U1)]
  internal unsafe static System.Boolean EcmSetMeasurementsComplete( CMErrorCorrectionManager* self,  System.Int32 connListIndex)
  {
    try
    {
      return ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).SetMeasurementsComplete(connListIndex);
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.SetMeasurementsComplete"));
      }
      return false;
    }
  }
  /// <summary>
  /// False on an exception, so a single-state connection and a failure look the same by the result
  /// alone.
  /// </summary>
  [return : MarshalAs(UnmanagedType.U1)]
  internal unsafe static System.Boolean EcmIsConnectionMultistate( CMErrorCorrectionManager* self,  System.Int32 connListIndex)
  {
    try
    {
      return ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).IsConnectionMultistate(connListIndex);
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.IsConnectionMultistate"));
      }
      return false;
    }
  }
  /// <summary>
  /// Returns 0 when the manager throws.
  /// </summary>
  internal unsafe static System.Int32 EcmGetMinNumberOfTriggersRequiredForConnection( CMErrorCorrectionManager* self,  System.Int32 connListIndex)
  {
    try
    {
      return ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).GetMinNumberOfTriggersRequiredForConnection(connListIndex);
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.GetMinNumberOfTriggersRequiredForConnection"));
      }
      return 0;
    }
  }
  /// <summary>
  /// Also 0 on an exception, which looks the same as a count of zero completed triggers.
  /// </summary>
  internal unsafe static System.Int32 EcmGetNumberOfTriggersCompletedForConnection( CMErrorCorrectionManager* self,  System.Int32 connListIndex)
  {
    try
    {
      return ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).GetNumberOfTriggersCompletedForConnection(connListIndex);
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.GetNumberOfTriggersCompletedForConnection"));
      }
      return 0;
    }
  }
  /// <summary>
  /// The converted strings go into a new List that replaces the manager's
  /// OnePortCalStrategyPriority; the List keeps the order of the array ToStringArray returns.
  /// </summary>
  internal unsafe static void EcmSetOnePortCalStrategyPriority( CMErrorCorrectionManager* self,  std.u* priority)
  {
    try
    {
      ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).OnePortCalStrategyPriority = new System.Collections.Generic.List<System.String>(ToStringArray(priority));
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.OnePortCalStrategyPriority.set"));
      }
    }
  }
  /// <summary>
  /// Reads the flag; false also comes back when the read throws.
  /// </summary>
  [return : MarshalAs(UnmanagedType.U1)]
  internal unsafe static System.Boolean EcmGetInitConnectionsWithPreMeasure( CMErrorCorrectionManager* self)
  {
    try
    {
      return ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).InitConnectionsWithPreMeasure;
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.InitConnectionsWithPreMeasure.get"));
      }
      return false;
    }
  }
  /// <summary>
  /// U1 marshalling takes the flag as one byte. A failure in the setter is only queued.
  /// </summary>
  internal unsafe static void EcmSetInitConnectionsWithPreMeasure( CMErrorCorrectionManager* self,  [MarshalAs(UnmanagedType.U1)]  System.Boolean initWithPreMeasure)
  {
    try
    {
      ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).InitConnectionsWithPreMeasure = initWithPreMeasure;
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.InitConnectionsWithPreMeasure.set"));
      }
    }
  }
  /// <summary>
  /// Has an empty body, so this type needs no cleanup.
  /// </summary>
  internal unsafe static void DestroyTrivial( std.ec* self)
  {
  }
  /// <summary>
  /// Destruction is handed to DestroyObject on the same pointer.
  /// </summary>
  internal unsafe static void DestroyConnection( CMConnection* self)
  {
    DestroyObject( (CMObject*)self);
  }
  /// <summary>
  /// Resolves the connection handle at offset 0 of vnaSystem and stores the managed connection as
  /// the manager's VnaSystem.
  /// </summary>
  internal unsafe static void EcmSetVnaSystem( CMErrorCorrectionManager* self,  CMConnection* vnaSystem)
  {
    try
    {
      // If the handle's target is not a Connection, the cast throws before VnaSystem is touched,
      // and the catch queues the error.
      Agilent.CTD.Calibration.ConnectionList.Connection retVal = (Agilent.CTD.Calibration.ConnectionList.Connection)HandleTarget((at*)vnaSystem);
      ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).VnaSystem = retVal;
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.VnaSystem.set"));
      }
    }
  }
  /// <summary>
  /// Replaces the manager's ErrorReporter with the one behind errorReporter's handle at offset 0.
  /// </summary>
  internal unsafe static void EcmSetErrorReporter( CMErrorCorrectionManager* self,  CMReportError* errorReporter)
  {
    try
    {
      // If this cast throws, the reporter has not yet been replaced, so the queued error goes to
      // the manager's current reporter.
      Agilent.CTD.Calibration.ReportError retVal = (Agilent.CTD.Calibration.ReportError)HandleTarget((at*)errorReporter);
      ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter = retVal;
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.ErrorReporter.set"));
      }
    }
  }
  /// <summary>
  /// Returns 0 when the read throws.
  /// </summary>
  internal unsafe static System.Int32 EcmGetDeltaAverageFactor( CMErrorCorrectionManager* self)
  {
    try
    {
      return ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).DeltaAverageFactor;
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.DeltaAverageFactor.get"));
      }
      return 0;
    }
  }
  /// <summary>
  /// A failure in the setter is only queued, never returned.
  /// </summary>
  internal unsafe static void EcmSetDeltaAverageFactor( CMErrorCorrectionManager* self,  System.Int32 deltaAvgFactor)
  {
    try
    {
      ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).DeltaAverageFactor = deltaAvgFactor;
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.DeltaAverageFactor.set"));
      }
    }
  }
  /// <summary>
  /// Same as the one-port setter, but replaces TwoPortCalStrategyPriority.
  /// </summary>
  internal unsafe static void EcmSetTwoPortCalStrategyPriority( CMErrorCorrectionManager* self,  std.u* priority)
  {
    try
    {
      ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).TwoPortCalStrategyPriority = new System.Collections.Generic.List<System.String>(ToStringArray(priority));
    }
    catch (System.Exception exception)
    {
      if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(exception.GetType()))
      {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)self)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + exception.Message, Agilent.CTD.Calibration.ErrorEnumeration.Error, "ErrorCorrectionManager.TwoPortCalStrategyPriority.set"));
      }
    }
  }
}
