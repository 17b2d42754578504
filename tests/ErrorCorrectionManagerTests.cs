/*
 * Drives a native-style error correction manager through the Ecm functions of Module1, using
 * pointers made by Native and arguments built on the native heap. Results are checked by return
 * values and by the managed engine that GetErrorCorrectionManager exposes. The engine's
 * ErrorReporter queue is the shared record of failures, so most tests end by asserting it is still
 * empty. The failure test instead inspects the queue's order, sources and messages.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Agilent.CTD.Calibration;
using Agilent.CTD.Calibration.ConnectionList;
using Xunit;

public unsafe class ErrorCorrectionManagerTests
{
    [Fact]
    public void CalibrationFlowRunsToErrorTerms()
    {
        // The initialized manager holds two connections. Connection 0 needs two triggers and is
        // multistate, which is why two trigger calls follow.
        CMErrorCorrectionManager* manager = Native.InitializedManager();
        Assert.Equal(2, Module1.EcmGetConnectionListSize(manager));
        Assert.Equal(2, Module1.EcmGetMinNumberOfTriggersRequiredForConnection(manager, 0));
        Assert.True(Module1.EcmIsConnectionMultistate(manager, 0));

        // Each call counts one trigger. Connection 0 reads complete only after the second call,
        // matching the minimum of 2 read above.
        Assert.True(Module1.EcmSetMeasurementTriggersComplete(manager, 0));
        Assert.Equal(1, Module1.EcmGetNumberOfTriggersCompletedForConnection(manager, 0));
        Assert.False(Module1.EcmAreMeasurementsComplete(manager, 0));
        Assert.True(Module1.EcmSetMeasurementTriggersComplete(manager, 0));
        Assert.True(Module1.EcmAreMeasurementsComplete(manager, 0));
        // Without an index the query covers every connection, so it stays false while connection 1
        // has nothing recorded.
        Assert.False(Module1.EcmAreMeasurementsComplete(manager));

        // Connection 1 is marked complete outright, without counting triggers, and that makes the
        // whole list complete.
        Assert.True(Module1.EcmSetMeasurementsComplete(manager, 1));
        Assert.True(Module1.EcmAreMeasurementsComplete(manager));
        // Reset clears both the completion flag and the trigger count. Connection 1 is then marked
        // complete again so the computation steps below start from a fully measured list.
        Module1.EcmResetConnectionMeasurements(manager, 1);
        Assert.False(Module1.EcmAreMeasurementsComplete(manager, 1));
        Assert.Equal(0, Module1.EcmGetNumberOfTriggersCompletedForConnection(manager, 1));
        Module1.EcmSetMeasurementsComplete(manager, 1);

        // Sequence, error terms and strategy removal run in this order on the same 7 as the other
        // calls. Clearing the list afterwards leaves it empty.
        Assert.True(Module1.EcmComputeCalibrationSequence(manager, 7));
        Assert.True(Module1.EcmComputeErrorTerms(manager, 7));
        Assert.True(Module1.EcmRemoveCalStrategies(manager, 7));
        Assert.True(Module1.EcmClearConnList(manager));
        Assert.Equal(0, Module1.EcmGetConnectionListSize(manager));
        Assert.Empty(Module1.GetErrorCorrectionManager(manager).ErrorReporter.ErrorConditionQueue);
    }

    [Fact]
    public void FailuresAreQueuedOnce()
    {
        CMErrorCorrectionManager* manager = Native.InitializedManager();
        // Index 5 lies beyond the two connections. Each of these two calls fails, returning false
        // or 0, and queues exactly one condition whose source names the engine method and whose
        // message starts with "Unexpected error: ".
        Assert.False(Module1.EcmAreMeasurementsComplete(manager, 5));
        Assert.Equal(0, Module1.EcmGetNumberOfTriggersCompletedForConnection(manager, 5));
        Assert.Equal(new[] { "ErrorCorrectionManager.AreMeasurementsComplete", "ErrorCorrectionManager.GetNumberOfTriggersCompletedForConnection" }, Sources(manager));
        Assert.All(Queue(manager), condition => Assert.StartsWith("Unexpected error: ", condition.Message));

        // On this manager, whose measurements were never marked complete, ComputeErrorTerms fails
        // with a message of its own rather than the generic one. Its condition is appended last.
        Assert.False(Module1.EcmComputeErrorTerms(manager, 7));
        ErrorCondition own = Queue(manager).Last();
        Assert.Equal("ErrorCorrectionManager.ComputeErrorTerms", own.Source);
        Assert.DoesNotContain("Unexpected", own.Message);

        // A manager that was never initialized rejects InitializeCalibration with a single
        // condition in its own wording.
        CMErrorCorrectionManager* empty = Native.Manager();
        Assert.False(Module1.EcmInitializeCalibration(empty, 1, Native.Strings(), Native.Ints(1, 2)));
        Assert.Equal(new[] { "ErrorCorrectionManager.InitializeCalibration" }, Sources(empty));
        Assert.DoesNotContain("Unexpected", Queue(empty).Single().Message);
    }

    /// <summary>
    /// Copies the queue to an array so order, Last and Single can be checked.
    /// </summary>
    private static ErrorCondition[] Queue(CMErrorCorrectionManager* manager)
    {
        return Module1.GetErrorCorrectionManager(manager).ErrorReporter.ErrorConditionQueue.ToArray();
    }

    private static string[] Sources(CMErrorCorrectionManager* manager)
    {
        return Queue(manager).Select(condition => condition.Source).ToArray();
    }

    [Fact]
    public void SettingsRoundTrip()
    {
        // A bare manager is enough here because only setters and getters are exercised.
        CMErrorCorrectionManager* manager = Native.Manager();
        ErrorCorrectionManager engine = Module1.GetErrorCorrectionManager(manager);

        Module1.EcmSetInitConnectionsWithPreMeasure(manager, true);
        Assert.True(Module1.EcmGetInitConnectionsWithPreMeasure(manager));
        Module1.EcmSetDeltaAverageFactor(manager, 12);
        Assert.Equal(12, Module1.EcmGetDeltaAverageFactor(manager));
        Module1.EcmSetUncertaintyMode(manager, true);
        Assert.True(Module1.EcmGetUsingUncertainties(manager));
        Module1.EcmSetIncludeSingleEndedMeas(manager, true);
        Assert.True(Module1.EcmGetIncludeSingleEndedMeas(manager));
        Module1.EcmSetReleaseMMS4LibCalibratorAfterCal(manager, true);
        Assert.True(Module1.EcmGetReleaseMMS4LibCalibratorAfterCal(manager));
        // This setter's return value is asserted as well as its effect.
        Assert.True(Module1.EcmSetUseEnhancedDelayEstimation(manager, true));
        Assert.True(Module1.EcmGetUseEnhancedDelayEstimation(manager));

        // The priority lists go in as native string vectors and must come back on the engine as
        // the same strings in the same order.
        Module1.EcmSetOnePortCalStrategyPriority(manager, Native.Strings("SOL", "ECal"));
        Module1.EcmSetTwoPortCalStrategyPriority(manager, Native.Strings("SOLT", "TRL"));
        Module1.EcmSetTwoPortECalStrategyPriority(manager, Native.Strings("ECal 2-port"));
        Assert.Equal(new[] { "SOL", "ECal" }, engine.OnePortCalStrategyPriority);
        Assert.Equal(new[] { "SOLT", "TRL" }, engine.TwoPortCalStrategyPriority);
        Assert.Equal(new[] { "ECal 2-port" }, engine.TwoPortECalStrategyPriority);

        // A one-word block is constructed as a connection. The engine must then hold the very
        // managed object that GetConnection returns for it.
        CMConnection* vna = (CMConnection*)Native.Block(4);
        Module1.ConstructConnection(vna);
        Module1.EcmSetVnaSystem(manager, vna);
        Assert.Same(Module1.GetConnection(vna), engine.VnaSystem);

        // Replacing the reporter swaps the engine's queue for the new, empty one.
        CMReportError* reporter = (CMReportError*)Native.Block(4);
        Module1.ConstructReportError(reporter);
        Module1.EcmSetErrorReporter(manager, reporter);
        Assert.Same(Module1.GetReportError(reporter), engine.ErrorReporter);
        Assert.Empty(engine.ErrorReporter.ErrorConditionQueue);
    }

    /// <summary>
    /// ComVisible lets Marshal.GetIUnknownForObject wrap this class, so it can travel through the
    /// MMS4Lib object setter as a raw IUnknown pointer.
    /// </summary>
    [ComVisible(true)]
    public class Calibrator
    {
    }

    [Fact]
    public void QueriesAnswerFromTheConnectionList()
    {
        CMErrorCorrectionManager* manager = Native.InitializedManager();
        Module1.EcmSetOnePortCalStrategyPriority(manager, Native.Strings("SOL"));
        Module1.EcmSetTwoPortCalStrategyPriority(manager, Native.Strings("SOLT", "TRL"));

        // Each result vector gets its own 20-byte native block before the call fills it.
        std.u* methods = (std.u*)Native.Block(20);
        // With one port, the validated methods come from the one-port priority list.
        Assert.True(Module1.EcmGetValidatedListOfCalMethods(manager, Native.Ints(1), Native.Strings("3.5 mm kit"), 7, methods));
        Assert.Equal(new[] { "SOL" }, Module1.ToStringArray(methods));
        CMConnection* baseConnection = (CMConnection*)Native.Block(4);
        Module1.ConstructConnection(baseConnection);
        methods = (std.u*)Native.Block(20);
        // With ports 1 and 2 and a base connection, the validated methods follow the two-port
        // priority list in order.
        Assert.True(Module1.EcmGetValidatedListOfCalMethods(manager, Native.Ints(1, 2), Native.Strings("3.5 mm kit"), baseConnection, 7, true, methods));
        Assert.Equal(new[] { "SOLT", "TRL" }, Module1.ToStringArray(methods));

        CMConnection* portJ = (CMConnection*)Native.Block(4);
        CMConnection* portI = (CMConnection*)Native.Block(4);
        Module1.ConstructConnection(portJ);
        Module1.ConstructConnection(portI);
        // For ports 1 and 2, portJ receives logical port 2 and portI receives logical port 1.
        Module1.EcmGetAdapterRemovalBaseConnections(manager, Native.Strings("3.5 mm kit"), Native.Ints(1, 2), 7, portJ, portI);
        Assert.Equal(2, Module1.GetConnection(portJ).LogicalPort);
        Assert.Equal(1, Module1.GetConnection(portI).LogicalPort);

        // Switch correction for ports 1 and 2 is unavailable until ComputeSwitchMatchCorrection
        // runs. Afterwards it reports available even when asked with the ports reversed.
        Assert.False(Module1.EcmIsSwitchCorrectionAvailable(manager, 1, 2, 7));
        Module1.EcmComputeSwitchMatchCorrection(manager, 1, 0, 7, 2, 7);
        Assert.True(Module1.EcmIsSwitchCorrectionAvailable(manager, 2, 1, 7));

        double z0 = 0;
        // Port 2 reports a Z0 of 50.0, while port 3 is refused.
        Assert.True(Module1.EcmGetPortZ0(manager, 7, 2, &z0));
        Assert.Equal(50.0, z0);
        Assert.False(Module1.EcmGetPortZ0(manager, 7, 3, &z0));
        double minimum = -1, maximum = -1;
        Assert.False(Module1.EcmGetMinimumAndMaximumPossibleCalibrationFrequencies(manager, 7, false, &minimum, &maximum));

        // Appending connection 1 and then both connections of the source list to an empty manager
        // gives 1 + 2 = 3.
        CMErrorCorrectionManager* other = Native.Manager();
        Assert.True(Module1.EcmAppendConnection(other, manager, 1, true));
        Module1.EcmAppendConnectionList(other, manager, false);
        Assert.Equal(3, Module1.EcmGetConnectionListSize(other));

        Calibrator calibrator = new Calibrator();
        IntPtr unknown = Marshal.GetIUnknownForObject(calibrator);
        // The same COM object must come back from the getter, and setting null must clear it to a
        // null pointer.
        Module1.EcmSetMMS4LibObject(manager, (IUnknown*)unknown);
        Assert.Same(calibrator, Marshal.GetObjectForIUnknown((IntPtr)Module1.EcmGetMMS4LibObject(manager)));
        Module1.EcmSetMMS4LibObject(manager, null);
        Assert.True(Module1.EcmGetMMS4LibObject(manager) == null);
        Assert.Empty(Module1.GetErrorCorrectionManager(manager).ErrorReporter.ErrorConditionQueue);
    }

    /// <summary>
    /// Four standards (open, short, load, offset load) measured through known error terms at two
    /// points, as interleaved real and imaginary doubles.
    /// </summary>
    [Fact]
    public void OnePortTermsComeBackFromRawData()
    {
        // Directivity e00, source match e11 and reflection tracking e1001 of the standard one-port
        // error model, one value per frequency point.
        System.Numerics.Complex[] e00 = { new System.Numerics.Complex(0.05, -0.02), new System.Numerics.Complex(0.1, 0.03) };
        System.Numerics.Complex[] e11 = { new System.Numerics.Complex(0.1, 0.05), new System.Numerics.Complex(-0.2, 0.1) };
        System.Numerics.Complex[] e1001 = { new System.Numerics.Complex(0.9, -0.1), new System.Numerics.Complex(0.7, 0.3) };
        System.Numerics.Complex[] actual = { 1, -1, 0, new System.Numerics.Complex(0.3, 0.4) };
        a.dw*[] measuredData = new a.dw*[4];
        a.dw*[] actualData = new a.dw*[4];
        for (int standard = 0; standard < 4; standard++)
        {
            // Each block is 32 bytes: 2 points, each a real and an imaginary double of 8 bytes.
            double* measured = (double*)Native.Block(32);
            double* known = (double*)Native.Block(32);
            for (int point = 0; point < 2; point++)
            {
                // The measured reflection is e00 + e1001·Γ/(1 − e11·Γ). For the open at point 0
                // this gives 0.05−0.02i + (0.9−0.1i)/(0.9−0.05i) ≈ 1.053077−0.075385i.
                System.Numerics.Complex m = e00[point] + e1001[point] * actual[standard] / (1 - e11[point] * actual[standard]);
                measured[2 * point] = m.Real;
                measured[2 * point + 1] = m.Imaginary;
                known[2 * point] = actual[standard].Real;
                known[2 * point + 1] = actual[standard].Imaginary;
            }
            measuredData[standard] = (a.dw*)measured;
            actualData[standard] = (a.dw*)known;
        }
        double* weights = (double*)Native.Block(32);
        // 96 bytes hold 12 doubles: three terms × 2 points × (real, imaginary). Solve writes e00
        // at offset 0, e1001 at offset 4 and e11 at offset 8.
        double* outputs = (double*)Native.Block(96);
        for (int index = 0; index < 12; index++)
        {
            // The −9 fill shows whether the solver wrote anything.
            outputs[index] = -9;
        }

        // Before any weight is set, the solve returns false and leaves every output at −9.
        Assert.False(Solve(measuredData, actualData, weights, outputs));
        Assert.All(Enumerable.Range(0, 12), index => Assert.Equal(-9, outputs[index]));

        // Each of the four standards gets a weight of 1.
        weights[0] = weights[1] = weights[2] = weights[3] = 1;
        Assert.True(Solve(measuredData, actualData, weights, outputs));
        // The recovered terms must match the ones used to synthesize the data.
        for (int point = 0; point < 2; point++)
        {
            AssertClose(e00[point], outputs + 2 * point);
            AssertClose(e1001[point], outputs + 4 + 2 * point);
            AssertClose(e11[point], outputs + 8 + 2 * point);
        }
    }

    private static bool Solve(a.dw*[] measured, a.dw*[] actual, double* weights, double* outputs)
    {
        // Each solve uses a new manager and 2 frequency points.
        return Module1.EcmComputeOnePortErrorTermsDirect(Native.Manager(), 2, measured[0], measured[1], measured[2], measured[3],
            actual[0], actual[1], actual[2], actual[3], weights, (a.dw*)outputs, (a.dw*)(outputs + 4), (a.dw*)(outputs + 8));
    }

    private static void AssertClose(System.Numerics.Complex expected, double* value)
    {
        // Both parts must agree to 9 decimal places.
        Assert.Equal(expected.Real, value[0], 9);
        Assert.Equal(expected.Imaginary, value[1], 9);
    }

    [Fact]
    public void CallbackAndTestsetReachTheManager()
    {
        CMErrorCorrectionManager* manager = Native.Manager();
        ErrorCorrectionManager engine = Module1.GetErrorCorrectionManager(manager);
        // An 8-byte block whose second word, at offset 4, receives a handle aimed at the managed
        // CallbackInterface. InitializeCallback must resolve that handle back to the same object.
        CMCallbackInterface* native = (CMCallbackInterface*)Native.Block(8);
        CallbackInterface callback = new CallbackInterface(native);
        Module1.AllocateHandle((at*)((byte*)native + 4));
        Module1.SetHandleTarget((at*)((byte*)native + 4), callback);
        Module1.EcmInitializeCallback(manager, native);
        Assert.Same(callback, engine.Callback);
        // A null callback leaves the earlier one in place.
        Module1.EcmInitializeCallback(manager, null);
        Assert.Same(callback, engine.Callback);

        IMTestsetInterface* testset = (IMTestsetInterface*)Native.Block(4);
        // The engine wraps the test set pointer in a CNIMTestsetInterface whose ThisObject returns
        // that pointer. Passing null clears the wrapper.
        Module1.EcmInitializeTestsetInterface(manager, testset);
        Assert.True(((CNIMTestsetInterface)engine.TestsetInterface).ThisObject() == testset);
        Module1.EcmInitializeTestsetInterface(manager, null);
        Assert.Null(engine.TestsetInterface);
        Assert.Empty(engine.ErrorReporter.ErrorConditionQueue);
    }

    [Fact]
    public void CallbackDefaultsAnswerFalseAndWriteNothing()
    {
        bool flag = true;
        std.aa* delays = Native.Ints(4);
        // Each call receives a null first argument and answers false. The flag stays true and the
        // delays vector still holds only 4, so nothing is written to the outputs.
        Assert.False(Module1.agu(null, Native.Strings("S11"), (std.cz*)Native.Block(20)));
        Assert.False(Module1.GetPowersCoupled(null, 1, &flag));
        Assert.False(Module1.GetDelayStimSettingIDs(null, 1, delays));
        Assert.True(flag);
        Assert.Equal(new[] { 4 }, Module1.ToIntArray(delays));
    }
}
