/*
 * xUnit tests of the CanIf plug-in's update. Each test builds an ECU model through Host, runs the
 * plug-in once or twice, and reads back what was written into the CanIf, SchM and EcuC module
 * configurations. Assertions look containers up by name inside a module, and parameters and
 * references by name inside a container. Where a reference or an IPdu path must point at the very
 * container exported, they compare object identity. Messages are read from the static
 * MessageForwarder.Messages list, so a test that asserts it empty or holding one message expects
 * nothing left in it from earlier work.
 */
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Messages;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Entities.EcuConfigurations.Core;
using torneTec.SystemDesk.Entities.Topology;
using torneTec.SystemDesk.Libraries.EcuConfigurationServices.WrapperEntityImportExport;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Exceptions;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Internal;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Messages;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.torneTec_3_2_1.SchM;
using Xunit;

namespace CanIfPlugin.Tests
{
    public class CanIfConfigPluginTests
    {
        [Fact]
        public void UpdateCanIfConfigurationWritesTxAndRxPduConfigsReferringToTheirGlobalPdus()
        {
            CanCommunicationConnectorValue can0;
            // WithTxAndRxPdu hands back its controller's connector through can0; the tests then
            // find its two PDUs under the names PduTx and PduRx.
            Host host = Host.WithTxAndRxPdu(out can0);

            host.Update();

            EcuConfigurationContainer tx = host.Container("CanIf", "CanIfTxPduConfig", "PduTx");
            EcuConfigurationContainer rx = host.Container("CanIf", "CanIfRxPduConfig", "PduRx");
            // The L suffixes make the expected values long, as the exported CAN ids are expected
            // to be. 0x1ABCDEF0 lies above 0x7FF, the top of the 11-bit range, so the Rx id only
            // fits the 29-bit extended format.
            Assert.Equal(0x100L, Host.Value(tx, "CanIfCanTxPduIdCanId"));
            Assert.Equal(0x1ABCDEF0L, Host.Value(rx, "CanIfCanRxPduCanId"));
            // Assert.Same demands that the resolved target be the very container object held in
            // the EcuC module configuration, not an equal copy.
            Assert.Same(host.Container("EcuC", "Pdu", "PduTx"), Host.Reference(tx, "PduIdRef").ValueReference.TargetObject);
            Assert.Same(host.Container("EcuC", "Pdu", "PduRx"), Host.Reference(rx, "PduIdRef").ValueReference.TargetObject);
            // A run where both PDUs sit on frames leaves no message at all.
            Assert.Empty(MessageForwarder.Messages);
        }

