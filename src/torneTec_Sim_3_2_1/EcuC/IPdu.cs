using System.ComponentModel;
using System.Linq;
using torneTec.CmnEcuConfigBaseServices;

namespace torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.torneTec_Sim_3_2_1.EcuC
{
    /// <summary>
    /// A single global Pdu. PduLength counts bits, not bytes, so an 8-byte CAN DLC corresponds to
    /// 64.
    /// </summary>
    public interface IPdu : IModuleContainer
    {
        /// <summary>
        /// Length in bits of the Pdu.
        /// </summary>
        [Description(@"Length in bits of the Pdu.")]
        long PduLength { get; set; }

        /// <summary>
        /// Optional reference to the PduToFrameMapping from the SystemTemplate which this Pdu represents.
        /// </summary>
        [Description(@"Optional reference to the PduToFrameMapping from the SystemTemplate which this Pdu represents.")]
        string SysTPduToFrameMappingRef { get; set; }

    }
}
