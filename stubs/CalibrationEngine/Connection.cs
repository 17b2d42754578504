// Stand-in for the calibration engine assembly: replaces its connection list entry (Connection).
using Agilent.CTD.Calibration.CalStandard;

namespace Agilent.CTD.Calibration.ConnectionList
{
    public class Connection : CompositeDevice
    {
        public Connection()
        {
            TriggersRequired = 1;
        }

        // Copies topology and calibration state; the bridge's object copy looks for this constructor.
        public Connection(Connection other)
            : base(other)
        {
            LogicalPort = other.LogicalPort;
            MeasurementsComplete = other.MeasurementsComplete;
            TriggersRequired = other.TriggersRequired;
            TriggersCompleted = other.TriggersCompleted;
            PreMeasureState = other.PreMeasureState;
        }

        public int LogicalPort { get; set; }

        public bool MeasurementsComplete { get; set; }

        public int TriggersRequired { get; set; }

        public int TriggersCompleted { get; set; }

        public bool PreMeasureState { get; set; }
    }
}
