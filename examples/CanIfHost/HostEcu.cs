/*
 * Builds an ECU model on one CAN channel, together with its ECU configuration, for a host program
 * to hand to the CanIf plug-in. The constructor creates the ECU, a cluster channel and one module
 * configuration per given name. AddController attaches connectors to that shared channel, and
 * AddFrame and AddIPdu add frame and IPdu ports to a connector. AddFrame also records each framed
 * PDU's direction, which UpdateEcuC later reads to create global PDUs in EcuC and fill the IPdu
 * routing table, so frames must be added before UpdateEcuC runs. UnlinkIPduPaths rebuilds the
 * routing table's paths after that.
 */
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Entities.EcuConfigurations.Core;
using torneTec.SystemDesk.Entities.Systems;
using torneTec.SystemDesk.Entities.Topology;
using torneTec.SystemDesk.Libraries.EcuConfigurationServices.WrapperEntityImportExport;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.torneTec_Sim_3_2_1.EcuC;

namespace CanIfHost
{
    /// <summary>
    /// The host's part: an ECU on one CAN cluster, built in the SystemDesk stand-in, with its ECU configuration.
    /// </summary>
    public class HostEcu
    {
        #region Fields

        /// <summary>
        /// Length given to every frame; UpdateEcuC multiplies it by eight for each global PDU's
        /// PduLength, so 8 * 8 = 64.
        /// </summary>
        private const long FrameLength = 8;

        /// <summary>
        /// A single channel shared by every connector that AddController creates, so all
        /// controllers sit on the same cluster.
        /// </summary>
        private readonly PhysicalChannelValue channel;
        /// <summary>
        /// Direction of each PDU placed in a frame, true when sent, filled by AddFrame and read by
        /// UpdateEcuC. A PDU added again overwrites its earlier direction, and a PDU added only
        /// through AddIPdu never appears here.
        /// </summary>
        private readonly Dictionary<PduValue, bool> sentPdus = new Dictionary<PduValue, bool>();

        #endregion

        #region Properties

        public EcuInstanceValue Ecu { get; private set; }

