// Stand-in for the calibration engine assembly: replaces its hardware interfaces (callback, test set, ECal, noise tuner).
namespace Agilent.CTD.Calibration
{
    public interface ICallbackInterface
    {
    }

    public interface ITestsetInterface
    {
    }

    public interface ISimulateECal
    {
    }

    public class SimulatedECal : ISimulateECal
    {
    }

    public class ECalInterface
    {
        private ECalInterface()
        {
        }

        public static ECalInterface Instance { get; } = new ECalInterface();

        // Counts calls so a test can see that a release arrived.
        public int ReleaseCount { get; private set; }

        public void ReleaseAllECalInterfaces()
        {
            ReleaseCount++;
        }
    }

    public class NoiseTunerInterface
    {
        private NoiseTunerInterface()
        {
        }

        public static NoiseTunerInterface Instance { get; } = new NoiseTunerInterface();

        // Counts calls so a test can see that a release arrived.
        public int ReleaseCount { get; private set; }

        public void ReleaseAllNoiseTunerInterfaces()
        {
            ReleaseCount++;
        }
    }
}
