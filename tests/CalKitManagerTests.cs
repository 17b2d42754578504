using Agilent.CTD.Calibration;
using Xunit;

public unsafe class CalKitManagerTests
{
    [Fact]
    public void OptionsRoundTripThroughTheSharedWrapper()
    {
        CMCalKitManager* manager = Module1.ti();
        Assert.True(manager == Module1.ti());

        CMReportError* reporter = (CMReportError*)Module1.@new(4);
        Module1.ConstructReportError(reporter);
        Assert.True(Module1.ta(manager, reporter));
        Assert.Same(Module1.qh(reporter), Module1.qf(manager).ErrorReporter);

        foreach (bool state in new[] { true, false })
        {
            Assert.True(Module1.tc(manager, state));
            Assert.Equal(state, Module1.tb(manager));
            Assert.True(Module1.te(manager, state));
            Assert.Equal(state, Module1.td(manager));
            Assert.True(Module1.SetCalKitsKeyedWithVersionNumber(manager, state));
            Assert.Equal(state, Module1.GetCalKitsKeyedWithVersionNumber(manager));
        }
        Assert.True(Module1.SetMaximumIDNumberForStandards(manager, 37));
        Assert.Equal(37, Module1.ud(manager));
        Assert.Empty(Module1.qh(reporter).ErrorConditionQueue);
    }
}
