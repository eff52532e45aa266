using System.ComponentModel;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Entities;
using torneTec.SystemDesk.Core.Messages;
using torneTec.SystemDesk.Core.PlugInManagement;
using torneTec.SystemDesk.Core.Plugins;
using torneTec.SystemDesk.Core.Scripting;
using torneTec.SystemDesk.Entities;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Entities.EntityFoundation;
using torneTec.SystemDesk.Entities.ProjectFoundation;
using torneTec.SystemDesk.Entities.SoftwareComponents;
using torneTec.SystemDesk.Entities.SystemCore.RuntimeEnvironments;
using torneTec.SystemDesk.Entities.TimingEvents;
using torneTec.SystemDesk.Libraries.BSWPluginBase;
using torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Messages;

namespace torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Internal
{
	public class CanIfSwcPlugin
	{
		#region Developer methods

		#region Plugin Access Method
		[Description("Usage: RunBswPluginWithArgs(\"Update CanIf Component\"" )]
		public static void UpdateCanIfComponent(ModuleConfiguration canIfConfiguration)
		{
			BswcHelper.CreateOrGetInternalBehavior(canIfConfiguration); 
		}
		#endregion Plugin Access Method

		#endregion Developer methods
	}
}
