// Stand-in for SystemDesk's API (SystemDesk, the host that loads the plug-in, is not available):
// an ECU's configuration, its module configurations and containers, and its IPdu routing table.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations.Core;
using torneTec.SystemDesk.Entities.SoftwareComponents;
using torneTec.SystemDesk.Entities.Systems;
using torneTec.SystemDesk.Entities.Topology;

namespace torneTec.SystemDesk.Entities.EcuConfigurations
{
    public class EcuConfiguration
    {
        public EcuConfiguration(EcuInstanceValue owner, SystemValue ownerSystemValue)
        {
            Owner = owner;
            OwnerSystemValue = ownerSystemValue;
        }

        public EcuInstanceValue Owner { get; private set; }

        public SystemValue OwnerSystemValue { get; private set; }

        public List<ModuleConfiguration> Modules { get; } = new List<ModuleConfiguration>();

        public IPduRoutingTable IPduRoutingTable { get; } = new IPduRoutingTable();

        /// <summary>
        /// The container of any module configuration with the given reference path; null where there is none.
        /// </summary>
        public EcuConfigurationContainer FindContainer(string qualifiedName)
        {
            return Modules.SelectMany(m => m.Container).SelectMany(c => c.SelfAndDescendants())
                .FirstOrDefault(c => c.QualifiedName == qualifiedName);
        }
    }

    public class ModuleConfiguration : EntityValue
    {
        /// <summary>
        /// Creates a module configuration and adds it to the ECU configuration.
        /// </summary>
        public ModuleConfiguration(EcuConfiguration ecuConfiguration, string name, string definitionReference)
        {
            EcuConfiguration = ecuConfiguration;
            Name = name;
            DefinitionReference = definitionReference;
            ecuConfiguration.Modules.Add(this);
        }

        public EcuConfiguration EcuConfiguration { get; private set; }

        public string DefinitionReference { get; private set; }

        /// <summary>
        /// Reference to the module's implementation.
        /// </summary>
        public string ImplementationRef { get; set; }

        /// <summary>
        /// The top-level containers.
        /// </summary>
        public List<EcuConfigurationContainer> Container { get; } = new List<EcuConfigurationContainer>();

        /// <summary>
        /// The internal behavior of the module's basic software component, once made.
        /// </summary>
        public BswInternalBehaviorValue InternalBehavior { get; set; }
    }

    public class EcuConfigurationContainer
    {
        public Guid Id { get; } = Guid.NewGuid();

        public string Name { get; set; }

        /// <summary>
        /// The reference path: the module configuration's name followed by the container names down to this one.
        /// </summary>
        public string QualifiedName { get; set; }

        public string DefinitionReference { get; set; }

        public List<EcuConfigurationContainer> SubContainers { get; } = new List<EcuConfigurationContainer>();

        public List<ParameterValue> ParameterValues { get; } = new List<ParameterValue>();

        public List<ReferenceValue> ReferenceValues { get; } = new List<ReferenceValue>();

        /// <summary>
        /// This container and all containers below it.
        /// </summary>
        public IEnumerable<EcuConfigurationContainer> SelfAndDescendants()
        {
            return new[] { this }.Concat(SubContainers.SelectMany(container => container.SelfAndDescendants()));
        }
    }

    public class ParameterValue
    {
        public string DefinitionReference { get; set; }

        public object Value { get; set; }
    }

    public class ReferenceValue
    {
        public string DefinitionReference { get; set; }

        /// <summary>
        /// The reference path as written.
        /// </summary>
        public string Value { get; set; }

        public ValueReference ValueReference { get; set; }
    }

    public class ValueReference
    {
        /// <summary>
        /// The container the reference path names; null where there is none.
        /// </summary>
        public EcuConfigurationContainer TargetObject { get; set; }
    }
}

namespace torneTec.SystemDesk.Entities.EcuConfigurations.Core
{
    [Flags]
    public enum ComStackModuleType
    {
        None = 0,
        Com = 1,
        PduR = 2,
        CanIf = 4,
        Dcm = 8
    }

    [Flags]
    public enum IPduDirectionType
    {
        None = 0,
        ReceiveOnly = 1,
        TransmitOnly = 2
    }

    public class IPduRoutingTable
    {
        /// <summary>
        /// Each PDU's IPdu paths; null until the host's EcuC update built it.
        /// </summary>
        public Dictionary<PduValue, List<IPduPath>> IPduPathDictionary { get; set; }

        public IEnumerable<IPduPath> IPduPaths
        {
            get
            {
                return IPduPathDictionary == null ? Enumerable.Empty<IPduPath>()
                    : IPduPathDictionary.Values.SelectMany(paths => paths).Distinct();
            }
        }

        public ComStackModuleType UsedModules { get; set; }
    }

    /// <summary>
    /// The way of one PDU through the communication stack.
    /// </summary>
    public class IPduPath
    {
        /// <summary>
        /// The EcuC Pdu container of the PDU.
        /// </summary>
        public EcuConfigurationContainer GlobalPdu { get; set; }

        public IPduDirectionType Direction { get; set; }

        public ComStackModuleType SourceModule { get; set; }

        public ComStackModuleType DestModules { get; set; }

        public EcuConfigurationContainer SourceIPdu { get; set; }

        public List<EcuConfigurationContainer> DestinationIPdus { get; } = new List<EcuConfigurationContainer>();

        /// <summary>
        /// Adds a destination; one written again under the same path takes the place of the old one.
        /// </summary>
        public void AddDestinationIPdu(EcuConfigurationContainer container)
        {
            DestinationIPdus.RemoveAll(destination => destination.QualifiedName == container.QualifiedName);
            DestinationIPdus.Add(container);
        }
    }
}
