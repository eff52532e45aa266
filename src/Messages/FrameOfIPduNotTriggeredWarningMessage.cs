/*
 * Builds an HTML warning, code 1004, that names one PDU and links to it as an entity.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Messages;
using torneTec.SystemDesk.Entities.Communication;

namespace torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Messages
{
	public class FrameOfIPduNotTriggeredWarningMessage : WarningMessage	{
		public FrameOfIPduNotTriggeredWarningMessage(PduValue pdu)
		{
			ModuleName = "CanIfPlugin";
			MainModuleNumber = 103;
			SubModuleNumber = 160;
			DialogFormat = torneTec.SystemDesk.Core.DialogFormat.Html;
			MessageCode = 1004;
			string pduEncoded = MessageForwarder.EncodeParameterLinkInfo("entity", pdu);
			// Pairs the name with the encoded link; a null pdu fails here at the latest.
			AddParameter(pdu.Name, pduEncoded);
		}
	}

}
