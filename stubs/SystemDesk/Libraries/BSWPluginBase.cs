// Stand-in for SystemDesk's API (SystemDesk, the host that loads the plug-in, is not available):
// the helpers that SystemDesk gives its basic software plug-ins.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Messages;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Entities.SoftwareComponents;

namespace torneTec.SystemDesk.Libraries.BSWPluginBase
{
    /// <summary>
    /// Hands a plug-in's messages to the host's message list.
    /// </summary>
    public class MessageWrapper
    {
        public MessageWrapper(bool runsInteractive)
        {
            RunsInteractive = runsInteractive;
        }

        /// <summary>
        /// Whether the host shows the messages to a user as they come, or only lists them.
        /// </summary>
        public bool RunsInteractive { get; private set; }

        public void Submit(Message message)
        {
            MessageForwarder.Messages.Add(message);
        }
    }

    /// <summary>
    /// Keeps a container list in line with a source: the containers asked for stay or are added,
    /// and on Dispose every other container of the list is removed.
    /// </summary>
    public class SynchronizedContainerList<T> : IDisposable where T : IModuleContainer
    {
        private readonly IContainers<T> containers;
        private readonly List<T> used = new List<T>();

        public SynchronizedContainerList(IContainers<T> containers)
        {
            this.containers = containers;
        }

        public T CreateOrGetContainer(string name)
        {
            T container = containers.GetContainerByName(name);
            if (container == null)
            {
                container = containers.AddNew(name);
            }
            used.Add(container);
            return container;
        }

        public void Dispose()
        {
            foreach (T container in containers.Except(used).ToList())
            {
                containers.Remove(container);
            }
        }
    }

    public static class PduHelper
    {
        /// <summary>
        /// The name of the CanIf container of a PDU.
        /// </summary>
        public static string GetCanIfIPduName(PduValue pdu, FrameTriggeringValue frameTriggering)
        {
            return pdu.Name;
        }

        /// <summary>
        /// The name of the PduR PDU that a received or sent PDU is handed to or comes from.
        /// </summary>
        public static string GetPduRPduName(PduValue pdu, bool isRx)
        {
            return "PduR_" + pdu.Name + (isRx ? "_Rx" : "_Tx");
        }
    }

    public static class BswcHelper
    {
        /// <summary>
        /// The internal behavior of the module's basic software component, made on the first call.
        /// </summary>
        public static BswInternalBehaviorValue CreateOrGetInternalBehavior(ModuleConfiguration moduleConfiguration)
        {
            if (moduleConfiguration.InternalBehavior == null)
            {
                moduleConfiguration.InternalBehavior = new BswInternalBehaviorValue { Name = moduleConfiguration.Name + "_InternalBehavior" };
            }
            return moduleConfiguration.InternalBehavior;
        }
    }
}