        [Fact]
        public void ControllersAreConfiguredFromTheirConnectorsAndKeepAPollingTimeTheUserSet()
        {
            Host host = new Host("Com");
            host.Ecu.AddController("Can0", true);
            CanCommunicationConnectorValue can1 = host.Ecu.AddController("Can1", false);
            CanCommunicationConnectorValue can2 = host.Ecu.AddController("Can2", false);
            // Can2 keeps a controller config without a channel; its channel name and baud rate are
            // then expected to be null.
            can2.Channel = null;
            host.Ecu.UpdateEcuC();
            host.Update();

            // The user's edits go through the imported CanIf wrapper between runs: index 0 is Can0
            // and index 1 is Can1, as the name order asserted below shows. The 0.005 must survive
            // the second update, while 0.0 counts as unset and comes back as 0.01.
            host.CanIf.CanIfControllerConfig[0].CanIfCtrlPollingSampleTime = 0.005;
            host.CanIf.CanIfControllerConfig[1].CanIfCtrlPollingSampleTime = 0.0;
            host.Update();

            Assert.Equal(new[] { "Can0", "Can1", "Can2" }, host.Names("CanIf", "CanIfControllerConfig"));
            EcuConfigurationContainer can0Config = host.Container("CanIf", "CanIfControllerConfig", "Can0");
            EcuConfigurationContainer can1Config = host.Container("CanIf", "CanIfControllerConfig", "Can1");
            EcuConfigurationContainer can2Config = host.Container("CanIf", "CanIfControllerConfig", "Can2");
            // The second argument of AddController shows up as the controller's wake-up support:
            // true for Can0, false for Can1.
            Assert.Equal(true, Host.Value(can0Config, "CanIfCtrlWakeupSupport"));
            Assert.Equal(false, Host.Value(can1Config, "CanIfCtrlWakeupSupport"));
            Assert.Equal("CAN controller Can1", Host.Value(can1Config, "Description"));
            Assert.Equal("CanChannel", Host.Value(can1Config, "CanIfCtrlConnectedChannelName"));
            // 500000L is a baud rate in bit/s, as CanClusterValue.Speed holds it, and is expected
            // as a long.
            Assert.Equal(500000L, Host.Value(can1Config, "CanIfCtrlTransferBaudRate"));
            Assert.Null(Host.Value(can2Config, "CanIfCtrlConnectedChannelName"));
            Assert.Null(Host.Value(can2Config, "CanIfCtrlTransferBaudRate"));
            Assert.Equal(0.005, Host.Value(can0Config, "CanIfCtrlPollingSampleTime"));
            Assert.Equal(0.01, Host.Value(can1Config, "CanIfCtrlPollingSampleTime"));
            // Controller ids run from zero in controller order: Can0 gets 0, Can1 gets 1, Can2
            // gets 2. CanIfNumberOfCanHwUnits counts all three, Can2 included although it has no
            // channel.
            Assert.Equal(new object[] { 0L, 1L, 2L }, new[] { can0Config, can1Config, can2Config }.Select(c => Host.Value(c, "CanIfCtrlId")));
            Assert.Equal(3L, Host.Value(host.Container("CanIf", "CanIfPublicConfiguration", "CanIfPublicConfiguration"), "CanIfNumberOfCanHwUnits"));
        }

