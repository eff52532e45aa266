/*
 * Builds the CanIf module configuration of one ECU from its system description. It also links the
 * generated PDU configurations into the ECU's IPdu routing table and registers a CanIf exclusive
 * area with the schedule manager. UpdateCanIfConfiguration runs a connection analysis and walks
 * every CAN connector of the ECU. For each connector it fills controller, HTH/HRH and TX/RX PDU
 * containers in the CanIf wrapper. It then numbers those containers, exports the wrapper into the
 * ECU configuration and attaches the exported PDU containers to their routing paths.
 * UpdateIPduPathsAfterImport repeats only the last linking step, working from an already existing
 * CanIf module configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Entities;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Entities.EcuConfigurations.Core;
using torneTec.SystemDesk.Entities.Systems;
using torneTec.SystemDesk.Entities.Systems.ConnectionAnalysis;
using torneTec.SystemDesk.Entities.Topology;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.Libraries.BSWPluginBase;
using torneTec.SystemDesk.Libraries.EcuConfigurationServices.WrapperEntityImportExport;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.torneTec_Sim_3_2_1.CanIf;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.torneTec_3_2_1.SchM;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Exceptions;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Messages;

namespace torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Internal
{
    /// <summary>
    /// Each public static entry point builds its own instance through the private constructor and
    /// an object initializer. The fields therefore hold the state of a single run and are filled in
    /// a fixed order: ecu and configuration first, then the wrapper, then the collected maps.
    /// </summary>
    public class CanIfConfigPlugin
    {
        #region Constants

        /// <summary>
        /// SchM instance literal used both to recognise an existing CanIf instance configuration
        /// and to tag a newly created one.
        /// </summary>
        private const string CanIfInstanceLiteral = "CANIF_INSTANCE";

        #endregion

        #region Fields
        /*--------------------------------------------------------------------------------------------------------*/

        private ICanIf canIfWrapper;
        /// <summary>
        /// Only set by the CanIf update entry point; the after-import path leaves it null and never
        /// reaches the SchM code.
        /// </summary>
        private ISchM schMWrapper;

        /// <summary>
        /// Comes from an "as" cast of the configuration owner, so it is null when the owner is not
        /// an EcuInstanceValue. The connector loop dereferences it without a check.
        /// </summary>
        private EcuInstanceValue ecu;
        private EcuConfiguration ecuConfiguration;
        /// <summary>
        /// Created once in the constructor; the interactive flag decides how submitted error and
        /// warning messages are delivered.
        /// </summary>
        private readonly MessageWrapper messageWrapper;

        /// <summary>
        /// Name of the CanIf init configuration, remembered so the exported container with the same
        /// name can be found again after export.
        /// </summary>
        private string initConfigurationName;
        /// <summary>
        /// One entry per communication controller, even when several connectors share a controller.
        /// This lets the connectors reuse one controller container and one HTH/HRH pair.
        /// </summary>
        private Dictionary<CommunicationControllerValue, ControllerSettings> controllers;
        /// <summary>
        /// Filled while RX PDU containers are built and consumed after export, where each exported
        /// container is set as the source of its path. A PDU config that appears again keeps its
        /// first path.
        /// </summary>
        private Dictionary<ICanIfRxPduConfig, IPduPath> rxPduList;
        /// <summary>
        /// TX counterpart of rxPduList; after export each exported container is added as a
        /// destination of its path.
        /// </summary>
        private Dictionary<ICanIfTxPduConfig, IPduPath> txPduList;

        /// <summary>
        /// These flags record which upper modules exist in the ECU configuration. IncludePdu reads
        /// them to decide whether a PDU of a given kind gets a CanIf container.
        /// </summary>
        private bool comAvailable;
        private bool ipdumAvailable;
        private bool dcmAvailable;
        private bool canTpAvailable;
        private bool nmAvailable;

        /// <summary>
        /// Optional hook run before the connectors are read; a null value skips the analysis.
        /// </summary>
        private AnalyzeSystemDelegate connectionAnalysisMethod;

        /*--------------------------------------------------------------------------------------------------------*/
        #endregion

        #region Methods
        /*--------------------------------------------------------------------------------------------------------*/
        private CanIfConfigPlugin(bool runsInteractive)
        {
            // Interactive mode is chosen by comparing the plugin message mode with Interactive;
            // every other mode counts as non-interactive.
            messageWrapper = new MessageWrapper(runsInteractive);
        }

        /// <summary>
        /// Updates a given ECU configuration.
        /// </summary>
        public static void UpdateCanIfConfiguration(EcuConfiguration ecuConfiguration, ICanIf canIf,
            ISchM schM, PluginMessageMode mode)
        {
            // A null CanIf wrapper makes the whole call a no-op, including the SchM export below.
            if (canIf != null)
            {
                // The instance is used for this single call and then dropped; only the wrapper
                // objects and the ECU configuration keep the results.
                new CanIfConfigPlugin(mode == PluginMessageMode.Interactive)
                    {
                        connectionAnalysisMethod = ConnectionAnalyzer.AnalyzeSystem,
                        ecu = ecuConfiguration.Owner as EcuInstanceValue,
                        ecuConfiguration = ecuConfiguration,
                        schMWrapper = schM
                    }.UpdateCanIfConfiguration(canIf);

                // The SchM export runs after the CanIf update, so it carries the exclusive area
                // written there. It also runs when the update stopped early on an outdated
                // configuration. The module is found by the suffix of its definition reference.
                ModuleConfiguration schMModuleConfiguration = ecuConfiguration.Modules.FirstOrDefault(
                    m => m.DefinitionReference.EndsWith("/SchM", StringComparison.InvariantCulture));
                if (schMModuleConfiguration != null)
                {
                    EntityExport.Export(schMModuleConfiguration, schM);
                }
            }
        }

        /// <summary>
        /// Order matters: the PDU maps and the init configuration name are filled by
        /// InternalUpdateCanIfConfiguration. UpdateIPduPaths relies on them after exporting, and
        /// the SchM step needs canIfWrapper assigned.
        /// </summary>
        private void UpdateCanIfConfiguration(ICanIf canIf)
        {
            if (canIf == null)
            {
                throw new ArgumentNullException("canIf");
            }

            // A missing path dictionary means the routing table was never built for this
            // configuration. Nothing is changed, and only an outdated-configuration error is
            // reported.
            if (ecuConfiguration.IPduRoutingTable.IPduPathDictionary == null)
            {
                messageWrapper.Submit(new EcuCConfigurationOutdatedErrorMessage());
                return;
            }

            canIfWrapper = canIf;

            // Marks CanIf as a used module in the routing table before any path is touched, even
            // when no CAN connector exists.
            ecuConfiguration.IPduRoutingTable.UsedModules
                |= ComStackModuleType.CanIf;

            if (connectionAnalysisMethod != null)
            {
                // The analysis runs on the owning system with design-base access before connectors
                // and ports are read below.
                connectionAnalysisMethod.Invoke(ecuConfiguration.OwnerSystemValue, ConnectionAnalyzer.AnalysisType.DesignBaseAccess);
            }

            InternalUpdateCanIfConfiguration();

            UpdateSchMExclusiveArea();

            UpdateIPduPaths();
        }

        /// <summary>
        /// Core pass: detects available modules and guarantees one HOH container. It builds
        /// controller and PDU containers per CAN connector, then renumbers all containers and
        /// writes counts and the general settings.
        /// </summary>
        private void InternalUpdateCanIfConfiguration()
        {
            // Each check is a case-sensitive suffix match on the module definition reference, e.g.
            // a reference ending in "/Com" sets comAvailable.
            comAvailable = ecuConfiguration.Modules.Any(m => m.DefinitionReference.EndsWith("/Com", StringComparison.InvariantCulture));
            ipdumAvailable = ecuConfiguration.Modules.Any(m => m.DefinitionReference.EndsWith("/IpduM", StringComparison.InvariantCulture));
            dcmAvailable = ecuConfiguration.Modules.Any(m => m.DefinitionReference.EndsWith("/Dcm", StringComparison.InvariantCulture));
            canTpAvailable = ecuConfiguration.Modules.Any(m => m.DefinitionReference.EndsWith("/CanTp", StringComparison.InvariantCulture));
            nmAvailable = ecuConfiguration.Modules.Any(m => m.DefinitionReference.EndsWith("/Nm", StringComparison.InvariantCulture));

            // Fresh maps for every run, so paths from a previous call never leak into the linking
            // step.
            rxPduList = new Dictionary<ICanIfRxPduConfig, IPduPath>();
            txPduList = new Dictionary<ICanIfTxPduConfig, IPduPath>();

            ICanIfInitConfiguration initConfig = canIfWrapper.CanIfInitConfiguration;
            initConfigurationName = initConfig.GetName();
            // CanIf keeps at least one HOH container; when none exists one is created, and all
            // HTH/HRH containers of every controller go into the first one.
            if (initConfig.CanIfInitHohConfig.Count < 1)
            {
                initConfig.CanIfInitHohConfig.AddNew("CanIfInitHohConfig");
            }
            ICanIfInitHohConfig initHohConfig = initConfig.CanIfInitHohConfig[0];
            controllers = new Dictionary<CommunicationControllerValue, ControllerSettings>();
            // The three synchronized lists wrap the controller, TX PDU and RX PDU containers so
            // that containers can be created or reused by name. They stay alive for the whole
            // connector loop and are disposed before the IDs are assigned.
            using (SynchronizedContainerList<ICanIfControllerConfig> configList = new SynchronizedContainerList<ICanIfControllerConfig>(canIfWrapper.CanIfControllerConfig))
            using (SynchronizedContainerList<ICanIfTxPduConfig> txPduConfigs = new SynchronizedContainerList<ICanIfTxPduConfig>(initConfig.CanIfTxPduConfig))
            using (SynchronizedContainerList<ICanIfRxPduConfig> rxPduConfigs = new SynchronizedContainerList<ICanIfRxPduConfig>(initConfig.CanIfRxPduConfig))
            {
                // Connectors without a controller skip the controller step;
                // UpdateInitConfiguration then returns early for them as well, because no settings
                // entry exists.
                foreach (CanCommunicationConnectorValue connector in ecu.Connectors.OfType<CanCommunicationConnectorValue>())
                {
                    if (connector.CommunicationController != null)
                    {
                        UpdateControllerConfiguration(configList, connector);
                    }
                    UpdateInitConfiguration(initHohConfig, txPduConfigs, rxPduConfigs, connector);
                }
            }

            // Assign IDs (must not be done while iterating above):

            for (int i = 0; i < initConfig.CanIfTxPduConfig.Count; ++i)
            {
                initConfig.CanIfTxPduConfig[i].CanIfCanTxPduId = i;
            }
            for (int i = 0; i < initConfig.CanIfRxPduConfig.Count; ++i)
            {
                initConfig.CanIfRxPduConfig[i].CanIfCanRxPduId = i;
            }
            for (int i = 0; i < canIfWrapper.CanIfControllerConfig.Count; ++i)
            {
                canIfWrapper.CanIfControllerConfig[i].CanIfCtrlId = i;
            }
            // The counts are taken after the loop, so they include containers created in this run
            // as well as any kept from before.
            initConfig.CanIfNumberOfCanRxPduIds = initConfig.CanIfRxPduConfig.Count;
            initConfig.CanIfNumberOfCanTXPduIds = initConfig.CanIfTxPduConfig.Count;
            initConfig.CanIfNumberOfDynamicCanTXPduIds = 0;

            // One CAN hardware unit is declared per controller container and one TX buffer per TX
            // PDU container.
            SetCanIfPublicConfiguration(canIfWrapper.CanIfControllerConfig.Count);
            SetCanIfPrivateConfiguration(initConfig.CanIfTxPduConfig.Count);
        }

        /// <summary>
        /// Creates or reuses the controller container named after the controller and copies wake-up
        /// support, description, channel name and cluster baud rate into it. It then registers the
        /// controller's settings for later HTH/HRH lookup.
        /// </summary>
        private void UpdateControllerConfiguration(SynchronizedContainerList<ICanIfControllerConfig> configList,
            CommunicationConnectorValue connectorValue)
        {
            CommunicationControllerValue controller = connectorValue.CommunicationController;

            ICanIfControllerConfig controllerConfig = configList.CreateOrGetContainer(controller.Name);
            controllerConfig.CanIfCtrlWakeupSupport = controller.WakeUpByControllerSupported;
            controllerConfig.Description = controller.Description;
            if (connectorValue.Channel != null)
            {
                controllerConfig.CanIfCtrlConnectedChannelName = connectorValue.Channel.Name;
                // The channel owner is cast directly, so a channel whose owner is not a CAN
                // cluster throws an invalid cast exception here.
                CanClusterValue clusterValue = (CanClusterValue)connectorValue.Channel.Owner;
                // Without a known cluster speed the baud rate keeps whatever value the container
                // already had.
                if (clusterValue.Speed.HasValue)
                {
                    controllerConfig.CanIfCtrlTransferBaudRate = clusterValue.Speed.Value;
                }
            }
            else
            {
                controllerConfig.CanIfCtrlConnectedChannelName = null;
            }
            // A polling time already set to a non-zero value is kept. Only a missing or 0.0 value
            // is replaced by the ECU's COM processing period, taken from the connector's owner.
            if (!controllerConfig.CanIfCtrlPollingSampleTime.HasValue
                || controllerConfig.CanIfCtrlPollingSampleTime.Value.Equals(0.0))
            {
                controllerConfig.CanIfCtrlPollingSampleTime = ((EcuInstanceValue)connectorValue.Owner).ComProcessingPeriod;
            }
            
            // A second connector on the same controller keeps the settings made by the first, so
            // both share its container and HTH/HRH.
            if (!controllers.ContainsKey(controller))
            {
                controllers.Add(controller, new ControllerSettings { ControllerConfig = controllerConfig });
            }
        }

        /// <summary>
        /// Fills TX and RX PDU containers for one connector from its frame triggerings, in
        /// ascending CAN identifier order. It updates the matching routing paths and warns about
        /// IPdus that are triggered on the connector but not carried by any of its frames.
        /// </summary>
        private void UpdateInitConfiguration(ICanIfInitHohConfig initHohConfig, SynchronizedContainerList<ICanIfTxPduConfig> txPduConfigs,
            SynchronizedContainerList<ICanIfRxPduConfig> rxPduConfigs, CanCommunicationConnectorValue connector)
        {
            // Starts with every IPdu triggered on the connector in both directions; each IPdu
            // found in a frame below removes one occurrence. If an IPdu is listed twice but framed
            // once, one warning remains.
            var unusedPduList = GetIPduTriggerings(connector.OutgoingIPduPorts).Select(tr => tr.IPdu)
                .Concat(GetIPduTriggerings(connector.IncomingIPduPorts).Select(tr => tr.IPdu)).ToList();

            CanCommunicationControllerValue controller = (CanCommunicationControllerValue)connector.CommunicationController;
            ControllerSettings settings;
            // Without a controller or its registered settings the connector is skipped entirely,
            // including the unused-IPdu warnings.
            if ((controller == null) || !controllers.TryGetValue(controller, out settings))
            {
                return;
            }

            // TX:

            ICanIfHthConfig hthConfig = null;

            // OrderBy reads the whole triggering sequence before the first item. A frame carrying
            // several PDUs therefore throws before any TX container of this connector is written.
            foreach (CanFrameTriggeringValue frameTriggering in GetFrameTriggerings(connector.OutgoingFramePorts)
                .OrderBy(triggering => triggering.Identifier))
            {
                // The HTH container is created or looked up only when the connector has at least
                // one outgoing CAN frame.
                if (hthConfig == null)
                {
                    hthConfig = GetHthConfig(initHohConfig, controller, settings);
                }

                // GetFrameTriggerings only yields frames with exactly one mapping, so index 0 is
                // the frame's only PDU.
                PduToFrameMappingValue pduMapping = frameTriggering.Frame.PduToFrameMappings[0];

                PduValue pdu = pduMapping.Pdu;
                IPduValue ipdu = pdu as IPduValue;
                if (ipdu != null)
                {
                    int index = unusedPduList.IndexOf(ipdu);
                    if (index >= 0)
                    {
                        unusedPduList.RemoveAt(index);
                    }
                }

                // PDUs whose upper module is missing still count as used above, but they get no
                // CanIf container.
                if (IncludePdu(pdu, frameTriggering))
                {
                    // The container name comes from the PDU and its triggering, so the same PDU
                    // sent in another frame yields its own container when the helper names it
                    // differently.
                    string pduName = PduHelper.GetCanIfIPduName(pdu, frameTriggering);
                    ICanIfTxPduConfig cfgTxPduConfig = txPduConfigs.CreateOrGetContainer(pduName);

                    string hthReference = hthConfig.ToString();
                    // The HTH reference is added only once, so repeated runs do not grow the
                    // reference list.
                    if (!cfgTxPduConfig.CanIfCanTxPduHthRef.Contains(hthReference))
                    {
                        cfgTxPduConfig.CanIfCanTxPduHthRef.Add(hthReference);
                    }

                    cfgTxPduConfig.CanIfCanTxPduIdCanId = frameTriggering.Identifier;
                    cfgTxPduConfig.CanIfCanTxPduIdDlc = frameTriggering.Frame.FrameLength;
                    cfgTxPduConfig.CanIfTxUserType = EnumCanIfTxUserType.PDUR;
                    cfgTxPduConfig.CanIfCanTxPduType = EnumCanIfCanTxPduType.STATIC;
                    cfgTxPduConfig.CanIfUserTxConfirmation = "PduR_CanIfTxConfirmation";
                    cfgTxPduConfig.CanIfTargetPduName = PduHelper.GetPduRPduName(pdu, false);

                    switch (frameTriggering.CanAddressingMode)
                    {
                        case CanAdressingModeType.Standard:
                            cfgTxPduConfig.CanIfTxPduIdCanIdType = EnumCanIfTxPduIdCanIdType.STANDARD_CAN;
                            break;
                        case CanAdressingModeType.Extended:
                            cfgTxPduConfig.CanIfTxPduIdCanIdType = EnumCanIfTxPduIdCanIdType.EXTENDED_CAN;
                            break;
                        default:
                            throw new CanIfPluginException("Unknown CAN addressing mode.");
                    }

                    cfgTxPduConfig.CanIfReadTxPduNotifyStatus = false;
                    cfgTxPduConfig.CanIfTxPduPnFilterPdu = null;

                    List<IPduPath> pduPathList;
                    // A TX PDU may belong to at most one routing path; more throw. When the PDU
                    // has no entry in the dictionary, its global PDU reference is cleared.
                    if (ecuConfiguration.IPduRoutingTable.IPduPathDictionary.TryGetValue(pdu, out pduPathList))
                    {
                        if (pduPathList.Count > 1)
                        {
                            throw new CanIfPluginException("Number of IPDU paths > 1 for TX IPDU.");
                        }

                        cfgTxPduConfig.PduIdRef = pduPathList[0].GlobalPdu.QualifiedName;
                        // The path is marked as transmitting and as having CanIf as a destination
                        // module; both flags are ORed in and keep existing bits.
                        pduPathList[0].Direction |= IPduDirectionType.TransmitOnly;
                        pduPathList[0].DestModules |= ComStackModuleType.CanIf;

                        if (!txPduList.ContainsKey(cfgTxPduConfig))
                        {
                            txPduList.Add(cfgTxPduConfig, pduPathList[0]);
                        }
                    }
                    else
                    {
                        cfgTxPduConfig.PduIdRef = null;
                    }
                }
            }

            // RX:

            ICanIfHrhConfig hrhConfig = null;
            // Lowest and highest RX CAN identifier per HRH reference, only for HRHs of RANGE type
            // and only for this connector's frames.
            var rxLowerCanIdDictionary = new Dictionary<string, long>();
            var rxUpperCanIdDictionary = new Dictionary<string, long>();

            foreach (CanFrameTriggeringValue frameTriggering in GetFrameTriggerings(connector.IncomingFramePorts)
                .OrderBy(triggering => triggering.Identifier))
            {
                if (hrhConfig == null)
                {
                    hrhConfig = GetHrhConfig(initHohConfig, controller, settings);
                }

                PduToFrameMappingValue pduMapping = frameTriggering.Frame.PduToFrameMappings[0];

                PduValue pdu = pduMapping.Pdu;
                IPduValue ipdu = pdu as IPduValue;
                if (ipdu != null)
                {
                    int index = unusedPduList.IndexOf(ipdu);
                    if (index >= 0)
                    {
                        unusedPduList.RemoveAt(index);
                    }
                }

                if (IncludePdu(pdu, frameTriggering))
                {
                    // The range is widened per frame. With identifiers 0x120 and 0x300 the lower
                    // bound goes from 0x1FFFFFFF to 0x120, and the upper bound goes from 0 to
                    // 0x120 and then to 0x300.
                    if (hrhConfig.CanIfHrhType == EnumCanIfHrhType.RANGE)
                    {
                        string rangeHrhReference = hrhConfig.ToString();
                        long lowerCanId;
                        if (!rxLowerCanIdDictionary.TryGetValue(rangeHrhReference, out lowerCanId))
                        {
                            lowerCanId = 0x1FFFFFFFL;
                            rxLowerCanIdDictionary.Add(rangeHrhReference, lowerCanId);
                        }
                        if (frameTriggering.Identifier < lowerCanId)
                        {
                            rxLowerCanIdDictionary[rangeHrhReference] = frameTriggering.Identifier;
                        }

                        long upperCanId;
                        if (!rxUpperCanIdDictionary.TryGetValue(rangeHrhReference, out upperCanId))
                        {
                            upperCanId = 0L;
                            rxUpperCanIdDictionary.Add(rangeHrhReference, upperCanId);
                        }
                        if (frameTriggering.Identifier > upperCanId)
                        {
                            rxUpperCanIdDictionary[rangeHrhReference] = frameTriggering.Identifier;
                        }
                    }

                    // RX containers follow the TX pattern: create or reuse by name, add the HRH
                    // reference once, then overwrite the CAN ID, DLC, target name and user
                    // settings.
                    string pduName = PduHelper.GetCanIfIPduName(pdu, frameTriggering);

                    ICanIfRxPduConfig cfgRxPduConfig = rxPduConfigs.CreateOrGetContainer(pduName);

                    string hrhReference = hrhConfig.ToString();
                    if (!cfgRxPduConfig.CanIfCanRxPduHrhRef.Contains(hrhReference))
                    {
                        cfgRxPduConfig.CanIfCanRxPduHrhRef.Add(hrhReference);
                    }

                    cfgRxPduConfig.CanIfCanRxPduCanId = frameTriggering.Identifier;
                    cfgRxPduConfig.CanIfTargetPduName = PduHelper.GetPduRPduName(pdu, true);
                    cfgRxPduConfig.CanIfCanRxPduDlc = frameTriggering.Frame.FrameLength;
                    cfgRxPduConfig.CanIfReadRxPduNotifyStatus = false;
                    cfgRxPduConfig.CanIfUserRxIndication = "PduR_CanIfRxIndication";
                    cfgRxPduConfig.CanIfReadRxPduData = false;

                    switch (frameTriggering.CanAddressingMode)
                    {
                        case CanAdressingModeType.Standard:
                            cfgRxPduConfig.CanIfRxPduIdCanIdType = EnumCanIfRxPduIdCanIdType.STANDARD_CAN;
                            break;
                        case CanAdressingModeType.Extended:
                            cfgRxPduConfig.CanIfRxPduIdCanIdType = EnumCanIfRxPduIdCanIdType.EXTENDED_CAN;
                            break;
                        default:
                            throw new CanIfPluginException("Unknown CAN addressing mode.");
                    }

                    cfgRxPduConfig.CanIfReadRxPduData = false;
                    cfgRxPduConfig.CanIfRxUserType = EnumCanIfRxUserType.PDUR;

                    List<IPduPath> pduPathList;
                    // Unlike TX, several paths are allowed here and only the first is used. An
                    // empty list or a missing entry clears the global PDU reference.
                    if (ecuConfiguration.IPduRoutingTable.IPduPathDictionary.TryGetValue(pdu, out pduPathList))
                    {
                        IPduPath ipduPath = pduPathList.FirstOrDefault();
                        if (ipduPath != null)
                        {
                            cfgRxPduConfig.PduIdRef = ipduPath.GlobalPdu.QualifiedName;
                            // Marks the path as receiving and makes CanIf its source module,
                            // replacing any earlier source module.
                            ipduPath.Direction |= IPduDirectionType.ReceiveOnly;
                            ipduPath.SourceModule = ComStackModuleType.CanIf;

                            if (!rxPduList.ContainsKey(cfgRxPduConfig))
                            {
                                rxPduList.Add(cfgRxPduConfig, ipduPath);
                            }
                        }
                        else
                        {
                            cfgRxPduConfig.PduIdRef = null;
                        }
                    }
                    else
                    {
                        cfgRxPduConfig.PduIdRef = null;
                    }
                }
            }

            // Assign range IDs:

            foreach (ICanIfRxPduConfig rxPduConfig in rxPduList.Keys)
            {
                if (rxPduConfig.CanIfCanRxPduHrhRef.Count >= 1)
                {
                    string hrhReference = rxPduConfig.CanIfCanRxPduHrhRef[0];
                    long rxLowerCanId;
                    long rxUpperCanId;
                    if (rxLowerCanIdDictionary.TryGetValue(hrhReference, out rxLowerCanId)
                        && rxUpperCanIdDictionary.TryGetValue(hrhReference, out rxUpperCanId))
                    {
                        // The first range container is created when missing and always reused, so
                        // each RX PDU carries at most one range written here.
                        if (rxPduConfig.CanIfRxPduCanIdRange.Count == 0)
                        {
                            rxPduConfig.CanIfRxPduCanIdRange.AddNew("CanIfRxPduCanIdRange");
                        }

                        ICanIfRxPduCanIdRange range = rxPduConfig.CanIfRxPduCanIdRange[0];
                        range.CanIfRxPduCanIdRangeLowerCanId = rxLowerCanId;
                        range.CanIfRxPduCanIdRangeUpperCanId = rxUpperCanId;
                    }
                }
            }

            // What remains are IPdus triggered on this connector that no outgoing or incoming
            // frame carries.
            foreach (IPduValue ipdu in unusedPduList)
            {
                messageWrapper.Submit(new FrameOfIPduNotTriggeredWarningMessage(ipdu));
            }
        }

        /// <summary>
        /// Decides whether a PDU gets a CanIf container, based on which upper module exists. The
        /// comparison uses the exact runtime type, so a subclass of one of these PDU types is not
        /// matched and is excluded.
        /// </summary>
        private bool IncludePdu(PduValue pduValue, FrameTriggeringValue frameTriggering = null)
        {
            Type pduType = pduValue.GetType();
            if (pduType == typeof(SignalIPduValue))
            {
                return comAvailable;
            }
            if (pduType == typeof(MultiplexedIPduValue))
            {
                return ipdumAvailable;
            }
            if (pduType == typeof(DcmIPduValue))
            {
                return dcmAvailable;
            }
            if (pduType == typeof(NmPduValue))
            {
                return nmAvailable;
            }
            // Transport PDUs are only included when the call passes a CAN frame triggering; with
            // the default null argument they are excluded.
            if ((pduType == typeof(NPduValue)) && (frameTriggering != null))
            {
                Type frameTriggeringType = frameTriggering.GetType();
                if (frameTriggeringType == typeof(CanFrameTriggeringValue))
                {
                    return canTpAvailable;
                }
            }

            return false;
        }

        /// <summary>
        /// Lazily yields the live CAN frame triggerings of the given ports whose frame exists and
        /// has at least one PDU mapping. Non-CAN triggerings and frames without mappings are
        /// skipped silently.
        /// </summary>
        private IEnumerable<CanFrameTriggeringValue> GetFrameTriggerings(IEnumerable<FramePortValue> framePorts)
        {
            foreach (FramePortValue framePort in framePorts)
            {
                var triggerings = framePort.FrameTriggerings.AliveTargets.OfType<CanFrameTriggeringValue>();
                foreach (CanFrameTriggeringValue frameTriggering in triggerings)
                {
                    if ((frameTriggering.Frame != null) && (frameTriggering.Frame.PduToFrameMappings.Count >= 1))
                    {
                        // A frame carrying more than one PDU is reported and then aborts the whole
                        // update through the exception, at the point where the sequence is
                        // enumerated.
                        if (frameTriggering.Frame.PduToFrameMappings.Count > 1)
                        {
                            messageWrapper.Submit(new OnlyOneIPduPerFrameAllowedErrorMessage(frameTriggering.Frame));
                            throw new CanIfPluginException("Only one IPDU per CAN frame allowed.");
                        }

                        yield return frameTriggering;
                    }
                }
            }
        }

        /// <summary>
        /// Lazily yields the live IPdu triggerings of the given ports that reference an IPdu;
        /// triggerings without one are skipped.
        /// </summary>
        private IEnumerable<IPduTriggeringValue> GetIPduTriggerings(IEnumerable<IPduPortValue> ipduPorts)
        {
            foreach (IPduPortValue ipduPort in ipduPorts)
            {
                var triggerings = ipduPort.IPduTriggerings.AliveTargets.OfType<IPduTriggeringValue>();
                foreach (IPduTriggeringValue ipduTriggering in triggerings)
                {
                    if (ipduTriggering.IPdu != null)
                    {
                        yield return ipduTriggering;
                    }
                }
            }
        }

        /// <summary>
        /// The HTH for a controller is resolved in this order: the one cached in the settings, then
        /// an existing container named "Tx" plus the controller name (e.g. "TxCan0"), then a new
        /// one. Its controller reference and BASIC_CAN type are rewritten each time, and it is
        /// cached for the next connector.
        /// </summary>
        private static ICanIfHthConfig GetHthConfig(ICanIfInitHohConfig initHohConfig, CanCommunicationControllerValue controller, ControllerSettings controllerSettings)
        {
            string containerName = "Tx" + controller.Name;
            ICanIfHthConfig result = controllerSettings.HthConfig
                ?? initHohConfig.CanIfHthConfig.GetContainerByName(containerName);
            if (result == null)
            {
                result = initHohConfig.CanIfHthConfig.AddNew(containerName);
            }

            result.CanIfCanControllerIdRef = controllerSettings.ControllerConfig.ToString();
            result.CanIfHthType = EnumCanIfHthType.BASIC_CAN;
            controllerSettings.HthConfig = result;
            return result;
        }

        /// <summary>
        /// Mirrors GetHthConfig with an "Rx" prefix. Because the type is always set to BASIC_CAN
        /// here, the RX range bounds only apply when that type is later changed before the check.
        /// </summary>
        private static ICanIfHrhConfig GetHrhConfig(ICanIfInitHohConfig initHohConfig, CanCommunicationControllerValue controller, ControllerSettings controllerSettings)
        {
            string containerName = "Rx" + controller.Name;
            ICanIfHrhConfig result = controllerSettings.HrhConfig
                ?? initHohConfig.CanIfHrhConfig.GetContainerByName(containerName);
            if (result == null)
            {
                result = initHohConfig.CanIfHrhConfig.AddNew(containerName);
            }

            result.CanIfCanControllerHrhIdRef = controllerSettings.ControllerConfig.ToString();
            result.CanIfHrhType = EnumCanIfHrhType.BASIC_CAN;
            result.CanIfSoftwareFilterHrh = false;
            controllerSettings.HrhConfig = result;
            return result;
        }

        /// <summary>
        /// Writes the general CanIf switches. Apart from the hardware unit count, every value is
        /// fixed: all optional APIs and checks are turned off and handles use an 8-bit type.
        /// </summary>
        private void SetCanIfPublicConfiguration(long numberOfControllers)
        {
            canIfWrapper.CanIfPublicConfiguration.CanIfDevErrorDetect = false;
            canIfWrapper.CanIfPublicConfiguration.CanIfMultipleDriverSupport = false;
            canIfWrapper.CanIfPublicConfiguration.CanIfNumberOfCanHwUnits = numberOfControllers;
            canIfWrapper.CanIfPublicConfiguration.CanIfPublicHandleTypeEnum = EnumCanIfPublicHandleTypeEnum.UINT8;
            canIfWrapper.CanIfPublicConfiguration.CanIfPublicPnSupport = false;
            canIfWrapper.CanIfPublicConfiguration.CanIfPublicTxConfirmPollingSupport = false;
            canIfWrapper.CanIfPublicConfiguration.CanIfPublicWakeupCheckValidSupport = false;
            canIfWrapper.CanIfPublicConfiguration.CanIfReadRxPduDataApi = false;
            canIfWrapper.CanIfPublicConfiguration.CanIfReadRxPduNotifyStatusApi = false;
            canIfWrapper.CanIfPublicConfiguration.CanIfReadTxPduNotifyStatusApi = false;
            canIfWrapper.CanIfPublicConfiguration.CanIfSetDynamicTxIdApi = false;
            canIfWrapper.CanIfPublicConfiguration.CanIfVersionInfoApi = false;
        }

        /// <summary>
        /// The DLC check is off, the TX buffer count follows the argument, and software filtering
        /// is linear.
        /// </summary>
        private void SetCanIfPrivateConfiguration(long numTxBuffers)
        {
            canIfWrapper.CanIfPrivateConfiguration.CanIfDlcCheck = false;
            canIfWrapper.CanIfPrivateConfiguration.CanIfNumberOfTxBuffers = numTxBuffers;
            canIfWrapper.CanIfPrivateConfiguration.CanIfSoftwareFilterType = EnumCanIfSoftwareFilterType.LINEAR;
        }

        /// <summary>
        /// Ensures the CanIf SchM instance has an exclusive area named "EA_" followed by the CanIf
        /// module name; it is reused when it exists and added otherwise. Literal and ID are set on
        /// every run.
        /// </summary>
        private void UpdateSchMExclusiveArea()
        {
            IInstanceConfiguration instanceConfiguration = CreateOrGetSchMInstanceConfiguration();

            string eaName = "EA_" + canIfWrapper.GetName();

            IExclusiveAreaConf exclusiveArea = instanceConfiguration.ExclusiveAreaConf
                .FirstOrDefault(c => c.GetName().Equals(eaName))
                ?? instanceConfiguration.ExclusiveAreaConf.AddNew(eaName);
            exclusiveArea.SchMExclusiveAreaLiteral = "CANIF_EXCLUSIVE_AREA";
            exclusiveArea.SchMExclusiveAreaId = 0L;
        }

        /// <summary>
        /// Exports the wrapper into the CanIf module configuration. Only on success does it link
        /// each collected PDU config to the exported container whose name matches the wrapper
        /// container's name, within the init configuration named as before.
        /// </summary>
        private void UpdateIPduPaths()
        {
            // The module suffix is matched ignoring case here, while the other module lookups in
            // this code are case-sensitive.
            ModuleConfiguration canIfModuleConfiguration = ecuConfiguration.Modules.FirstOrDefault(
                m => m.DefinitionReference.EndsWith("/CanIf", StringComparison.InvariantCultureIgnoreCase));
            if (canIfModuleConfiguration != null)
            {
                if (EntityExport.Export(canIfModuleConfiguration, canIfWrapper) == EnumImportExportResult.Success)
                {
                    EcuConfigurationContainer initConfigContainer = canIfModuleConfiguration.Container.First(
                        c => c.DefinitionReference.EndsWith("CanIfInitConfiguration", StringComparison.InvariantCulture)
                        && c.Name.Equals(initConfigurationName, StringComparison.InvariantCulture));

                    if (initConfigContainer != null)
                    {
                        foreach (var kvp in txPduList)
                        {
                            EcuConfigurationContainer pduConfig = initConfigContainer.SubContainers.FirstOrDefault(
                            c => c.DefinitionReference.EndsWith("CanIfTxPduConfig", StringComparison.InvariantCulture)
                            && c.Name.Equals(kvp.Key.GetName()));
                            if (pduConfig != null)
                            {
                                // TX containers are added as destinations, so a path can collect
                                // several; RX containers below replace the single source.
                                kvp.Value.AddDestinationIPdu(pduConfig);
                            }
                        }

                        foreach (var kvp in rxPduList)
                        {
                            EcuConfigurationContainer pduConfig = initConfigContainer.SubContainers.FirstOrDefault(
                            c => c.DefinitionReference.EndsWith("CanIfRxPduConfig", StringComparison.InvariantCulture)
                            && c.Name.Equals(kvp.Key.GetName()));
                            if (pduConfig != null)
                            {
                                kvp.Value.SourceIPdu = pduConfig;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds path links from an existing CanIf module configuration without a wrapper or
        /// SchM, for use after the configuration was imported.
        /// </summary>
        public static void UpdateIPduPathsAfterImport(EcuConfiguration ecuConfiguration, PluginMessageMode mode)
        {
            new CanIfConfigPlugin(mode == PluginMessageMode.Interactive)
                {
                    connectionAnalysisMethod = ConnectionAnalyzer.AnalyzeSystem,
                    ecu = ecuConfiguration.Owner as EcuInstanceValue,
                    ecuConfiguration = ecuConfiguration
                }.UpdateIPduPathsAfterImport();
        }

        /// <summary>
        /// Only the first CanIf init configuration container is scanned. A sub-container is linked
        /// only when its PduIdRef resolves to a routing path with the matching direction.
        /// </summary>
        private void UpdateIPduPathsAfterImport()
        {
            var canIfModuleConfiguration = ecuConfiguration.Modules.FirstOrDefault(
                m => m.DefinitionReference.EndsWith("/CanIf", StringComparison.InvariantCultureIgnoreCase));
            if (canIfModuleConfiguration == null)
            {
                return;
            }

            var initConfigContainer = canIfModuleConfiguration.Container.FirstOrDefault(
                c => c.DefinitionReference.EndsWith("CanIfInitConfiguration", StringComparison.InvariantCulture));
            if (initConfigContainer == null)
            {
                return;
            }

            foreach (var c in initConfigContainer.SubContainers)
            {
                if (c.DefinitionReference.EndsWith("CanIfTxPduConfig", StringComparison.InvariantCulture))
                {
                    var pduPath = GetIpduPath(c, IPduDirectionType.TransmitOnly);
                    if (pduPath != null)
                    {
                        pduPath.AddDestinationIPdu(c);
                    }

                }

                if (c.DefinitionReference.EndsWith("CanIfRxPduConfig", StringComparison.InvariantCulture))
                {
                    var pduPath = GetIpduPath(c, IPduDirectionType.ReceiveOnly);
                    if (pduPath != null)
                    {
                        pduPath.SourceIPdu = c;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the PDU config has no PduIdRef or the reference does not resolve.
        /// Otherwise it returns the first routing path whose direction flags include the requested
        /// direction and whose global PDU has the referenced object's ID. A path flagged for both
        /// directions matches either request.
        /// </summary>
        private IPduPath GetIpduPath(EcuConfigurationContainer pduConfigContainer, IPduDirectionType direction)
        {

            var globalPduRef = pduConfigContainer.ReferenceValues.FirstOrDefault(r => r.DefinitionReference.EndsWith("PduIdRef", StringComparison.InvariantCulture));
            if ((globalPduRef == null) || (globalPduRef.ValueReference == null) || (globalPduRef.ValueReference.TargetObject == null))
            {
                return null;
            }
            return ecuConfiguration.IPduRoutingTable.IPduPaths.FirstOrDefault(p => p.Direction.HasFlag(direction) && (p.GlobalPdu.Id == globalPduRef.ValueReference.TargetObject.Id));
        }

        /// <summary>
        /// An instance whose implementation reference equals the CanIf module's is returned
        /// unchanged. Otherwise the last instance tagged with the CanIf literal is used, or one is
        /// created in a module configuration with literal "CanIf", which is itself created when
        /// missing. The chosen instance then takes the CanIf implementation reference.
        /// </summary>
        private IInstanceConfiguration CreateOrGetSchMInstanceConfiguration()
        {
            IInstanceConfiguration anyInstanceConfiguration = null;
            foreach (ISchMModuleConfiguration schMModuleConfiguration in schMWrapper.SchMModuleConfiguration)
            {
                foreach (IInstanceConfiguration instanceConfiguration in schMModuleConfiguration.InstanceConfiguration)
                {
                    if (!string.IsNullOrEmpty(instanceConfiguration.ImplementationRef)
                        && instanceConfiguration.ImplementationRef.Equals(((Module)canIfWrapper).ImplementationRef, StringComparison.InvariantCulture))
                    {
                        return instanceConfiguration;
                    }

                    // Later matches overwrite earlier ones, so with several tagged instances the
                    // last one found wins.
                    if (CanIfInstanceLiteral.Equals(instanceConfiguration.SchMInstanceLiteral, StringComparison.InvariantCulture))
                    {
                        anyInstanceConfiguration = instanceConfiguration;
                    }
                }
            }

            if (anyInstanceConfiguration == null)
            {
                var canIfSchmModuleConfiguration = schMWrapper.SchMModuleConfiguration.FirstOrDefault(
                    c => c.SchMModuleLiteral.Equals("CanIf", StringComparison.InvariantCulture));
                if (canIfSchmModuleConfiguration == null)
                {
                    canIfSchmModuleConfiguration = schMWrapper.SchMModuleConfiguration.AddNew("CanIf");
                    canIfSchmModuleConfiguration.SchMModuleLiteral = "CanIf";
                }
                // A new instance is bound to the CanIf wrapper and gets ID 0 and the CanIf
                // literal, so the next run finds it again.
                anyInstanceConfiguration = canIfSchmModuleConfiguration.InstanceConfiguration.AddNew("CanIf");
                anyInstanceConfiguration.ModuleConfigurationRef = canIfWrapper.ToString();
                anyInstanceConfiguration.SchMInstanceId = 0L;
                anyInstanceConfiguration.SchMInstanceLiteral = CanIfInstanceLiteral;
            }

            anyInstanceConfiguration.ImplementationRef = ((Module)canIfWrapper).ImplementationRef;
            return anyInstanceConfiguration;
        }
        /*--------------------------------------------------------------------------------------------------------*/
        #endregion

        #region Nested Types
        /*--------------------------------------------------------------------------------------------------------*/
        private class ControllerSettings
        {
            /// <summary>
            /// Controller container plus the HRH and HTH created for it on first use; they stay
            /// null until the controller has incoming or outgoing frames.
            /// </summary>
            internal ICanIfControllerConfig ControllerConfig;
            internal ICanIfHrhConfig HrhConfig;
            internal ICanIfHthConfig HthConfig;
        }
        /*--------------------------------------------------------------------------------------------------------*/
        #endregion
    }
}
