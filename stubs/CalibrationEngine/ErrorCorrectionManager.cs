// Stand-in for the calibration engine assembly: replaces its error correction manager.
using System.Collections.Generic;
using Agilent.CTD.Calibration.ConnectionList;
using Agilent.CTD.Utility;

namespace Agilent.CTD.Calibration
{
    public class ErrorCorrectionManager
    {
        public const double DefaultReferenceImpedance = 50.0;

        private const string SourcePrefix = "ErrorCorrectionManager.";

        private readonly List<Connection> connections = new List<Connection>();
        private readonly HashSet<int> stimulusIDsWithCalStrategies = new HashSet<int>();
        private readonly Dictionary<int, string[]> calStandardSelections = new Dictionary<int, string[]>();
        private readonly HashSet<(int SourcePort, int DestinationPort, int SourceStimulus)> switchCorrections =
            new HashSet<(int SourcePort, int DestinationPort, int SourceStimulus)>();

        private int? initializedStimulusID;
        private string[] initializedCalKits = new string[0];
        private int[] initializedPorts = new int[0];
        private bool useEnhancedDelayEstimation;

        public ErrorCorrectionManager()
        {
        }

        public ReportError ErrorReporter { get; set; } = new ReportError();

        public bool InitConnectionsWithPreMeasure { get; set; }

        public int DeltaAverageFactor { get; set; }

        public bool IncludeSingleEndedMeas { get; set; }

        public bool ReleaseMMS4LibCalibratorAfterCal { get; set; }

        public object MMS4LibObject { get; set; }

        public Connection VnaSystem { get; set; }

        public double ReferenceImpedance { get; set; } = DefaultReferenceImpedance;

        public List<string> OnePortCalStrategyPriority { get; set; } = new List<string>();

        public List<string> TwoPortCalStrategyPriority { get; set; } = new List<string>();

        public List<string> TwoPortECalStrategyPriority { get; set; } = new List<string>();

        public Set<string> TwoPortCalsDualReflectometerOnly { get; set; } = new Set<string>(new string[0]);

        public bool UsingUncertainties { get; private set; }

        public ICallbackInterface Callback { get; private set; }

        public ITestsetInterface TestsetInterface { get; private set; }

        // One connection per logical port; each needs one trigger per cal kit handed in.
        public bool InitializeCalibration(int stimulusSettingsID, string[] calKits, int[] logicalPorts)
        {
            Validate("InitializeCalibration", calKits, logicalPorts, 1);
            initializedStimulusID = stimulusSettingsID;
            initializedCalKits = (string[])calKits.Clone();
            initializedPorts = (int[])logicalPorts.Clone();
            connections.Clear();
            foreach (int port in logicalPorts)
            {
                connections.Add(NewConnection(port, calKits.Length));
            }
            return true;
        }

        public int GetConnectionListSize()
        {
            return connections.Count;
        }

        public bool AreMeasurementsComplete()
        {
            return connections.Count > 0 && connections.TrueForAll(c => c.MeasurementsComplete);
        }

        public bool AreMeasurementsComplete(int connListIndex)
        {
            return connections[connListIndex].MeasurementsComplete;
        }

        public bool SetMeasurementsComplete(int connListIndex)
        {
            Connection connection = connections[connListIndex];
            connection.TriggersCompleted = connection.TriggersRequired;
            connection.MeasurementsComplete = true;
            return true;
        }

        public bool SetMeasurementTriggersComplete(int connListIndex)
        {
            Connection connection = connections[connListIndex];
            if (connection.TriggersCompleted < connection.TriggersRequired)
            {
                connection.TriggersCompleted++;
            }
            connection.MeasurementsComplete = connection.TriggersCompleted >= connection.TriggersRequired;
            return true;
        }

        public int GetMinNumberOfTriggersRequiredForConnection(int connListIndex)
        {
            return connections[connListIndex].TriggersRequired;
        }

        public int GetNumberOfTriggersCompletedForConnection(int connListIndex)
        {
            return connections[connListIndex].TriggersCompleted;
        }

        public void ResetConnectionMeasurements(int connListIndex)
        {
            Connection connection = connections[connListIndex];
            connection.TriggersCompleted = 0;
            connection.MeasurementsComplete = false;
        }

        public bool IsConnectionMultistate(int connListIndex)
        {
            return connections[connListIndex].TriggersRequired > 1;
        }

        public bool SetConnectionPreMeasureState(int connListIndex, bool state)
        {
            connections[connListIndex].PreMeasureState = state;
            return true;
        }

        public bool SetStandardOrientationFromConnection(int connListIndex)
        {
            // The indexer throws for a missing connection; an existing one always succeeds here.
            return connections[connListIndex] != null;
        }

        public bool ClearConnList()
        {
            connections.Clear();
            return true;
        }

        // The sequence draws its standards from the initialized cal kits, which are kept as the
        // selection for this stimulus.
        public bool ComputeCalibrationSequence(int stimSettingsID)
        {
            CheckStimulus("ComputeCalibrationSequence", stimSettingsID);
            calStandardSelections[stimSettingsID] = (string[])initializedCalKits.Clone();
            stimulusIDsWithCalStrategies.Add(stimSettingsID);
            return true;
        }

        public bool ComputeErrorTerms(int stimSettingsID)
        {
            CheckStimulus("ComputeErrorTerms", stimSettingsID);
            if (!AreMeasurementsComplete())
            {
                throw Fail("ComputeErrorTerms", "Error terms cannot be computed before all measurements are complete.");
            }
            stimulusIDsWithCalStrategies.Add(stimSettingsID);
            return true;
        }

        public bool RemoveCalStrategies(int stimSettingsID)
        {
            return stimulusIDsWithCalStrategies.Remove(stimSettingsID);
        }