        [Fact]
        public void PduConfigsAreOrderedByCanIdAndReferToTheHardwareObjectsOfTheirController()
        {
            Host host = new Host("Com");
            CanCommunicationConnectorValue can0 = host.Ecu.AddController("Can0", true);
            // Frames are added out of CAN-id order: PduHigh at 0x1300 with an extended id comes
            // before PduLow at 0x100 with a standard one. PduRx is received at 0x500.
            host.Ecu.AddFrame(can0, true, 0x1300, CanAdressingModeType.Extended, new SignalIPduValue { Name = "PduHigh" });
            host.Ecu.AddFrame(can0, true, 0x100, CanAdressingModeType.Standard, new SignalIPduValue { Name = "PduLow" });
            host.Ecu.AddFrame(can0, false, 0x500, CanAdressingModeType.Standard, new SignalIPduValue { Name = "PduRx" });
            host.Ecu.UpdateEcuC();

            host.Update();

            EcuConfigurationContainer controller = host.Container("CanIf", "CanIfControllerConfig", "Can0");
            // The Tx and Rx hardware objects of Can0 are named TxCan0 and RxCan0, are both
            // BASIC_CAN, and must refer back to the Can0 controller config.
            EcuConfigurationContainer hth = host.Container("CanIf", "CanIfHthConfig", "TxCan0");
            EcuConfigurationContainer hrh = host.Container("CanIf", "CanIfHrhConfig", "RxCan0");
            Assert.Equal("BASIC_CAN", Host.Value(hth, "CanIfHthType").ToString());
            Assert.Equal("BASIC_CAN", Host.Value(hrh, "CanIfHrhType").ToString());
            Assert.Same(controller, Host.Reference(hth, "CanIfCanControllerIdRef").ValueReference.TargetObject);
            Assert.Same(controller, Host.Reference(hrh, "CanIfCanControllerHrhIdRef").ValueReference.TargetObject);

            // Tx PDU configs come out sorted by CAN id, not by insertion order: 0x100 comes before
            // 0x1300, so PduLow gets id 0 and PduHigh gets id 1.
            Assert.Equal(new[] { "PduLow", "PduHigh" }, host.Names("CanIf", "CanIfTxPduConfig"));
            EcuConfigurationContainer low = host.Container("CanIf", "CanIfTxPduConfig", "PduLow");
            EcuConfigurationContainer high = host.Container("CanIf", "CanIfTxPduConfig", "PduHigh");
            Assert.Equal(new object[] { 0L, 1L }, new[] { low, high }.Select(c => Host.Value(c, "CanIfCanTxPduId")));
            Assert.Equal("STANDARD_CAN", Host.Value(low, "CanIfTxPduIdCanIdType").ToString());
            Assert.Equal("EXTENDED_CAN", Host.Value(high, "CanIfTxPduIdCanIdType").ToString());
            Assert.Equal(8L, Host.Value(high, "CanIfCanTxPduIdDlc"));
            Assert.Equal("PDUR", Host.Value(high, "CanIfTxUserType").ToString());
            Assert.Equal("STATIC", Host.Value(high, "CanIfCanTxPduType").ToString());
            Assert.Equal("PduR_CanIfTxConfirmation", Host.Value(high, "CanIfUserTxConfirmation"));
            // The name has the form PduHelper.GetPduRPduName builds: "PduR_", the PDU name, then
            // "_Tx" for a sent PDU. PduHigh gives PduR_PduHigh_Tx, and the Rx case below gives
            // PduR_PduRx_Rx.
            Assert.Equal("PduR_PduHigh_Tx", Host.Value(high, "CanIfTargetPduName"));
            Assert.Same(hth, Host.Reference(high, "CanIfCanTxPduHthRef").ValueReference.TargetObject);
            EcuConfigurationContainer init = host.Container("CanIf", "CanIfInitConfiguration", "CanIfInitConfiguration");
            // Both counts are 2, the number of Tx PDU configs; the Rx count below is 1.
            Assert.Equal(2L, Host.Value(init, "CanIfNumberOfCanTXPduIds"));
            Assert.Equal(2L, Host.Value(host.Container("CanIf", "CanIfPrivateConfiguration", "CanIfPrivateConfiguration"), "CanIfNumberOfTxBuffers"));

            EcuConfigurationContainer rx = host.Container("CanIf", "CanIfRxPduConfig", "PduRx");
            // Rx ids are numbered apart from Tx ids, so the only Rx PDU starts again at 0.
            Assert.Equal(0L, Host.Value(rx, "CanIfCanRxPduId"));
            Assert.Equal("STANDARD_CAN", Host.Value(rx, "CanIfRxPduIdCanIdType").ToString());
            Assert.Equal(8L, Host.Value(rx, "CanIfCanRxPduDlc"));
            Assert.Equal("PDUR", Host.Value(rx, "CanIfRxUserType").ToString());
            Assert.Equal("PduR_CanIfRxIndication", Host.Value(rx, "CanIfUserRxIndication"));
            Assert.Equal("PduR_PduRx_Rx", Host.Value(rx, "CanIfTargetPduName"));
            Assert.Same(hrh, Host.Reference(rx, "CanIfCanRxPduHrhRef").ValueReference.TargetObject);
            Assert.Equal(1L, Host.Value(init, "CanIfNumberOfCanRxPduIds"));
        }

        [Fact]
        public void APduIsLeftOutWhileItsUpperModuleIsNotConfigured()
        {
            Host host = new Host("Com");
            CanCommunicationConnectorValue can0 = host.Ecu.AddController("Can0", true);
            // Each PDU kind rides its own frame, at ids 0x101 to 0x105. Only the signal PDU is
            // expected while no IpduM, Dcm, CanTp or Nm module configuration exists.
            host.Ecu.AddFrame(can0, true, 0x101, CanAdressingModeType.Standard, new SignalIPduValue { Name = "Signal" });
            host.Ecu.AddFrame(can0, true, 0x102, CanAdressingModeType.Standard, new MultiplexedIPduValue { Name = "Multiplexed" });
            host.Ecu.AddFrame(can0, true, 0x103, CanAdressingModeType.Standard, new DcmIPduValue { Name = "Diagnostic" });
            host.Ecu.AddFrame(can0, true, 0x104, CanAdressingModeType.Standard, new NPduValue { Name = "Transport" });
            host.Ecu.AddFrame(can0, true, 0x105, CanAdressingModeType.Standard, new NmPduValue { Name = "NetworkManagement" });
            host.Ecu.UpdateEcuC();

            host.Update();
            Assert.Equal(new[] { "Signal" }, host.Names("CanIf", "CanIfTxPduConfig"));

            foreach (string module in new[] { "IpduM", "Dcm", "CanTp", "Nm" })
            {
                // The ModuleConfiguration constructor adds itself to the ECU configuration's
                // Modules, so creating the object is enough. All four modules are added at once,
                // so the test does not tie a PDU kind to one module.
                new ModuleConfiguration(host.Ecu.EcuConfiguration, module, "/torneTec_Sim/" + module);
            }
            host.Update();
            // With the modules present, all five PDUs are configured, in ascending CAN-id order
            // from 0x101 to 0x105.
            Assert.Equal(new[] { "Signal", "Multiplexed", "Diagnostic", "Transport", "NetworkManagement" }, host.Names("CanIf", "CanIfTxPduConfig"));
        }

