// Stand-in for the calibration engine assembly: replaces its error types (ErrorEnumeration, ErrorCondition, ReportError).
using System;
using Agilent.CTD.Utility;

namespace Agilent.CTD.Calibration
{
    // The order matters: the bridge casts these values to and from a native enum.
    public enum ErrorEnumeration
    {
        Error,
        Critical
    }

    public class ErrorCondition : Exception
    {
        public ErrorCondition(string message, ErrorEnumeration severity, string source)
            : base(message)
        {
            Severity = severity;
            Source = source;
        }

        public ErrorEnumeration Severity { get; set; }
    }

    public class ReportError
    {
        public LimitedQueue<ErrorCondition> ErrorConditionQueue { get; } = new LimitedQueue<ErrorCondition>();
    }
}
