/*
 * Exercises Module1's bridge between native objects and their managed counterparts: the
 * calibration-method factory, connector mating, the ECal and noise-tuner singletons, object
 * handles, complex values, and the ownership flag of CNIMTestsetInterface. Native objects are
 * mostly built in blocks from Native.Block or Module1.@new and driven through Module1 calls.
 * Results are checked either on the managed object a handle targets or by comparing native
 * pointers.
 */
using System;
using Agilent.CTD.Calibration;
using Agilent.CTD.Calibration.CalibrationMethod;
using Xunit;

public unsafe class InterfaceTests
{
    [Fact]
    public void CalMethodFactoryTakesPriorities()
    {
        // Two calls are expected to return the same pointer. Priorities set natively are then read
        // back from CalMethodFactory.Instance.
        CMCalMethodFactory* factory = Module1.GetCalMethodFactoryInstance();
        Assert.True(factory == Module1.GetCalMethodFactoryInstance());
        Module1.SetThruMethodPriorities(factory, Native.Strings("Defined thru", "Unknown thru"));
        Module1.SetECalThruMethodPriorities(factory, Native.Strings("ECal thru"));
        Module1.SetOnePortCalMethodPriorities(factory, Native.Strings("SOL", "ECal"));
        Assert.Equal(new[] { "Defined thru", "Unknown thru" }, CalMethodFactory.Instance.ThruMethodPriorities);
        Assert.Equal(new[] { "ECal thru" }, CalMethodFactory.Instance.ECalThruMethodPriorities);
        Assert.Equal(new[] { "SOL", "ECal" }, CalMethodFactory.Instance.OnePortCalMethodPriorities);
    }

    /// <summary>
    /// Turns ConnectorsMate's two results into one value: null when the call returns false,
    /// otherwise the mate flag it wrote.
    /// </summary>
    private static bool? Mate(CMConnection* connection, int port, int pairPort)
    {
        bool mate = false;
        bool found = Module1.ConnectorsMate(connection, port, pairPort, &mate);
        return found ? mate : (bool?)null;
    }

    [Fact]
    public void ConnectorsMateByTopology()
    {
        CMConnection* connection = (CMConnection*)Native.Block(4);
        Module1.ConstructConnection(connection);
        // Each entry is port:connector:gender. The asserts expect ports 1 and 2 (male and female
        // 3.5 mm) to mate, and ports 1 and 3 (both male) not to.
        Module1.SetTopology(connection, Native.Strings("1:3.5 mm:male", "2:3.5 mm:female", "3:3.5 mm:male"));
        Assert.True(Mate(connection, 1, 2));
        Assert.False(Mate(connection, 1, 3));

        // The flag starts true and must stay true, which shows that for port 4, absent from the
        // topology, ConnectorsMate returns false without writing the flag.
        bool untouched = true;
        Assert.False(Module1.ConnectorsMate(connection, 1, 4, &untouched));
        Assert.True(untouched);

        // A connection filled by AssignConnection must answer every pair as the source does,
        // including null for the unknown port 4.
        CMConnection* copy = (CMConnection*)Native.Block(4);
        Module1.ConstructConnection(copy);
        Module1.AssignConnection(copy, connection);
        Assert.True(Mate(copy, 1, 2));
        Assert.False(Mate(copy, 1, 3));
        Assert.Null(Mate(copy, 1, 4));
    }

    [Fact]
    public void ECalAndNoiseTunerWrappersAreShared()
    {
        CMECalInterface* ecal = Module1.GetECalInstance();
        Assert.True(ecal == Module1.GetECalInstance());
        Assert.Same(ECalInterface.Instance, Module1.GetECalInterface(ecal));
        // The ReleaseCount check uses the change from the value read here, because the singleton
        // keeps its count between tests.
        int released = ECalInterface.Instance.ReleaseCount;
        Module1.ReleaseAllECalInterfaces(ecal);
        Assert.Equal(released + 1, ECalInterface.Instance.ReleaseCount);

        CMNoiseTunerInterface* tuner = Module1.GetNoiseTunerInstance();
        Assert.True(tuner == Module1.GetNoiseTunerInstance());
        Assert.Same(NoiseTunerInterface.Instance, Module1.GetNoiseTunerInterface(tuner));
        released = NoiseTunerInterface.Instance.ReleaseCount;
        Module1.ReleaseAllNoiseTunerInterfaces(tuner);
        Assert.Equal(released + 1, NoiseTunerInterface.Instance.ReleaseCount);
    }

