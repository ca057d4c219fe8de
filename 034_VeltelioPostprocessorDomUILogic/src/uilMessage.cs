using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    /// <summary>
    /// A message about some event or phenomenon.
    /// </summary>
    public class uilMessage : domIdentified<uilMessageList>, ICloneable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public uilMessage(string a_id) :
            base(a_id)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public uilMessage(string a_id, string a_text, string a_help = null) :
            base(a_id)
        {
            Text = a_text;
            HelpUrl = a_help;
        }

        /// <summary>
        /// The text of a message.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Overriden.
        /// </summary>
        public override string ToString()
        {
            // Returns null when no text was ever set.
            return Text;
        }

        /// <summary>
        /// Source of the message (if it has one).
        /// </summary>
        public object Reference { get; set; }

        /// <summary>
        /// Storage for additional data.
        /// </summary>
        public object AuxInformation { get; set; }

        /// <summary>
        /// Storage for URL of help page on the problem (if any).
        /// </summary>
        public string HelpUrl { get; set; }

        /// <summary>
        /// Clone current object.
        /// </summary>
        public object Clone()
        {
            // The copy is made with the runtime type of this message, so a subclass must have a
            // public constructor that takes a single id string, or the cast yields null and the
            // next line throws.
            uilMessage retVal = System.Activator.CreateInstance(GetType(), Id) as uilMessage;
            retVal.AuxInformation = AuxInformation;
            retVal.HelpUrl = HelpUrl;
            // Reference and AuxInformation are assigned as they stand, so the copy shares those
            // objects with this message.
            retVal.Reference = Reference;
            retVal.Text = Text;
            return retVal;
        }
    }
}
