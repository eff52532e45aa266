/*
 * Builds an HTML error, code 1002, that names one frame and links to it as an entity, using the
 * same module and submodule numbers as the plugin's other messages.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Messages;
using torneTec.SystemDesk.Entities.Communication;

namespace torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Messages
{
	public class OnlyOneIPduPerFrameAllowedErrorMessage : ErrorMessage	{
		public OnlyOneIPduPerFrameAllowedErrorMessage(FrameValue frame)
		{
			ModuleName = "CanIfPlugin";
			MainModuleNumber = 103;
			SubModuleNumber = 160;
			DialogFormat = torneTec.SystemDesk.Core.DialogFormat.Html;
			MessageCode = 1002;
			string frameEncoded = MessageForwarder.EncodeParameterLinkInfo("entity", frame);
			AddParameter(frame.Name, frameEncoded);
		}
	}

}
