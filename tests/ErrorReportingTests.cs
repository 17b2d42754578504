/*
 * Checks that native error conditions given to a report-error object reach the managed reporter's
 * queue. It also checks that severity set on a native condition shows up on the queued managed
 * condition. Finally, replacing the conditions from a native three-element block replaces the
 * whole queue and raises its Limit to 3.
 */
using System.Linq;
using Agilent.CTD.Calibration;
using Xunit;

public unsafe class ErrorReportingTests
{
    /// <summary>
    /// A native CMErrorCondition: 8 bytes with the managed handle at offset 4.
    /// </summary>
    private static CMErrorCondition* Condition(byte* slot, string message)
    {
        // The managed handle is built at slot + 4; the first four bytes are left as Native.Block
        // zeroed them.
        Module1.ConstructObject((CMObject*)(slot + 4));
        Module1.SetHandleTarget((at*)(slot + 4), new ErrorCondition(message, ErrorEnumeration.Error, "test"));
        return (CMErrorCondition*)slot;
    }

    [Fact]
    public void ConditionsReachTheReporterQueue()
    {
        CMReportError* reporter = (CMReportError*)Native.Block(4);
        Module1.ConstructReportError(reporter);
        ReportError managed = Module1.GetReportError(reporter);

        CMErrorCondition* single = Condition((byte*)Native.Block(8), "single");
        Module1.AddErrorCondition(reporter, single);
        Assert.Equal(new[] { "single" }, managed.ErrorConditionQueue.Select(condition => condition.Message));

        // The severity is set through the native pointer but read from the managed queue, so the
        // change must reach the condition the queue holds.
        Module1.SetErrorSeverity(single, CMErrorCondition.EMErrorEnumeration.Critical);
        Assert.Equal(ErrorEnumeration.Critical, managed.ErrorConditionQueue.Single().Severity);
        Assert.Equal(CMErrorCondition.EMErrorEnumeration.Critical, Module1.GetErrorSeverity(single));

        // Three 8-byte conditions sit end to end, with condition i at elements + 8 * i.
        byte* elements = (byte*)Native.Block(24);
        for (int index = 0; index < 3; index++)
        {
            Condition(elements + 8 * index, "condition " + index);
        }
        // Word 1 gets the start and words 2 and 3 both get elements + 24, so the block describes
        // exactly three elements with no spare room.
        std.ik* vector = (std.ik*)Native.Block(20);
        ((int*)vector)[1] = (int)elements;
        ((int*)vector)[2] = ((int*)vector)[3] = (int)(elements + 24);
        // The Limit of 2 is below the three incoming conditions. The asserts expect
        // SetErrorConditions to raise it to 3 and to replace the earlier "single" condition.
        managed.ErrorConditionQueue.Limit = 2;
        Module1.SetErrorConditions(reporter, vector);
        Assert.Equal(3, managed.ErrorConditionQueue.Limit);
        Assert.Equal(new[] { "condition 0", "condition 1", "condition 2" }, managed.ErrorConditionQueue.Select(condition => condition.Message));
    }
}