        public void RemoveAllCalStrategies()
        {
            stimulusIDsWithCalStrategies.Clear();
        }

        public void RemoveCalStandardSelections(int stimSettingsID)
        {
            calStandardSelections.Remove(stimSettingsID);
        }

        public void SetUncertaintyMode(bool state)
        {
            UsingUncertainties = state;
        }

        public bool SetUseEnhancedDelayEstimation(bool useEDE)
        {
            useEnhancedDelayEstimation = useEDE;
            return true;
        }

        public bool GetUseEnhancedDelayEstimation()
        {
            return useEnhancedDelayEstimation;
        }

        public void InitializeCallback(ICallbackInterface callbackInterface)
        {
            Callback = callbackInterface;
        }

        public void InitializeTestsetInterface(ITestsetInterface testsetInterface)
        {
            TestsetInterface = testsetInterface;
        }

        public void ComputeSwitchMatchCorrection(int sourcePortID, int switchID, int sourceStimSettingsID, int destinationPortID, int destinationStimSettingsID)
        {
            switchCorrections.Add((sourcePortID, destinationPortID, sourceStimSettingsID));
        }

        public bool IsSwitchCorrectionAvailable(int logicalPort, int logicalPairPort, int stimulusSettingsID)
        {
            return switchCorrections.Contains((logicalPort, logicalPairPort, stimulusSettingsID))
                || switchCorrections.Contains((logicalPairPort, logicalPort, stimulusSettingsID));
        }

        public bool GetValidatedListOfCalMethods(int[] logicalPorts, string[] calKits, int stimulusSettingsID, ref string[] calMethods)
        {
            Validate("GetValidatedListOfCalMethods", calKits, logicalPorts, 1);
            calMethods = StrategiesFor(logicalPorts.Length);
            return true;
        }

        public bool GetValidatedListOfCalMethods(int[] logicalPorts, string[] calKits, Connection baseConnection, int stimulusSettingsID, bool switchCorrectionAvailable, ref string[] calMethods)
        {
            Validate("GetValidatedListOfCalMethods", calKits, logicalPorts, 1);
            calMethods = StrategiesFor(logicalPorts.Length);
            return true;
        }

        // J is built for the second port handed in and I for the first.
        public void GetAdapterRemovalBaseConnections(string[] calKits, int[] logicalPorts, int stimulusSettingsID, ref Connection baseConnectionWithAdapterOnPortJ, ref Connection baseConnectionWithAdapterOnPortI)
        {
            Validate("GetAdapterRemovalBaseConnections", calKits, logicalPorts, 2);
            baseConnectionWithAdapterOnPortJ = NewConnection(logicalPorts[1], calKits.Length);
            baseConnectionWithAdapterOnPortI = NewConnection(logicalPorts[0], calKits.Length);
        }

        public bool GetPortZ0(int stimSettingsID, int logicalPort, ref double z0)
        {
            if (initializedStimulusID != stimSettingsID || System.Array.IndexOf(initializedPorts, logicalPort) < 0)
            {
                return false;
            }
            z0 = ReferenceImpedance;
            return true;
        }

        public bool GetMinimumAndMaximumPossibleCalibrationFrequencies(int stimSettingsID, bool useDelayCalPathsOnly, ref double minFreqHz, ref double maxFreqHz)
        {
            // No frequency data is ever handed to this stand-in, so there is no range to report.
            return false;
        }

        public bool UpdateConnectionListStandardsFromCalKits()
        {
            return connections.Count > 0;
        }

        public bool AppendConnection(ErrorCorrectionManager errorCorrectionManager, int connListIndex, bool deepCopy)
        {
            Connection source = errorCorrectionManager.connections[connListIndex];
            connections.Add(deepCopy ? new Connection(source) : source);
            return true;
        }

        public void AppendConnectionList(ErrorCorrectionManager errorCorrectionManager, bool deepCopy)
        {
            // Copied first so that appending a manager to itself terminates.
            foreach (Connection source in errorCorrectionManager.connections.ToArray())
            {
                connections.Add(deepCopy ? new Connection(source) : source);
            }
        }

        private Connection NewConnection(int logicalPort, int triggersRequired)
        {
            return new Connection
            {
                LogicalPort = logicalPort,
                TriggersRequired = triggersRequired,
                PreMeasureState = InitConnectionsWithPreMeasure
            };
        }

        private string[] StrategiesFor(int portCount)
        {
            List<string> strategies = portCount == 1 ? OnePortCalStrategyPriority : TwoPortCalStrategyPriority;
            return strategies == null ? new string[0] : strategies.ToArray();
        }

        private void Validate(string member, string[] calKits, int[] logicalPorts, int minimumPorts)
        {
            if (calKits == null || calKits.Length == 0)
            {
                throw Fail(member, "No cal kits were given.");
            }
            if (logicalPorts == null || logicalPorts.Length < minimumPorts)
            {
                throw Fail(member, minimumPorts == 1
                    ? "No logical ports were given."
                    : "At least " + minimumPorts + " logical ports are needed.");
            }
        }

        private void CheckStimulus(string member, int stimSettingsID)
        {
            if (initializedStimulusID == null)
            {
                throw Fail(member, "The calibration has not been initialized.");
            }
            if (initializedStimulusID.Value != stimSettingsID)
            {
                throw Fail(member, "Stimulus settings ID " + stimSettingsID + " does not match the initialized ID " + initializedStimulusID.Value + ".");
            }
        }

        // Queues the condition on this manager's reporter and returns it for the caller to throw.
        private ErrorCondition Fail(string member, string message)
        {
            var condition = new ErrorCondition(message, ErrorEnumeration.Error, SourcePrefix + member);
            ErrorReporter?.ErrorConditionQueue.Enqueue(condition);
            return condition;
        }
    }
}
