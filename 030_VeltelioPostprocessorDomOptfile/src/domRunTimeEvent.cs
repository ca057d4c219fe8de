using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Represents runtime event
    /// Error if level = 0
    /// Warning if 1 <= level <= 4
    /// Message if level = 5
    /// Ignore if level >= 6
    /// </summary>
    public class domRunTimeEvent : domIdentifiedElement<domRunTimeEventList, IOptfileVisitor>,
        IRunTimeEventRO
    {
        /// <summary>
        /// Description of event
        /// </summary>
        private string m_description = string.Empty;
        /// <summary>
        /// A new event defaults to level 3, which reads as a warning.
        /// </summary>
        private int m_level = 3;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="a_id">identifier</param>
        public domRunTimeEvent(string a_id)
            : base(a_id)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="a_id">identifier</param>
        /// <param name="a_description">description</param>
        /// <param name="a_level">level</param>
        public domRunTimeEvent(string a_id, string a_description, int a_level, string a_helpUrl = null) : base(a_id)
        {
            m_description = a_description;
            HelpUrl = a_helpUrl;
            m_level = a_level;
        }

        /// <summary>
        /// Leaves HelpUrl unset; with the optional-argument constructor, a three-argument call
        /// binds here.
        /// </summary>
        public  domRunTimeEvent(string a_id,string a_description,int a_level) : base(a_id)
        {
            m_description = a_description;
            m_level = a_level;
        }

        /// <summary>
        /// Constructor of a prototype; the event keeps the default level.
        /// </summary>
        /// <param name="a_id">identifier</param>
        /// <param name="a_description">description</param>
        /// <param name="a_argumentType">rule for the arguments of the event</param>
        public domRunTimeEvent(string a_id, string a_description, domRunTimeEventArgumentType a_argumentType) : base(a_id)
        {
            m_description = a_description;
            ArgumentType = a_argumentType;
        }

        /// <summary>
        /// Return warning level by runttime event value
        /// </summary>
        /// <param name="a_value">Runttime event value</param>
        /// <returns>Level of warning</returns>
        public static int ValueToWarningLevel(eRuntimeEventValue a_value)
        {
            switch (a_value)
            {
                case eRuntimeEventValue.Error:
                    return 0;
                case eRuntimeEventValue.Warning:
                    // A warning maps back to 3, so levels 1, 2 and 4 become 3 after a round trip.
                    return 3;
                case eRuntimeEventValue.Message:
                    return 5;
                default: //Ignore
                    // Any other value, including Ignore, maps to 6.
                    return 6;
            }
        }

        [Comparable]
        public eRuntimeEventValue Value
        {
            get
            {
                switch (m_level)
                {
                    case 0:
                        return eRuntimeEventValue.Error;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        return eRuntimeEventValue.Warning;
                    case 5:
                        return eRuntimeEventValue.Message;
                    // Any level of 6 or above, and any negative level, reads as Ignore.
                    default: //Ignore
                        return eRuntimeEventValue.Ignore;
                }
            }
        }


        /// <summary>
        /// Double dispatch definition
        /// </summary>
        /// <param name="a_visitor">visitor</param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.VisitRunTimeEvent(this);
        }

        public override object Clone()
        {
            return Clone<domRunTimeEvent>();
        }

        #region  implementing domElement
        public override eContext Context
        {
            get { return eContext.RunTimeEvent; }
        }
        #endregion

        /// <summary>
        /// Event description
        /// </summary>
        public string Description
        {
            get { return m_description; }
        }

        /// <summary>
        /// The URL of Wiki for notification.
        /// </summary>
        public string HelpUrl
        {
            get;
            set;
        }

        /// <summary>
        /// The rule for the arguments of the event.
        /// </summary>
        public domRunTimeEventArgumentType ArgumentType
        {
            get;
            private set;
        }

        public int Level
        {
            get { return m_level; }
            set
            {
                // Notifies only on a real change, unlike most setters in this model.
                if(m_level != value)
                {
                    m_level = value;
                    this.Notify(this.CreateNotification(eAction.Level, this));
                }
            }
        }


        /// <summary>
        /// String to show in notifications.
        /// </summary>
        public override string ToString()
        {
            // Since the description may have format like %%PR(%1)%% will replace it.
            var re1 = new Regex(@"%\d",RegexOptions.CultureInvariant);
            // Patterns are written in lower case and match placeholders of either case.
            var re2 = new Regex(@"%%br\(%\d\)%%", RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
            var re3 = new Regex(@"%%pr\(%\d\)%%", RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

            // The literal "%1; %2; %3" is replaced first; then parameter and command placeholders,
            // and last any remaining %digit becomes the value text, so the wrapped forms must be
            // replaced before the bare ones.
            return re1.Replace(re2.Replace(re3.Replace(Description.Replace("%1; %2; %3", "X; Y; Z"), Strings.sParameter), Strings.sCommand), Strings.sValue);
        }

    }
}
