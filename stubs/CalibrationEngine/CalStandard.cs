// Stand-in for the calibration engine assembly: replaces its cal standard types (Connector, CompositeDevice).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Agilent.CTD.Calibration.CalStandard
{
    public class Connector
    {
        public Connector(string connectorType, string gender)
        {
            ConnectorType = connectorType.Trim();
            Gender = gender.Trim().ToLowerInvariant();
        }

        public string ConnectorType { get; }

        public string Gender { get; }

        public bool connectorsMate(Connector other)
        {
            return ConnectorType == other.ConnectorType && Gender != other.Gender;
        }
    }

    public class CompositeDevice
    {
        private Dictionary<int, Connector> portConnectors = new Dictionary<int, Connector>();

        public CompositeDevice()
        {
        }

        protected CompositeDevice(CompositeDevice other)
        {
            // Connectors are immutable, so sharing them between copies is safe.
            portConnectors = new Dictionary<int, Connector>(other.portConnectors);
        }

        // Each entry is "<logical port>:<connector type>:<gender>", e.g. "1:3.5 mm:male", with gender
        // male or female; one entry per port. A malformed entry throws and keeps the old topology.
        public void setTopology(string[] topology)
        {
            var parsed = new Dictionary<int, Connector>();
            foreach (string entry in topology)
            {
                string[] parts = entry.Split(':');
                int port;
                if (parts.Length != 3
                    || !int.TryParse(parts[0].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out port))
                {
                    throw new ArgumentException("Malformed topology entry '" + entry + "'.", nameof(topology));
                }
                parsed[port] = new Connector(parts[1], parts[2]);
            }
            portConnectors = parsed;
        }

        public Connector getFreePortConnector(int logicalPort)
        {
            Connector connector;
            return portConnectors.TryGetValue(logicalPort, out connector) ? connector : null;
        }
    }
}
