/*
 * Defines a serializable exception type whose one constructor passes its message to BaseException.
 */
using System;
using torneTec.SystemDesk.Core.Exceptions;

namespace torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.Exceptions
{
    [Serializable]
    public class CanIfPluginException : BaseException
    {
        /// <summary>
        /// Only a message is accepted; this class offers no inner-exception constructor.
        /// </summary>
        public CanIfPluginException(string message)
            : base(message)
        {
        }
    }
}