        public EcuConfiguration EcuConfiguration { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// An ECU with the given module configurations (CanIf, SchM, EcuC, Com, ...) on a CAN cluster of the given speed.
        /// </summary>
        public HostEcu(double comProcessingPeriod, long speed, params string[] moduleNames)
        {
            Ecu = new EcuInstanceValue { Name = "Ecu", ComProcessingPeriod = comProcessingPeriod };
            channel = new PhysicalChannelValue { Name = "CanChannel", Owner = new CanClusterValue { Name = "CanCluster", Speed = speed } };
            EcuConfiguration = new EcuConfiguration(Ecu, new SystemValue { Name = "System" });
            foreach (string name in moduleNames)
            {
                // SchM alone gets the first package prefix, and every other name, known or not,
                // gets the second; the module name is then appended to the prefix.
                string package = name == "SchM" ? "/torneTec/" : "/torneTec_Sim/";
                // The configuration object is not kept here; Module later finds it by name in
                // EcuConfiguration.Modules.
                new ModuleConfiguration(EcuConfiguration, name, package + name) { ImplementationRef = "/Implementations/" + name + "_Impl" };
            }
        }

        public ModuleConfiguration Module(string name)
        {
            // First throws when no module has the name; with duplicate names the earliest one
            // wins.
            return EcuConfiguration.Modules.First(m => m.Name == name);
        }

        public CanCommunicationConnectorValue AddController(string name, bool wakeUpSupported)
        {
            // Each call makes a new controller and connector on the shared channel; AddFrame and
            // AddIPdu take the returned connector.
            CanCommunicationControllerValue controller = new CanCommunicationControllerValue
            {
                Name = name,
                Description = "CAN controller " + name,
                WakeUpByControllerSupported = wakeUpSupported
            };
            CanCommunicationConnectorValue connector = new CanCommunicationConnectorValue
            {
                Name = name + "_Connector",
                Owner = Ecu,
                CommunicationController = controller,
                Channel = channel
            };
            Ecu.Connectors.Add(connector);
            return connector;
        }

        /// <summary>
        /// A frame of 8 bytes carrying the PDUs, sent or received by the connector under the given CAN id.
        /// </summary>
        public CanFrameTriggeringValue AddFrame(CanCommunicationConnectorValue connector, bool sent, long identifier,
            CanAdressingModeType addressingMode, params PduValue[] pdus)
        {
            // The frame is named after the first PDU, so at least one PDU must be passed or
            // pdus[0] throws; for example, a frame carrying EngineStatus becomes
            // Frame_EngineStatus.
            FrameValue frame = new FrameValue { Name = "Frame_" + pdus[0].Name, FrameLength = FrameLength };
            CanFrameTriggeringValue triggering = new CanFrameTriggeringValue
            {
                Name = frame.Name + "_Triggering",
                Frame = frame,
                Identifier = identifier,
                CanAddressingMode = addressingMode
            };
            // Each frame gets its own port holding its one triggering, added to the outgoing or
            // incoming side by direction.
            FramePortValue framePort = new FramePortValue();
            framePort.FrameTriggerings.Add(triggering);
            (sent ? connector.OutgoingFramePorts : connector.IncomingFramePorts).Add(framePort);
            foreach (PduValue pdu in pdus)
            {
                frame.PduToFrameMappings.Add(new PduToFrameMappingValue { Pdu = pdu });
                // Only IPdus also get an IPdu port, added through AddIPdu with the same direction;
                // other PDUs are only mapped into the frame.
                if (pdu is IPduValue)
                {
                    AddIPdu(connector, sent, (IPduValue)pdu);
                }
                sentPdus[pdu] = sent;
            }
            return triggering;
        }

        /// <summary>
        /// An IPdu on an IPdu port of the connector.
        /// </summary>
        public void AddIPdu(CanCommunicationConnectorValue connector, bool sent, IPduValue pdu)
        {
            IPduPortValue ipduPort = new IPduPortValue();
            ipduPort.IPduTriggerings.Add(new IPduTriggeringValue { Name = pdu.Name + "_Triggering", IPdu = pdu });
            (sent ? connector.OutgoingIPduPorts : connector.IncomingIPduPorts).Add(ipduPort);
        }

        /// <summary>
        /// The host's EcuC update: writes a global PDU for each PDU in a frame through the EcuC definition,
        /// and maps each PDU to its IPdu path in the routing table.
        /// </summary>
        public void UpdateEcuC()
        {
            ModuleConfiguration ecuC = Module("EcuC");
            IEcuC ecuCWrapper = EntityImport.Import<IEcuC>(ecuC);
            // An existing PduCollection container is reused, so calling UpdateEcuC again updates
            // it rather than adding a second one; the same holds for each named Pdu below.
            IPduCollection collection = ecuCWrapper.PduCollection.GetContainerByName("PduCollection")
                ?? ecuCWrapper.PduCollection.AddNew("PduCollection");
            Dictionary<PduValue, string> globalPduNames = new Dictionary<PduValue, string>();
            foreach (PduValue pdu in sentPdus.Keys)
            {
                IPdu globalPdu = collection.Pdu.GetContainerByName(pdu.Name) ?? collection.Pdu.AddNew(pdu.Name);
                globalPdu.PduLength = FrameLength * 8;
                // The wrapper's string form is kept per PDU and later passed to FindContainer to
                // get the global PDU container for its path.
                globalPduNames.Add(pdu, globalPdu.ToString());
            }
            // Export runs before the routing table is built, because the paths below look up the
            // written containers through EcuConfiguration by the names gathered above.
            EntityExport.Export(ecuC, ecuCWrapper);

            // The whole dictionary is replaced, so paths from an earlier call are dropped.
            EcuConfiguration.IPduRoutingTable.IPduPathDictionary = new Dictionary<PduValue, List<IPduPath>>();
            foreach (KeyValuePair<PduValue, bool> pdu in sentPdus)
            {
                // Dcm IPdus go to Dcm and all others to Com. A sent PDU has that module as source
                // and None as destination, and a received one is the reverse; for example,
                // DiagRequest, which is received, gets source None and destination Dcm.
                ComStackModuleType upperModule = pdu.Key is DcmIPduValue ? ComStackModuleType.Dcm : ComStackModuleType.Com;
                IPduPath path = new IPduPath
                {
                    GlobalPdu = EcuConfiguration.FindContainer(globalPduNames[pdu.Key]),
                    SourceModule = pdu.Value ? upperModule : ComStackModuleType.None,
                    DestModules = pdu.Value ? ComStackModuleType.None : upperModule
                };
                EcuConfiguration.IPduRoutingTable.IPduPathDictionary.Add(pdu.Key, new List<IPduPath> { path });
            }
        }

        /// <summary>
        /// New IPdu paths, as after a CanIf configuration was imported from a file: the same PDUs, directions and modules,
        /// linked to no container.
        /// </summary>
        public void UnlinkIPduPaths()
        {
            foreach (List<IPduPath> paths in EcuConfiguration.IPduRoutingTable.IPduPathDictionary.Values)
            {
                // An indexed loop is used because each list slot is replaced in place with a new
                // path.
                for (int i = 0; i < paths.Count; ++i)
                {
                    // Only these four values carry over; every other member of the new path keeps
                    // the value a fresh IPduPath has.
                    paths[i] = new IPduPath
                    {
                        GlobalPdu = paths[i].GlobalPdu,
                        Direction = paths[i].Direction,
                        SourceModule = paths[i].SourceModule,
                        DestModules = paths[i].DestModules
                    };
                }
            }
        }

        #endregion
    }
}