        [Fact]
        public void ASecondRunRemovesWhatLeftTheSystemAndClosesUpTheIds()
        {
            Host host = new Host("Com");
            CanCommunicationConnectorValue can0 = host.Ecu.AddController("Can0", true);
            CanCommunicationConnectorValue can1 = host.Ecu.AddController("Can1", true);
            CanFrameTriggeringValue first = host.Ecu.AddFrame(can0, true, 0x100, CanAdressingModeType.Standard, new SignalIPduValue { Name = "First" });
            host.Ecu.AddFrame(can0, true, 0x200, CanAdressingModeType.Standard, new SignalIPduValue { Name = "Second" });
            host.Ecu.AddFrame(can1, false, 0x300, CanAdressingModeType.Standard, new SignalIPduValue { Name = "OnCan1" });
            host.Ecu.UpdateEcuC();
            host.Update();

            // Between runs, one Tx triggering is marked deleted and the Can1 connector is taken
            // off the ECU, with no UpdateEcuC call in between.
            first.IsDeleted = true;
            host.Ecu.Ecu.Connectors.Remove(can1);
            host.Update();

            Assert.Equal(new[] { "Second" }, host.Names("CanIf", "CanIfTxPduConfig"));
            // Second moves from id 1 to id 0, so ids close up without a gap. OnCan1's Rx config
            // and Can1's controller config go with their connector, and the hardware unit count
            // drops from 2 to 1.
            Assert.Equal(0L, Host.Value(host.Container("CanIf", "CanIfTxPduConfig", "Second"), "CanIfCanTxPduId"));
            Assert.Empty(host.Names("CanIf", "CanIfRxPduConfig"));
            Assert.Equal(new[] { "Can0" }, host.Names("CanIf", "CanIfControllerConfig"));
            Assert.Equal(1L, Host.Value(host.Container("CanIf", "CanIfPublicConfiguration", "CanIfPublicConfiguration"), "CanIfNumberOfCanHwUnits"));
        }

        [Fact]
        public void TheIPduPathsAreLinkedToTheExportedPduConfigs()
        {
            CanCommunicationConnectorValue can0;
            Host host = Host.WithTxAndRxPdu(out can0);

            host.Update();

            IPduRoutingTable table = host.Ecu.EcuConfiguration.IPduRoutingTable;
            // Single requires exactly one path per PDU name; IPduPaths already drops, through
            // Distinct, a path listed under several PDUs.
            IPduPath txPath = table.IPduPaths.Single(p => p.GlobalPdu.Name == "PduTx");
            IPduPath rxPath = table.IPduPaths.Single(p => p.GlobalPdu.Name == "PduRx");
            Assert.Equal(IPduDirectionType.TransmitOnly, txPath.Direction);
            Assert.Equal(ComStackModuleType.CanIf, txPath.DestModules);
            // Assert.Same demands that the path hold the exported CanIf container object itself.
            Assert.Same(host.Container("CanIf", "CanIfTxPduConfig", "PduTx"), txPath.DestinationIPdus.Single());
            Assert.Equal(IPduDirectionType.ReceiveOnly, rxPath.Direction);
            Assert.Equal(ComStackModuleType.CanIf, rxPath.SourceModule);
            Assert.Same(host.Container("CanIf", "CanIfRxPduConfig", "PduRx"), rxPath.SourceIPdu);
            // Equality on the flags value means CanIf is the only bit set: no Com, PduR or Dcm
            // flag.
            Assert.Equal(ComStackModuleType.CanIf, table.UsedModules);
        }

