/*
 * Holds the fields shared by error and warning messages as plain settable properties. The string
 * fields start as empty strings, while reference and auxiliary data start as null.
 */
#region U S I N G

using System;

#endregion

namespace Veltelio.Postprocessor.Dom.UILogic {
    public abstract class uilMessageBase {
        #region F I E L D S

        private object m_auxInformation;
        private string m_code = String.Empty;
        private string m_helpUrl = String.Empty;
        private object m_reference;
        private string m_text = String.Empty;

        #endregion

        #region P R O P E R T I E S

        public string Text {
            get { return m_text; }
            set { m_text = value; }
        }

        public string Code {
            get { return m_code; }
            set { m_code = value; }
        }

        public object Reference {
            get { return m_reference; }
            set { m_reference = value; }
        }

        public object AuxInformation {
            get { return m_auxInformation; }
            set { m_auxInformation = value; }
        }

        public string HelpUrl {
            get { return m_helpUrl; }
            set { m_helpUrl = value; }
        }

        /// <summary>
        /// Only Text decides emptiness. A message with a code or reference but no text still counts
        /// as empty. One whose Text was set to null does not, because null is not equal to
        /// String.Empty.
        /// </summary>
        public bool IsEmpty {
            get { return m_text == String.Empty; }
        }

        #endregion
    }
}
