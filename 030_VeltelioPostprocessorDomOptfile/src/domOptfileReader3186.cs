/*
 * Replaces how multiaxis linearisation is read for this format version.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3186 : domOptfileReader3184
    {
        #region Constructors/Destructor

        public domOptfileReader3186(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        #endregion

        #region Protected methods

        protected override void LoadMultiaxisLinearisation(XmlElement a_node)
        {
            // The base is not called; the value comes from the "linearization" attribute, spelled
            // with a z, and is parsed into eLinearisation by uEnum.
            m_optfile.Multiaxis.Linearisation = uEnum<eLinearisation>.Parse(a_node.GetAttribute("linearization"), true);
        }
        #endregion
    }
}
