/*
 * Defines a plain-text info message, code 1001, with no parameters, submitted once the CanIf
 * internal behavior update has returned.
 */
using torneTec.SystemDesk.Core.Messages;

namespace torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Messages
{
	public class UpdateCanIfFinishedInfoMessage : InfoMessage	{
		public UpdateCanIfFinishedInfoMessage()
		{
			ModuleName = "CanIfPlugin";
			MainModuleNumber = 103;
			SubModuleNumber = 160;
			DialogFormat = torneTec.SystemDesk.Core.DialogFormat.Plain;
			MessageCode = 1001;
		}
	}

}
