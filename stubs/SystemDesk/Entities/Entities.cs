// Stand-in for SystemDesk's API (SystemDesk, the host that loads the plug-in, is not available):
// the system model that the plug-in reads, built already analysed by the host's part.
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.Entities
{
    /// <summary>
    /// An element of the system model.
    /// </summary>
    public class EntityValue
    {
        public string Name { get; set; }

        /// <summary>
        /// Set when the element was deleted from the model while references to it remain.
        /// </summary>
        public bool IsDeleted { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The targets of a reference that may point to several elements.
    /// </summary>
    public class ReferenceList<T> : List<T> where T : EntityValue
    {
        public IEnumerable<T> AliveTargets
        {
            get { return this.Where(target => !target.IsDeleted); }
        }
    }
}

namespace torneTec.SystemDesk.Entities.Systems
{
    public class SystemValue : EntityValue
    {
    }
}

namespace torneTec.SystemDesk.Entities.Systems.ConnectionAnalysis
{
    public delegate void AnalyzeSystemDelegate(SystemValue system, ConnectionAnalyzer.AnalysisType analysisType);

    public static class ConnectionAnalyzer
    {
        public enum AnalysisType
        {
            DesignBaseAccess
        }

        /// <summary>
        /// SystemDesk derives the ports and triggerings of a system here. The stand-in's model is built
        /// already analysed (ports and triggerings set by the host's part), so this computes nothing.
        /// </summary>
        public static void AnalyzeSystem(SystemValue system, AnalysisType analysisType)
        {
        }
    }
}

namespace torneTec.SystemDesk.Entities.Topology
{
    public class EcuInstanceValue : EntityValue
    {
        public List<CommunicationConnectorValue> Connectors { get; } = new List<CommunicationConnectorValue>();

        public double ComProcessingPeriod { get; set; }
    }

    public class CommunicationConnectorValue : EntityValue
    {
        public EntityValue Owner { get; set; }

        public CommunicationControllerValue CommunicationController { get; set; }

        public PhysicalChannelValue Channel { get; set; }

        public List<Communication.FramePortValue> OutgoingFramePorts { get; } = new List<Communication.FramePortValue>();

        public List<Communication.FramePortValue> IncomingFramePorts { get; } = new List<Communication.FramePortValue>();

        public List<Communication.IPduPortValue> OutgoingIPduPorts { get; } = new List<Communication.IPduPortValue>();

        public List<Communication.IPduPortValue> IncomingIPduPorts { get; } = new List<Communication.IPduPortValue>();
    }

    public class CanCommunicationConnectorValue : CommunicationConnectorValue
    {
    }

    public class CommunicationControllerValue : EntityValue
    {
        public string Description { get; set; }

        public bool WakeUpByControllerSupported { get; set; }
    }

    public class CanCommunicationControllerValue : CommunicationControllerValue
    {
    }

    public class PhysicalChannelValue : EntityValue
    {
        public EntityValue Owner { get; set; }
    }

    public class CanClusterValue : EntityValue
    {
        /// <summary>
        /// Baud rate in bit/s.
        /// </summary>
        public long? Speed { get; set; }
    }
}

namespace torneTec.SystemDesk.Entities.Communication
{
    public enum CanAdressingModeType
    {
        Standard,
        Extended
    }

    public class FramePortValue
    {
        public ReferenceList<FrameTriggeringValue> FrameTriggerings { get; } = new ReferenceList<FrameTriggeringValue>();
    }

    public class IPduPortValue
    {
        public ReferenceList<IPduTriggeringValue> IPduTriggerings { get; } = new ReferenceList<IPduTriggeringValue>();
    }

    public class FrameTriggeringValue : EntityValue
    {
        public FrameValue Frame { get; set; }
    }

    public class CanFrameTriggeringValue : FrameTriggeringValue
    {
        public long Identifier { get; set; }

        public CanAdressingModeType CanAddressingMode { get; set; }
    }

    public class FrameValue : EntityValue
    {
        /// <summary>
        /// Length in bytes.
        /// </summary>
        public long FrameLength { get; set; }

        public List<PduToFrameMappingValue> PduToFrameMappings { get; } = new List<PduToFrameMappingValue>();
    }

    public class PduToFrameMappingValue
    {
        public PduValue Pdu { get; set; }
    }

    public class IPduTriggeringValue : EntityValue
    {
        public IPduValue IPdu { get; set; }
    }

    public class PduValue : EntityValue
    {
    }

    public class IPduValue : PduValue
    {
    }

    public class SignalIPduValue : IPduValue
    {
    }

    public class MultiplexedIPduValue : IPduValue
    {
    }

    public class DcmIPduValue : IPduValue
    {
    }

    public class NPduValue : IPduValue
    {
    }

    public class NmPduValue : PduValue
    {
    }
}

namespace torneTec.SystemDesk.Entities.SoftwareComponents
{
    /// <summary>
    /// The internal behavior of a basic software module's component.
    /// </summary>
    public class BswInternalBehaviorValue : EntityValue
    {
    }
}
