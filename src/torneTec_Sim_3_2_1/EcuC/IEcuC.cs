using System.Collections.Generic;
using System.ComponentModel;
using torneTec.CmnEcuConfigBaseServices;

namespace torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.torneTec_Sim_3_2_1.EcuC
{
    /// <summary>
    /// EcuC module root. The global Pdu structure that PduIdRef strings refer to is held in
    /// PduCollection.
    /// </summary>
    [DefinitionRef("/torneTec_Sim/EcuC")]
    public interface IEcuC : IModule
    {
        /// <summary>
        /// Collection of all Pdu objects flowing through the Com-Stack.
        /// </summary>
        [Description(@"Collection of all Pdu objects flowing through the Com-Stack.")]
        IContainers<IPduCollection> PduCollection { get; }

    }
}
