/*
 * Exposes a static entry point that wraps creating or fetching the internal behavior of a CanIf
 * module configuration between a started and a finished info message, both submitted through one
 * message wrapper.
 */
using System.ComponentModel;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Messages;
using torneTec.SystemDesk.Entities;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Entities.SoftwareComponents;
using torneTec.SystemDesk.Libraries.BSWPluginBase;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Messages;

namespace torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Internal
{
	public class CanIfSwcPlugin
	{
		#region Developer methods

		#region Plugin Access Method
		[Description("Usage: RunBswPluginWithArgs(\"Update CanIf Component\")")]
		public static void UpdateCanIfComponent(ModuleConfiguration canIfConfiguration)
		{
			MessageWrapper messageWrapper = new MessageWrapper(false);
			messageWrapper.Submit(new UpdateCanIfStartedInfoMessage(canIfConfiguration));
			BswcHelper.CreateOrGetInternalBehavior(canIfConfiguration); 
			// Reached only if the behavior call above does not throw, so a failure leaves the
			// started message without a finished one.
			messageWrapper.Submit(new UpdateCanIfFinishedInfoMessage());
		}
		#endregion Plugin Access Method

		#endregion Developer methods
	}
}