        [Fact]
        public void TheSchMExclusiveAreaIsWrittenOnceAndReusedByASecondRun()
        {
            CanCommunicationConnectorValue can0;
            Host host = Host.WithTxAndRxPdu(out can0);
            host.Update();
            // A second run is made directly, with the SchM configuration imported afresh from the
            // first run's result, in Batch mode.
            CanIfConfigPlugin.UpdateCanIfConfiguration(host.Ecu.EcuConfiguration, host.CanIf,
                EntityImport.Import<ISchM>(host.Ecu.Module("SchM")), PluginMessageMode.Batch);

            // Single names after two runs show that the first run's SchM containers are reused,
            // not added again.
            Assert.Equal(new[] { "CanIf" }, host.Names("SchM", "SchMModuleConfiguration"));
            Assert.Equal("CanIf", Host.Value(host.Container("SchM", "SchMModuleConfiguration", "CanIf"), "SchMModuleLiteral"));
            EcuConfigurationContainer instance = host.Container("SchM", "InstanceConfiguration", "CanIf");
            Assert.Equal("CANIF_INSTANCE", Host.Value(instance, "SchMInstanceLiteral"));
            // "/CanIf" matches what ModuleContainer.ToString gives a module wrapper: it has no
            // parent, so the result is "/" followed by its name.
            Assert.Equal("/CanIf", Host.Reference(instance, "ModuleConfigurationRef").Value);
            Assert.Equal("/Implementations/CanIf_Impl", Host.Reference(instance, "ImplementationRef").Value);
            Assert.Equal(new[] { "EA_CanIf" }, host.Names("SchM", "ExclusiveAreaConf"));
            Assert.Equal("CANIF_EXCLUSIVE_AREA", Host.Value(host.Container("SchM", "ExclusiveAreaConf", "EA_CanIf"), "SchMExclusiveAreaLiteral"));
        }

        [Fact]
        public void AnOutdatedEcuCConfigurationIsReportedAndChangesNothing()
        {
            Host host = new Host("Com");
            CanCommunicationConnectorValue can0 = host.Ecu.AddController("Can0", true);
            host.Ecu.AddFrame(can0, true, 0x100, CanAdressingModeType.Standard, new SignalIPduValue { Name = "PduTx" });

            // No UpdateEcuC follows AddFrame here, unlike the other tests. The run is expected to
            // report the outdated EcuC configuration rather than throw.
            host.Update();

            Assert.IsType<EcuCConfigurationOutdatedErrorMessage>(MessageForwarder.Messages.Single());
            // Nothing is written: CanIf and SchM stay without containers, and UsedModules stays
            // None (0).
            Assert.Empty(host.Ecu.Module("CanIf").Container);
            Assert.Empty(host.Ecu.Module("SchM").Container);
            Assert.Equal(ComStackModuleType.None, host.Ecu.EcuConfiguration.IPduRoutingTable.UsedModules);
        }

        [Fact]
        public void AnIPduThatNoFrameCarriesIsWarnedAbout()
        {
            CanCommunicationConnectorValue can0;
            Host host = Host.WithTxAndRxPdu(out can0);
            // This Rx IPdu is added on can0 after WithTxAndRxPdu built the model, and no frame
            // carries it.
            host.Ecu.AddIPdu(can0, false, new SignalIPduValue { Name = "Untriggered" });

            host.Update();

            Message warning = MessageForwarder.Messages.Single();
            Assert.IsType<FrameOfIPduNotTriggeredWarningMessage>(warning);
            // The single warning carries one parameter, whose text is the untriggered PDU's name.
            Assert.Equal("Untriggered", warning.Parameters.Single().Key);
        }

