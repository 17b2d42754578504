// Stand-in for the calibration engine assembly: replaces its cal kit manager singleton.
namespace Agilent.CTD.Calibration
{
    public class CalKitManager
    {
        private CalKitManager()
        {
        }

        public static CalKitManager Instance { get; } = new CalKitManager();

        public ReportError ErrorReporter { get; set; } = new ReportError();

        public bool ErrorsReportShorthandConnectorGenders { get; set; }

        public bool AllowXMLSaveOfECalKits { get; set; }

        public bool CalKitsKeyedWithVersionNumber { get; set; }

        public int MaximumIDNumberForStandards { get; set; }
    }
}
