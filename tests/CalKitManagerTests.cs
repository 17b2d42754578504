/*
 * Checks that GetCalKitManagerInstance hands back the same manager pointer each time and that a
 * reporter built on the native heap becomes the wrapped engine's ErrorReporter. It also checks
 * that each option reads back what was last set, with nothing queued as an error along the way.
 */
using Agilent.CTD.Calibration;
using Xunit;

public unsafe class CalKitManagerTests
{
    [Fact]
    public void OptionsRoundTripThroughTheSharedWrapper()
    {
        CMCalKitManager* manager = Module1.GetCalKitManagerInstance();
        Assert.True(manager == Module1.GetCalKitManagerInstance());

        // Module1.@new rounds this 4-byte request up to an 8-byte block placed behind an 8-byte
        // size header.
        CMReportError* reporter = (CMReportError*)Module1.@new(4);
        Module1.ConstructReportError(reporter);
        Assert.True(Module1.SetErrorReporter(manager, reporter));
        Assert.Same(Module1.GetReportError(reporter), Module1.GetCalKitManager(manager).ErrorReporter);

        // Setting true and then false makes each option change state, so a getter that ignores its
        // setter fails.
        foreach (bool state in new[] { true, false })
        {
            Assert.True(Module1.SetErrorsReportShorthandConnectorGenders(manager, state));
            Assert.Equal(state, Module1.GetErrorsReportShorthandConnectorGenders(manager));
            Assert.True(Module1.SetAllowXMLSaveOfECalKits(manager, state));
            Assert.Equal(state, Module1.GetAllowXMLSaveOfECalKits(manager));
            Assert.True(Module1.SetCalKitsKeyedWithVersionNumber(manager, state));
            Assert.Equal(state, Module1.GetCalKitsKeyedWithVersionNumber(manager));
        }
        Assert.True(Module1.SetMaximumIDNumberForStandards(manager, 37));
        Assert.Equal(37, Module1.GetMaximumIDNumberForStandards(manager));
        Assert.Empty(Module1.GetReportError(reporter).ErrorConditionQueue);
    }
}
