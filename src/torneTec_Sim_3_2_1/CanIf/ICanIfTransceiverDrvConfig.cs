using System.ComponentModel;
using torneTec.CmnEcuConfigBaseServices;

namespace torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.torneTec_Sim_3_2_1.CanIf
{
    /// <summary>
    /// Transceiver settings served by the CAN Interface. CanIfTrcvIdRef has only a getter, so
    /// transceiver references are added to or removed from the collection in place and the
    /// collection itself is never replaced.
    /// </summary>
    public interface ICanIfTransceiverDrvConfig : IModuleContainer
    {
        /// <summary>
        /// This parameter defines if a respective transceiver of the referenced CAN Transceiver Driver modules is queriable for wake up events.
        ///
        /// True: Enabled
        /// False: Disabled
        /// </summary>
        [Description(@"
                      This parameter defines if a respective transceiver of the referenced CAN Transceiver Driver modules is queriable for wake up events.

                      True: Enabled
                      False: Disabled
                    ")]
        bool CanIfTrcvWakeupSupport { get; set; }

        /// <summary>
        /// Logical handle of the underlying CAN transceiver to be served by the CAN Interface.
        /// </summary>
        [Description(@"Logical handle of the underlying CAN transceiver to be served by the CAN Interface.")]
        IParameters<string> CanIfTrcvIdRef { get; }

    }
}