    public class CopyConstructible
    {
        /// <summary>
        /// A null source gives 0 and any other source gives its Value + 1. Copying an object with
        /// Value 0 therefore yields 1, which marks a copy made through this constructor.
        /// </summary>
        public CopyConstructible(CopyConstructible other) { Value = other?.Value + 1 ?? 0; }
        public int Value;
    }

    public class Cloneable : ICloneable
    {
        /// <summary>
        /// Returns a fresh instance each time, so a clone is never the same object as its source.
        /// </summary>
        public object Clone() => new Cloneable();
    }

    private static CMObject* Handle(object target)
    {
        // Handles are 4-byte native objects; the target is attached only after ConstructObject has
        // run.
        CMObject* handle = (CMObject*)Native.Block(4);
        Module1.ConstructObject(handle);
        Module1.SetHandleTarget((at*)handle, target);
        return handle;
    }

    [Fact]
    public void ObjectHandlesCopyAssignAndCompare()
    {
        CMObject* target = Handle(null);
        Assert.True(Module1.IsNullObject(target));

        CMObject* copyConstructible = Handle(new CopyConstructible(null));
        // The source holds Value 0, so the asserted 1 shows CopyObject built the target's object
        // through the copy constructor.
        Module1.CopyObject(target, copyConstructible);
        Assert.Equal(1, ((CopyConstructible)Module1.HandleTarget((at*)target)).Value);

        CMObject* cloneable = Handle(new Cloneable());
        // For an ICloneable target, AssignObject leaves a separate Cloneable in the target, and
        // ObjectEquals is false for the two distinct instances.
        Module1.AssignObject(target, cloneable);
        Assert.IsType<Cloneable>(Module1.HandleTarget((at*)target));
        Assert.NotSame(Module1.HandleTarget((at*)cloneable), Module1.HandleTarget((at*)target));
        Assert.False(Module1.ObjectEquals(target, cloneable));

        CMObject* plain = Handle(new object());
        // A plain object has neither a copy constructor nor Clone. Here the target ends up holding
        // the very same instance, and ObjectEquals is true.
        Module1.CopyObject(target, plain);
        Assert.Same(Module1.HandleTarget((at*)plain), Module1.HandleTarget((at*)target));
        Assert.True(Module1.ObjectEquals(target, plain));
        Assert.False(Module1.IsNullObject(target));

        // Exceptions use the same 8-byte layout as error conditions, with the handle at offset 4.
        // AssignException is expected to share the source's ErrorCondition rather than copy it.
        byte* exception = (byte*)Native.Block(8);
        byte* source = (byte*)Native.Block(8);
        Module1.ConstructObject((CMObject*)(exception + 4));
        Module1.ConstructObject((CMObject*)(source + 4));
        Module1.SetHandleTarget((at*)(source + 4), new ErrorCondition("lost", ErrorEnumeration.Error, "test"));
        Module1.AssignException((CMException*)exception, (CMException*)source);
        Assert.Same(Module1.HandleTarget((at*)(source + 4)), Module1.HandleTarget((at*)(exception + 4)));
    }

    [Fact]
    public void ComplexValuesAndPointerOwnership()
    {
        std.n* value = (std.n*)Native.Block(16);
        double real = 3.0, imaginary = -1.5;
        // The real and imaginary parts go in through pointers and are read back from the same 16
        // bytes.
        Module1.ConstructComplex(value, &real, &imaginary);
        Assert.Equal(3.0, Module1.RealPart((std.au*)value));
        Assert.Equal(-1.5, Module1.ImaginaryPart((std.au*)value));

        // With ownership set, Dispose frees the block, so the next 1000-byte allocation is
        // expected at the same address. With ownership cleared, the block stays allocated and the
        // next address differs.
        void* owned = Module1.@new(1000);
        new CNIMTestsetInterface((IMTestsetInterface*)owned, true).Dispose();
        void* again = Module1.@new(1000);
        Assert.True(again == owned);
        new CNIMTestsetInterface((IMTestsetInterface*)again, false).Dispose();
        Assert.True(Module1.@new(1000) != again);

        // A second Dispose must not free the owned block again.
        CNIMTestsetInterface disposedTwice = new CNIMTestsetInterface((IMTestsetInterface*)Module1.@new(1008), true);
        // The two 1008-byte allocations below are live together. Distinct addresses show the block
        // freed by the first Dispose is handed out only once.
        disposedTwice.Dispose();
        disposedTwice.Dispose();
        Assert.True(Module1.@new(1008) != Module1.@new(1008));
    }
}
