/*
 * Builds a test ECU that always has the CanIf, SchM and EcuC modules, plus any extra modules a
 * test asks for. It imports CanIf and SchM wrappers over those modules, runs the CanIf
 * configuration update in batch mode, and offers lookups over the resulting containers by the
 * ending of their definition references. Every constructor call clears the static message list.
 * Test parallelization is turned off for the whole assembly, so one test cannot clear or mix in
 * another test's messages.
 */
using System.Collections.Generic;
using System.Linq;
using CanIfHost;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Entities.Topology;
using torneTec.SystemDesk.Libraries.EcuConfigurationServices.WrapperEntityImportExport;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Internal;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.torneTec_3_2_1.SchM;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.torneTec_Sim_3_2_1.CanIf;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CanIfPlugin.Tests
{
    /// <summary>
    /// Runs the plug-in as SystemDesk joins it, on an ECU of the example host, and reads the module configurations back.
    /// </summary>
    public class Host
    {
        public Host(params string[] moduleNames)
        {
            MessageForwarder.Messages.Clear();
            // Extra module names are appended after the three fixed ones.
            Ecu = new HostEcu(0.01, 500000, new[] { "CanIf", "SchM", "EcuC" }.Concat(moduleNames).ToArray());
            // These wrappers are imported once here, and each Update call reuses them.
            CanIf = EntityImport.Import<ICanIf>(Ecu.Module("CanIf"));
            SchM = EntityImport.Import<ISchM>(Ecu.Module("SchM"));
        }

        public HostEcu Ecu { get; private set; }

        public ICanIf CanIf { get; private set; }

        public ISchM SchM { get; private set; }

        /// <summary>
        /// One controller Can0 sending the signal PDU PduTx under 0x100 and receiving PduRx under the extended id 0x1ABCDEF0.
        /// </summary>
        public static Host WithTxAndRxPdu(out CanCommunicationConnectorValue can0)
        {
            Host host = new Host("Com");
            can0 = host.Ecu.AddController("Can0", true);
            host.Ecu.AddFrame(can0, true, 0x100, CanAdressingModeType.Standard, new SignalIPduValue { Name = "PduTx" });
            host.Ecu.AddFrame(can0, false, 0x1ABCDEF0, CanAdressingModeType.Extended, new SignalIPduValue { Name = "PduRx" });
            // EcuC is updated only after both frames have been added.
            host.Ecu.UpdateEcuC();
            return host;
        }

        public void Update()
        {
            // Runs in batch mode on the ECU configuration, using the CanIf and SchM wrappers
            // imported in the constructor.
            CanIfConfigPlugin.UpdateCanIfConfiguration(Ecu.EcuConfiguration, CanIf, SchM, PluginMessageMode.Batch);
        }

        /// <summary>
        /// The container of the given definition and name in a module configuration, or null.
        /// </summary>
        public EcuConfigurationContainer Container(string module, string definition, string name)
        {
            // Returns null when no container matches, and throws when two containers share both
            // the definition and the name.
            return Containers(module, definition).SingleOrDefault(c => c.Name == name);
        }

        public string[] Names(string module, string definition)
        {
            return Containers(module, definition).Select(c => c.Name).ToArray();
        }

        private IEnumerable<EcuConfigurationContainer> Containers(string module, string definition)
        {
            // Flattens every top-level container together with its descendants. The slash in the
            // suffix check makes definition "CanIfHthCfg" match ".../CanIfHthCfg" but not
            // ".../XCanIfHthCfg".
            return Ecu.Module(module).Container.SelectMany(c => c.SelfAndDescendants())
                .Where(c => c.DefinitionReference.EndsWith("/" + definition));
        }

        public static object Value(EcuConfigurationContainer container, string parameter)
        {
            // An absent parameter yields null, but the same parameter appearing twice throws.
            ParameterValue value = container.ParameterValues.SingleOrDefault(p => p.DefinitionReference.EndsWith("/" + parameter));
            return value == null ? null : value.Value;
        }

        public static ReferenceValue Reference(EcuConfigurationContainer container, string reference)
        {
            // Unlike Value, this throws when the reference is missing as well as when it repeats.
            return container.ReferenceValues.Single(r => r.DefinitionReference.EndsWith("/" + reference));
        }
    }
}
