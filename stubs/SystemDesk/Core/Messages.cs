// Stand-in for SystemDesk's API (SystemDesk, the host that loads the plug-in, is not available):
// the messages that plug-ins hand to the host, and the host's base exception.
using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.Core.Messages
{
    public abstract class Message
    {
        #region Properties

        public string ModuleName { get; set; }

        public int MainModuleNumber { get; set; }

        public int SubModuleNumber { get; set; }

        public DialogFormat DialogFormat { get; set; }

        public int MessageCode { get; set; }

        /// <summary>
        /// The message's parameters: each a text and the link it stands for.
        /// </summary>
        public List<KeyValuePair<string, string>> Parameters { get; } = new List<KeyValuePair<string, string>>();

        #endregion

        #region Methods

        public void AddParameter(string text, string link)
        {
            Parameters.Add(new KeyValuePair<string, string>(text, link));
        }

        public override string ToString()
        {
            return GetType().Name + " " + ModuleName + " " + MainModuleNumber + "." + SubModuleNumber + "." + MessageCode
                + string.Concat(Parameters.Select(parameter => " " + parameter.Key + " <" + parameter.Value + ">"));
        }

        #endregion
    }

    public class ErrorMessage : Message
    {
    }

    public class WarningMessage : Message
    {
    }

    public class InfoMessage : Message
    {
    }
}

namespace torneTec.SystemDesk.Core.Exceptions
{
    [Serializable]
    public class BaseException : Exception
    {
        public BaseException(string message)
            : base(message)
        {
        }
    }
}
