using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    /// <summary>
    /// An event args class that holds a message posted to one or another of callback channels.
    /// </summary>
    public class uilMessageEventArgs : EventArgs
    {
        /// <summary>
        /// Underlying message.
        /// </summary>
        private uilMessage m_message;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public uilMessageEventArgs(uilMessage a_message)
        {
            // The message is stored as given; no copy is made, so every handler sees the same
            // instance the sender holds.
            m_message = a_message;
        }

        /// <summary>
        /// The message passed.
        /// </summary>
        public uilMessage Message
        {
            // Read-only, so a handler cannot swap the message for another one, though it can still
            // change the message's own properties.
            get { return m_message; }
        }
    }
}
