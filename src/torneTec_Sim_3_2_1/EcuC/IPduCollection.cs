using System.Collections.Generic;
using System.ComponentModel;
using torneTec.CmnEcuConfigBaseServices;

namespace torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.torneTec_Sim_3_2_1.EcuC
{
    /// <summary>
    /// Groups global Pdu containers. The collection has only a getter, so Pdus are added or removed
    /// in place and the collection itself is never replaced.
    /// </summary>
    public interface IPduCollection : IModuleContainer
    {
        /// <summary>
        /// 
        ///                                            One Pdu flowing through the COM-Stack.
        ///                                            This Pdu is used by all Com-Stack modules to aggree on referencing the same Pdu.
        ///                                        
        /// </summary>
        [Description(@"
                                            One Pdu flowing through the COM-Stack.
                                            This Pdu is used by all Com-Stack modules to aggree on referencing the same Pdu.
                                        ")]
        IContainers<IPdu> Pdu { get; }

    }
}
