/*
 * Checks that running the CanIf component update twice on a fresh host's CanIf module keeps the
 * same internal behavior object, and that the first run reports a start message naming the module
 * followed by a finish message. The message list is static and is cleared by the Host constructor,
 * so the host must be built before any update runs.
 */
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Entities.SoftwareComponents;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Internal;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Messages;
using Xunit;

namespace CanIfPlugin.Tests
{
    public class CanIfSwcPluginTests
    {
        [Fact]
        public void UpdateCanIfComponentKeepsOneInternalBehaviorAndReportsStartAndEnd()
        {
            // Building the host clears MessageForwarder.Messages, so message indices below count
            // from this test's first update.
            ModuleConfiguration canIf = new Host().Ecu.Module("CanIf");

            CanIfSwcPlugin.UpdateCanIfComponent(canIf);
            BswInternalBehaviorValue internalBehavior = canIf.InternalBehavior;
            // The second run must keep the behavior captured above instead of replacing it; after
            // both runs the forwarder holds four messages.
            CanIfSwcPlugin.UpdateCanIfComponent(canIf);

            Assert.NotNull(internalBehavior);
            Assert.Same(internalBehavior, canIf.InternalBehavior);
            Assert.IsType<UpdateCanIfStartedInfoMessage>(MessageForwarder.Messages[0]);
            Assert.Equal("CanIf", MessageForwarder.Messages[0].Parameters.Single().Key);
            Assert.IsType<UpdateCanIfFinishedInfoMessage>(MessageForwarder.Messages[1]);
            Assert.Equal(4, MessageForwarder.Messages.Count);
        }
    }
}
