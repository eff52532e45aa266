/*
 * Builds an HTML info message, code 1000, that names the CanIf module configuration being updated
 * and links to it as an entity; it is submitted before the code 1001 finished message.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Messages;
using torneTec.SystemDesk.Entities.EcuConfigurations;

namespace torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Messages
{
	public class UpdateCanIfStartedInfoMessage : InfoMessage	{
		public UpdateCanIfStartedInfoMessage(ModuleConfiguration canIfConfiguration)
		{
			ModuleName = "CanIfPlugin";
			MainModuleNumber = 103;
			SubModuleNumber = 160;
			DialogFormat = torneTec.SystemDesk.Core.DialogFormat.Html;
			MessageCode = 1000;
			string canIfConfigurationEncoded = MessageForwarder.EncodeParameterLinkInfo("entity", canIfConfiguration);
			AddParameter(canIfConfiguration.Name, canIfConfigurationEncoded);
		}
	}

}
