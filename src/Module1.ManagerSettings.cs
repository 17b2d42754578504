/*
 * Lets native callers drive an ErrorCorrectionManager. Each Ecm function takes a
 * CMErrorCorrectionManager pointer and gets the managed manager back through HandleTarget, casting
 * the result. It converts native arguments with helpers such as ToStringArray and ToIntArray, then
 * forwards the call to the matching property or method. Results go back as a one-byte bool,
 * through an out pointer, by appending into a native string container with AppendStringArray, or
 * by rebinding native connection handles with SetHandleTarget. Most wrappers catch every exception
 * from the forwarded call: anything that is not an ErrorCondition is queued on the manager's
 * ErrorReporter as Critical, and bool or pointer results fall back to false or null. Destroy,
 * DestroyTree and Assign work directly on native structure memory.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Replaces TwoPortECalStrategyPriority with a new List&lt;string&gt; filled from the converted
    /// native strings, in their original order. The manager therefore holds its own list, not the
    /// array that ToStringArray returned. Because the list is built before the assignment, a
    /// failing conversion leaves the previous value in place.
    /// </summary>
    internal static unsafe void EcmSetTwoPortECalStrategyPriority(CMErrorCorrectionManager* o, std.u* priority)
    {
        // The cast, the conversion and the setter all sit inside the try, so none of their
        // exceptions reaches the native caller from here.
        try
        {
            ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).TwoPortECalStrategyPriority = new System.Collections.Generic.List<string>(ToStringArray(priority));
        }
        catch (System.Exception ex)
        {
            // An ErrorCondition, or any subclass of it, is swallowed without adding a queue entry.
            // Any other exception becomes a Critical ErrorCondition whose text is "Unexpected
            // error: " plus the message and whose last argument names the member that was called.
            // The manager is resolved again through HandleTarget because the cast result was never
            // stored in a local.
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.TwoPortECalStrategyPriority.set"));
            }
        }
    }

    /// <summary>
    /// Stores the converted strings in a new Set&lt;string&gt; from the CTD Utility namespace. The
    /// set is built before the property is assigned, so a throwing conversion leaves the old set
    /// untouched.
    /// </summary>
    internal static unsafe void EcmSetTwoPortCalsDualReflectometerOnly(CMErrorCorrectionManager* o, std.ap* calsDualReflOnly)
    {
        try
        {
            ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).TwoPortCalsDualReflectometerOnly = new Agilent.CTD.Utility.Set<string>(ToStringArray(calsDualReflOnly));
        }
        catch (System.Exception ex)
        {
            // The tag names the property setter, so a queued entry can be traced back to this
            // entry point.
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.TwoPortCalsDualReflectometerOnly.set"));
            }
        }
    }

    /// <summary>
    /// U1 marshals both the state argument and the return value as a single byte. The function
    /// returns whatever SetConnectionPreMeasureState reports for connListIndex, or false if it
    /// throws. A caller cannot tell those two cases apart without inspecting ErrorConditionQueue.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmSetConnectionPreMeasureState(CMErrorCorrectionManager* o, int connListIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool state)
    {
        // Every path assigns result before the single return: the call's value on success, false
        // in the catch.
        bool result;
        try
        {
            // connListIndex is passed through unchanged; any range checking belongs to the manager
            // method.
            result = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).SetConnectionPreMeasureState(connListIndex, state);
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.SetConnectionPreMeasureState"));
            }
            // This fallback covers every exception, including ErrorCondition ones that were not
            // queued.
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Returns the manager's bool for the connection at connListIndex, or false on any exception.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmSetStandardOrientationFromConnection(CMErrorCorrectionManager* o, int connListIndex)
    {
        bool result;
        try
        {
            // No conversion is done here: the index goes straight to
            // SetStandardOrientationFromConnection.
            result = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).SetStandardOrientationFromConnection(connListIndex);
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.SetStandardOrientationFromConnection"));
            }
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Same shape as the other bool wrappers. Success or failure of SetMeasurementTriggersComplete
    /// for connListIndex comes back as the returned byte, with false also meaning an exception was
    /// caught.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmSetMeasurementTriggersComplete(CMErrorCorrectionManager* o, int connListIndex)
    {
        bool result;
        try
        {
            result = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).SetMeasurementTriggersComplete(connListIndex);
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.SetMeasurementTriggersComplete"));
            }
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Hands the manager a test-set interface. A non-null native pointer is wrapped in a
    /// CNIMTestsetInterface whose second constructor argument is false.
    /// </summary>
    internal static unsafe void EcmInitializeTestsetInterface(CMErrorCorrectionManager* o, IMTestsetInterface* testsetInterface)
    {
        try
        {
            CNIMTestsetInterface cNIMTestsetInterface;
            // A zero pointer becomes a managed null, so InitializeTestsetInterface receives null
            // rather than a wrapper object.
            if ((nint)testsetInterface != 0)
            {
                cNIMTestsetInterface = new CNIMTestsetInterface(testsetInterface, false);
            }
            else
            {
                cNIMTestsetInterface = null;
            }
            ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).InitializeTestsetInterface((Agilent.CTD.Calibration.ITestsetInterface)cNIMTestsetInterface);
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.InitializeTestsetInterface"));
            }
        }
    }

    /// <summary>
    /// Passes the five IDs in the same order they arrive. Nothing is returned, so a failure shows
    /// only as a queued ErrorCondition, or not at all when the exception was itself an
    /// ErrorCondition.
    /// </summary>
    internal static unsafe void EcmComputeSwitchMatchCorrection(CMErrorCorrectionManager* o, int sourcePortID, int switchID, int sourceStimSettingsID, int destinationPortID, int destinationStimSettingsID)
    {
        try
        {
            ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ComputeSwitchMatchCorrection(sourcePortID, switchID, sourceStimSettingsID, destinationPortID, destinationStimSettingsID);
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.ComputeSwitchMatchCorrection"));
            }
        }
    }

    /// <summary>
    /// Two manager handles are involved. o is the manager being appended to; errorCorrectionManager
    /// supplies the connection at connListIndex; deepCopy is passed through to AppendConnection
    /// unchanged.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmAppendConnection(CMErrorCorrectionManager* o, CMErrorCorrectionManager* errorCorrectionManager, int connListIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool deepCopy)
    {
        bool result;
        try
        {
            // The source handle is resolved first. If resolving or casting it throws, the error is
            // still reported on o's queue and the result is false.
            Agilent.CTD.Calibration.ErrorCorrectionManager errorCorrectionManager2 = (Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)errorCorrectionManager);
            result = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).AppendConnection(errorCorrectionManager2, connListIndex, deepCopy);
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.AppendConnection"));
            }
            result = false;
        }
        return result;
    }

    /// <summary>
    /// List variant of the call above. It forwards the whole connection list of the source manager
    /// and has no result, so failures are visible only in o's error queue.
    /// </summary>
    internal static unsafe void EcmAppendConnectionList(CMErrorCorrectionManager* o, CMErrorCorrectionManager* errorCorrectionManager, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool deepCopy)
    {
        try
        {
            // Same as in EcmAppendConnection: a bad source handle lands in the catch and is
            // reported against o.
            Agilent.CTD.Calibration.ErrorCorrectionManager errorCorrectionManager2 = (Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)errorCorrectionManager);
            ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).AppendConnectionList(errorCorrectionManager2, deepCopy);
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.AppendConnectionList"));
            }
        }
    }

    /// <summary>
    /// Returns false both when the manager reports no switch correction for this port pair and
    /// stimulus settings ID, and when the query throws.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmIsSwitchCorrectionAvailable(CMErrorCorrectionManager* o, int logicalPort, int logicalPairPort, int stimulusSettingsID)
    {
        bool result;
        try
        {
            result = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).IsSwitchCorrectionAvailable(logicalPort, logicalPairPort, stimulusSettingsID);
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.IsSwitchCorrectionAvailable"));
            }
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Converts logicalPorts to ints and calKitIDs to strings. It then lets
    /// GetValidatedListOfCalMethods fill a string array by reference and appends that array to the
    /// native calMethods container.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmGetValidatedListOfCalMethods(CMErrorCorrectionManager* o, std.aa* logicalPorts, std.u* calKitIDs, int stimulusSettingsID, std.u* calMethods)
    {
        bool result;
        // value starts as null. Whatever the method leaves there, possibly still null, is what
        // AppendStringArray receives.
        string[] value = null;
        try
        {
            bool validatedListOfCalMethods = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).GetValidatedListOfCalMethods(ToIntArray(logicalPorts), ToStringArray(calKitIDs), stimulusSettingsID, ref value);
            // The append runs before result is set. If AppendStringArray throws, the function
            // returns false even though validation succeeded. This function never clears
            // calMethods first.
            AppendStringArray(value, calMethods);
            result = validatedListOfCalMethods;
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.GetValidatedListOfCalMethods"));
            }
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Overload that also takes a base connection handle and a switchCorrectionAvailable flag.
    /// Results flow back the same way as in the shorter overload.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmGetValidatedListOfCalMethods(CMErrorCorrectionManager* o, std.aa* logicalPorts, std.u* calKitIDs, CMConnection* baseConnection, int stimulusSettingsID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool switchCorrectionAvailable, std.u* calMethods)
    {
        bool result;
        string[] value = null;
        try
        {
            // baseConnection is resolved and cast to ConnectionList.Connection before the call. A
            // failure here is handled like any other exception and returns false.
            Agilent.CTD.Calibration.ConnectionList.Connection connection = (Agilent.CTD.Calibration.ConnectionList.Connection)HandleTarget((at*)baseConnection);
            bool validatedListOfCalMethods = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).GetValidatedListOfCalMethods(ToIntArray(logicalPorts), ToStringArray(calKitIDs), connection, stimulusSettingsID, switchCorrectionAvailable, ref value);
            // Appends the names only after the manager call has returned, so calMethods is left
            // alone when that call throws.
            AppendStringArray(value, calMethods);
            result = validatedListOfCalMethods;
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.GetValidatedListOfCalMethods"));
            }
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Releases only the string stored 8 bytes into the structure, via DestroyString. No other
    /// field of the structure is touched here.
    /// </summary>
    internal static unsafe void Destroy(CMErrorCorrectionManager.SMUncStdMeasStep* o)
    {
        DestroyString((ATL.q*)((nint)o + 8));
    }

    /// <summary>
    /// Reinterprets the pointer and forwards it to the DestroyTree overload that takes std.et*.
    /// This overload does no work of its own.
    /// </summary>
    internal static unsafe void DestroyTree(std.el* o)
    {
        DestroyTree((std.et*)o);
    }

    /// <summary>
    /// Returns the manager's bool from RemoveCalStrategies for the given stimulus settings ID, or
    /// false on any exception.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmRemoveCalStrategies(CMErrorCorrectionManager* o, int stimSettingsID)
    {
        bool result;
        try
        {
            result = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).RemoveCalStrategies(stimSettingsID);
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.RemoveCalStrategies"));
            }
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Removes strategies for every stimulus setting at once. There is no return value, so only the
    /// error queue reports failure.
    /// </summary>
    internal static unsafe void EcmRemoveAllCalStrategies(CMErrorCorrectionManager* o)
    {
        try
        {
            ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).RemoveAllCalStrategies();
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.RemoveAllCalStrategies"));
            }
        }
    }

    internal static unsafe void EcmGetAdapterRemovalBaseConnections(CMErrorCorrectionManager* o, std.u* calKits, std.aa* logicalPorts, int stimulusSettingsID, CMConnection* baseConnectionWithAdapterOnPortJ, CMConnection* baseConnectionWithAdapterOnPortI)
    {
        // Both locals start as null. If the manager leaves one unassigned, SetHandleTarget
        // receives null for that handle.
        Agilent.CTD.Calibration.ConnectionList.Connection baseConnectionWithAdapterOnPortI2 = null;
        Agilent.CTD.Calibration.ConnectionList.Connection baseConnectionWithAdapterOnPortJ2 = null;
        try
        {
            ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).GetAdapterRemovalBaseConnections(ToStringArray(calKits), ToIntArray(logicalPorts), stimulusSettingsID, ref baseConnectionWithAdapterOnPortJ2, ref baseConnectionWithAdapterOnPortI2);
            SetHandleTarget((at*)baseConnectionWithAdapterOnPortJ, baseConnectionWithAdapterOnPortJ2);
            SetHandleTarget((at*)baseConnectionWithAdapterOnPortI, baseConnectionWithAdapterOnPortI2);
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.GetAdapterRemovalBaseConnections"));
            }
        }
    }

    /// <summary>
    /// Forwards the stimulus settings ID to RemoveCalStandardSelections. Failures surface only
    /// through the error queue.
    /// </summary>
    internal static unsafe void EcmRemoveCalStandardSelections(CMErrorCorrectionManager* o, int stimSettingsID)
    {
        try
        {
            ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).RemoveCalStandardSelections(stimSettingsID);
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.RemoveCalStandardSelections"));
            }
        }
    }

    /// <summary>
    /// Copies a native SMConnectionStandardInfo from p into o, field by field, at byte offsets.
    /// Strings at 0 and 4 go through AssignString. A 4-byte int sits at 8 and a single byte at 12.
    /// The members at 16, 36 and 60 use the matching Assign overloads, and another int sits at 56.
    /// The function returns o, as an assignment operator would.
    /// </summary>
    internal static unsafe CMErrorCorrectionManager.SMConnectionStandardInfo* Assign(CMErrorCorrectionManager.SMConnectionStandardInfo* o, CMErrorCorrectionManager.SMConnectionStandardInfo* p)
    {
        // Each copy writes into a field that already exists in o rather than building a new
        // structure, so o must point at an existing structure.
        AssignString((ATL.q*)o, (ATL.q*)p);
        AssignString((ATL.q*)((nint)o + 4), (ATL.q*)((nint)p + 4));
        *(int*)((nint)o + 8) = *(int*)((nint)p + 8);
        *(byte*)((nint)o + 12) = *(byte*)((nint)p + 12);
        // The offsets give 20 bytes to the member at 16 (up to 36) and 20 bytes to the member at
        // 36 (up to 56).
        Assign((std.aa*)((nint)o + 16), (std.aa*)((nint)p + 16));
        Assign((std.u*)((nint)o + 36), (std.u*)((nint)p + 36));
        *(int*)((nint)o + 56) = *(int*)((nint)p + 56);
        Assign((std.en*)((nint)o + 60), (std.en*)((nint)p + 60));
        return o;
    }

    /// <summary>
    /// Returns a COM IUnknown pointer for the manager's MMS4LibObject, or null when the property is
    /// null or anything throws. Marshal.GetIUnknownForObject adds a reference, so the native caller
    /// receives an owned reference and must release it.
    /// </summary>
    internal static unsafe IUnknown* EcmGetMMS4LibObject(CMErrorCorrectionManager* o)
    {
        IUnknown* result;
        try
        {
            // The property is read twice, once for this null check and once for the conversion
            // below.
            if (((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).MMS4LibObject == null)
            {
                result = default(IUnknown*);
            }
            else
            {
                IntPtr iUnknownForObject = Marshal.GetIUnknownForObject(((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).MMS4LibObject);
                // ToPointer only reinterprets the IntPtr and adds no further reference.
                result = (IUnknown*)iUnknownForObject.ToPointer();
            }
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.MMS4LibObject.get"));
            }
            // Null is the failure value for the pointer result, matching the case where no object
            // is set.
            result = default(IUnknown*);
        }
        return result;
    }

    /// <summary>
    /// Clears the property before anything else. A null pUnk therefore leaves it null, and a
    /// failing GetObjectForIUnknown also leaves it null rather than still holding the old object.
    /// </summary>
    internal static unsafe void EcmSetMMS4LibObject(CMErrorCorrectionManager* o, IUnknown* pUnk)
    {
        try
        {
            ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).MMS4LibObject = null;
            if ((nint)pUnk != 0)
            {
                // GetObjectForIUnknown wraps the native pointer in a managed runtime callable
                // wrapper, and that wrapper is what the property stores.
                IntPtr iunknown = new IntPtr(pUnk);
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).MMS4LibObject = Marshal.GetObjectForIUnknown(iunknown);
            }
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.MMS4LibObject.set"));
            }
        }
    }

    /// <summary>
    /// This wrapper has no try/catch. An exception from HandleTarget, the cast or
    /// SetUncertaintyMode propagates straight to the caller.
    /// </summary>
    internal static unsafe void EcmSetUncertaintyMode(CMErrorCorrectionManager* o, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool state)
    {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).SetUncertaintyMode(state);
    }

    /// <summary>
    /// Reads UsingUncertainties. False is returned both for a false property and for a caught
    /// exception.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmGetUsingUncertainties(CMErrorCorrectionManager* o)
    {
        bool result;
        try
        {
            result = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).UsingUncertainties;
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.UsingUncertainties.get"));
            }
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Like EcmSetUncertaintyMode, this setter has no handler, so any exception propagates to the
    /// caller.
    /// </summary>
    internal static unsafe void EcmSetIncludeSingleEndedMeas(CMErrorCorrectionManager* o, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool state)
    {
        ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).IncludeSingleEndedMeas = state;
    }

    /// <summary>
    /// Getter paired with the unguarded setter above. Unlike that setter, it catches exceptions and
    /// returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmGetIncludeSingleEndedMeas(CMErrorCorrectionManager* o)
    {
        bool result;
        try
        {
            result = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).IncludeSingleEndedMeas;
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.GetIncludeSingleEndedMeas.get"));
            }
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Guarded setter: an exception from the cast or the setter is caught and queued, and nothing
    /// is returned.
    /// </summary>
    internal static unsafe void EcmSetReleaseMMS4LibCalibratorAfterCal(CMErrorCorrectionManager* o, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool state)
    {
        try
        {
            ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ReleaseMMS4LibCalibratorAfterCal = state;
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.ReleaseMMS4LibCalibratorAfterCal.set"));
            }
        }
    }

    /// <summary>
    /// Returns the current ReleaseMMS4LibCalibratorAfterCal flag, or false if reading it throws.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmGetReleaseMMS4LibCalibratorAfterCal(CMErrorCorrectionManager* o)
    {
        bool result;
        try
        {
            result = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ReleaseMMS4LibCalibratorAfterCal;
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.ReleaseMMS4LibCalibratorAfterCal.get"));
            }
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Returns the manager's bool from UpdateConnectionListStandardsFromCalKits, or false on any
    /// exception.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmUpdateConnectionListStandardsFromCalKits(CMErrorCorrectionManager* o)
    {
        bool result;
        try
        {
            result = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).UpdateConnectionListStandardsFromCalKits();
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.UpdateConnectionListStandardsFromCalKits"));
            }
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Writes the value through Z0 only after GetPortZ0 returns normally. For example, if the
    /// manager returns true with 50.0, *Z0 becomes 50.0 and the result is true. A thrown exception
    /// leaves *Z0 untouched and returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmGetPortZ0(CMErrorCorrectionManager* o, int stimSettingsID, int logicalPort, double* Z0)
    {
        bool result;
        try
        {
            // The local starts at 0.0. If GetPortZ0 returns without assigning its ref argument,
            // *Z0 still receives 0.0.
            double value = 0.0;
            // portZ holds the manager's bool result, not the value itself.
            bool portZ = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).GetPortZ0(stimSettingsID, logicalPort, ref value);
            *Z0 = value;
            result = portZ;
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.GetPortZ0"));
            }
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Forwards useEDE and returns the manager's bool from SetUseEnhancedDelayEstimation, or false
    /// on any exception.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmSetUseEnhancedDelayEstimation(CMErrorCorrectionManager* o, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool useEDE)
    {
        bool result;
        try
        {
            result = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).SetUseEnhancedDelayEstimation(useEDE);
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.SetUseEnhancedDelayEstimation."));
            }
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Returns GetUseEnhancedDelayEstimation's bool. A caught exception also yields false, so false
    /// alone does not show whether the call succeeded.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EcmGetUseEnhancedDelayEstimation(CMErrorCorrectionManager* o)
    {
        bool result;
        try
        {
            result = ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).GetUseEnhancedDelayEstimation();
        }
        catch (System.Exception ex)
        {
            if (!typeof(Agilent.CTD.Calibration.ErrorCondition).IsAssignableFrom(ex.GetType()))
            {
                ((Agilent.CTD.Calibration.ErrorCorrectionManager)HandleTarget((at*)o)).ErrorReporter.ErrorConditionQueue.Enqueue(new Agilent.CTD.Calibration.ErrorCondition("Unexpected error: " + ex.Message, Agilent.CTD.Calibration.ErrorEnumeration.Critical, "ErrorCorrectionManager.GetUseEnhancedDelayEstimation."));
            }
            result = false;
        }
        return result;
    }
}
