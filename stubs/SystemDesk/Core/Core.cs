// Stand-in for SystemDesk's API (SystemDesk, the host that loads the plug-in, is not available):
// the host's message list and what plug-ins tell it.
using System.Collections.Generic;
using torneTec.SystemDesk.Core.Messages;

namespace torneTec.SystemDesk.Core
{
    public enum DialogFormat
    {
        Plain,
        Html
    }

    public enum PluginMessageMode
    {
        Interactive,
        Batch
    }

    /// <summary>
    /// The host's message list, and the links that message parameters carry.
    /// </summary>
    public static class MessageForwarder
    {
        public static List<Message> Messages { get; } = new List<Message>();

        public static string EncodeParameterLinkInfo(string kind, object entity)
        {
            return kind + ":" + entity;
        }
    }
}
