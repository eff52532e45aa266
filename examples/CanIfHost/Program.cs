/*
 * Runs the CanIf plug-in against a small hand-built ECU and prints what it produced. Main builds
 * the ECU through HostEcu and writes the EcuC PDUs and routing table. It then imports the CanIf
 * and SchM module wrappers and calls, in order, the plug-in's configuration update, its IPdu path
 * update after the paths were rebuilt unlinked, and its component update. The configuration tree
 * and paths are printed between steps and the collected messages last. Print, PrintIPduPaths and
 * Last only format output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Messages;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Entities.EcuConfigurations.Core;
using torneTec.SystemDesk.Entities.Topology;
using torneTec.SystemDesk.Libraries.EcuConfigurationServices.WrapperEntityImportExport;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Internal;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.torneTec_3_2_1.SchM;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.torneTec_Sim_3_2_1.CanIf;

namespace CanIfHost
{
    /// <summary>
    /// Does SystemDesk's part and no more: builds a small ECU in the stand-in, hands the CanIf plug-in
    /// its wrappers, calls it as SystemDesk does and prints what came back.
    /// </summary>
    public static class Program
    {
        #region Methods

        public static void Main()
        {
            // CanIf, SchM and EcuC must be among these names, because Module is later asked for
            // them and throws for a missing one.
            HostEcu host = new HostEcu(0.01, 500000, "CanIf", "SchM", "EcuC", "Com", "Dcm");
            // Can0 supports wake-up by controller and Can1 does not.
            CanCommunicationConnectorValue can0 = host.AddController("Can0", true);
            CanCommunicationConnectorValue can1 = host.AddController("Can1", false);
            // Sent and received frames on both controllers, including one extended-addressing
            // frame and two Dcm IPdus, so the routing table gets Dcm paths as well as Com paths.
            host.AddFrame(can0, true, 0x120, CanAdressingModeType.Standard, new SignalIPduValue { Name = "EngineStatus" });
            host.AddFrame(can0, true, 0x100, CanAdressingModeType.Standard, new SignalIPduValue { Name = "VehicleSpeed" });
            host.AddFrame(can0, false, 0x18FF0010, CanAdressingModeType.Extended, new SignalIPduValue { Name = "BrakeCommand" });
            host.AddFrame(can1, true, 0x200, CanAdressingModeType.Standard, new SignalIPduValue { Name = "DoorStatus" });
            host.AddFrame(can1, false, 0x7E0, CanAdressingModeType.Standard, new DcmIPduValue { Name = "DiagRequest" });
            host.AddFrame(can1, true, 0x7E8, CanAdressingModeType.Standard, new DcmIPduValue { Name = "DiagResponse" });
            // LightStatus gets an IPdu port but no frame, so UpdateEcuC makes no global PDU or
            // routing path for it.
            host.AddIPdu(can1, true, new SignalIPduValue { Name = "LightStatus" });
            // Runs before the plug-in calls, so the configuration they receive already holds the
            // global PDUs and IPdu paths.
            host.UpdateEcuC();

            ICanIf canIf = EntityImport.Import<ICanIf>(host.Module("CanIf"));
            ISchM schM = EntityImport.Import<ISchM>(host.Module("SchM"));
            CanIfConfigPlugin.UpdateCanIfConfiguration(host.EcuConfiguration, canIf, schM, PluginMessageMode.Batch);
            Console.WriteLine("== Update CanIf configuration");
            Print(host.Module("CanIf").Container, string.Empty);
            Print(host.Module("SchM").Container, string.Empty);
            PrintIPduPaths(host.EcuConfiguration);

            // The paths are first replaced by copies that keep only the global PDU, direction and
            // modules, and the next call works on those copies.
            host.UnlinkIPduPaths();
            CanIfConfigPlugin.UpdateIPduPathsAfterImport(host.EcuConfiguration, PluginMessageMode.Batch);
            Console.WriteLine("== Update IPdu paths after import");
            PrintIPduPaths(host.EcuConfiguration);

            CanIfSwcPlugin.UpdateCanIfComponent(host.Module("CanIf"));
            Console.WriteLine("== Update CanIf Component: " + host.Module("CanIf").InternalBehavior.Name);

            Console.WriteLine("== Messages");
            // Messages gathered during the plug-in calls above are printed once, at the end.
            foreach (Message message in MessageForwarder.Messages)
            {
                Console.WriteLine(message);
            }
        }

        /// <summary>
        /// Prints each container with its parameters and references, then recurses into its
        /// subcontainers with two more spaces of indent; a reference whose target is null is marked
        /// "(no container)".
        /// </summary>
        private static void Print(IEnumerable<EcuConfigurationContainer> containers, string indent)
        {
            foreach (EcuConfigurationContainer container in containers)
            {
                Console.WriteLine(indent + container.Name + " (" + container.DefinitionReference + ")");
                foreach (ParameterValue parameter in container.ParameterValues)
                {
                    Console.WriteLine(indent + "  " + Last(parameter.DefinitionReference) + " = " + parameter.Value);
                }
                foreach (ReferenceValue reference in container.ReferenceValues)
                {
                    EcuConfigurationContainer target = reference.ValueReference.TargetObject;
                    Console.WriteLine(indent + "  " + Last(reference.DefinitionReference) + " -> " + reference.Value
                        + (target == null ? " (no container)" : string.Empty));
                }
                Print(container.SubContainers, indent + "  ");
            }
        }

        private static void PrintIPduPaths(EcuConfiguration ecuConfiguration)
        {
            Console.WriteLine("IPdu paths (used modules: " + ecuConfiguration.IPduRoutingTable.UsedModules + ")");
            foreach (KeyValuePair<PduValue, List<IPduPath>> entry in ecuConfiguration.IPduRoutingTable.IPduPathDictionary)
            {
                foreach (IPduPath path in entry.Value)
                {
                    // A null SourceIPdu is left out, and each destination IPdu adds its qualified
                    // name after a space, so a path with no destinations adds nothing there.
                    Console.WriteLine("  " + entry.Key.Name + ": " + path.Direction + ", from " + path.SourceModule
                        + (path.SourceIPdu == null ? string.Empty : " " + path.SourceIPdu.QualifiedName)
                        + ", to " + path.DestModules
                        + string.Concat(path.DestinationIPdus.Select(destination => " " + destination.QualifiedName)));
                }
            }
        }

        private static string Last(string definitionReference)
        {
            // Returns the text after the last '/', so "/A/B/Name" gives "Name"; without a '/',
            // LastIndexOf gives -1 and the whole string is returned.
            return definitionReference.Substring(definitionReference.LastIndexOf('/') + 1);
        }

        #endregion
    }
}