        [Fact]
        public void TwoPdusInAFrameOrTwoPathsOfATxPduStopTheUpdate()
        {
            Host twoPdus = new Host("Com");
            CanCommunicationConnectorValue can0 = twoPdus.Ecu.AddController("Can0", true);
            // Two PDUs mapped into one frame make the update throw CanIfPluginException after
            // submitting one error message.
            twoPdus.Ecu.AddFrame(can0, true, 0x100, CanAdressingModeType.Standard,
                new SignalIPduValue { Name = "One" }, new SignalIPduValue { Name = "Two" });
            twoPdus.Ecu.UpdateEcuC();
            Assert.Throws<CanIfPluginException>(() => twoPdus.Update());
            Message error = MessageForwarder.Messages.Single();
            Assert.IsType<OnlyOneIPduPerFrameAllowedErrorMessage>(error);
            Assert.Equal(DialogFormat.Html, error.DialogFormat);
            // The parameter text is the frame's name, Frame_One here, and the error uses the Html
            // dialog format.
            Assert.Equal("Frame_One", error.Parameters.Single().Key);

            Host twoPaths = Host.WithTxAndRxPdu(out can0);
            List<IPduPath> paths = twoPaths.Ecu.EcuConfiguration.IPduRoutingTable.IPduPathDictionary
                .Single(entry => entry.Key.Name == "PduTx").Value;
            // A second path is added to PduTx's list in the routing table. It is a separate object
            // sharing the GlobalPdu, so Distinct keeps both and the Tx PDU has two paths. This
            // case does not check messages.
            paths.Add(new IPduPath { GlobalPdu = paths[0].GlobalPdu });
            Assert.Throws<CanIfPluginException>(() => twoPaths.Update());
        }

        [Fact]
        public void UpdateIPduPathsAfterImportLinksNewPathsToTheImportedPduConfigs()
        {
            CanCommunicationConnectorValue can0;
            Host host = Host.WithTxAndRxPdu(out can0);
            host.Update();
            host.Ecu.UnlinkIPduPaths();
            IPduRoutingTable table = host.Ecu.EcuConfiguration.IPduRoutingTable;
            // The paths are taken before the call, so these same path objects, not new ones, must
            // get their CanIf containers back.
            IPduPath txPath = table.IPduPaths.Single(p => p.GlobalPdu.Name == "PduTx");
            IPduPath rxPath = table.IPduPaths.Single(p => p.GlobalPdu.Name == "PduRx");

            CanIfConfigPlugin.UpdateIPduPathsAfterImport(host.Ecu.EcuConfiguration, PluginMessageMode.Batch);

            Assert.Same(host.Container("CanIf", "CanIfTxPduConfig", "PduTx"), txPath.DestinationIPdus.Single());
            Assert.Same(host.Container("CanIf", "CanIfRxPduConfig", "PduRx"), rxPath.SourceIPdu);
        }

        [Fact]
        public void UpdateIPduPathsAfterImportChangesNothingWithoutACanIfInitConfiguration()
        {
            CanCommunicationConnectorValue can0;
            Host host = Host.WithTxAndRxPdu(out can0);
            host.Update();
            host.Ecu.UnlinkIPduPaths();
            ModuleConfiguration canIf = host.Ecu.Module("CanIf");
            // With the top-level CanIfInitConfiguration container gone, relinking must change
            // nothing. The CanIf module is then removed entirely, and the next call must neither
            // throw nor link anything.
            canIf.Container.RemoveAll(c => c.Name == "CanIfInitConfiguration");

            CanIfConfigPlugin.UpdateIPduPathsAfterImport(host.Ecu.EcuConfiguration, PluginMessageMode.Batch);
            host.Ecu.EcuConfiguration.Modules.Remove(canIf);
            CanIfConfigPlugin.UpdateIPduPathsAfterImport(host.Ecu.EcuConfiguration, PluginMessageMode.Batch);

            // Assert.All passes on an empty sequence, but WithTxAndRxPdu gives a Tx and an Rx path
            // here, so both are checked.
            Assert.All(host.Ecu.EcuConfiguration.IPduRoutingTable.IPduPaths, p => Assert.Empty(p.DestinationIPdus));
            Assert.All(host.Ecu.EcuConfiguration.IPduRoutingTable.IPduPaths, p => Assert.Null(p.SourceIPdu));
        }
    }
}
