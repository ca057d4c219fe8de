/*
 * Adds the initialisation type and order to group and parameter initial values, and the
 * configuration-protected flag to the protection settings. Each is added on top of what the
 * inherited methods load.
 */
#region

using System.Xml;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileReader3038 : domOptfileReader3037
    {
        // Constants

        #region Methods

        public override void LoadGroupInitValue(string a_state, XmlElement a_node, domParameterValueBase a_value)
        {
            base.LoadGroupInitValue(a_state, a_node, a_value);

            // Type and order are read only for values the base marked as initialised. Both
            // attributes must then hold integers, or Convert.ToInt32 throws.
            if (a_value.IsInitialised)
            {
                a_value.InitialisationType = (eInitialisationType)System.Convert.ToInt32(a_node.GetAttribute("initType"));
                a_value.InitialisationOrder = System.Convert.ToInt32(a_node.GetAttribute("initOrder"));
            }
        }

        // Load Parameter Protection and Initialisation

        public override void LoadParameterInitValue(XmlElement a_node, domParameterValueBase a_value)
        {
            base.LoadParameterInitValue(a_node, a_value);

            // Same rule as for group values.
            if (a_value.IsInitialised)
            {
                a_value.InitialisationType = (eInitialisationType)System.Convert.ToInt32(a_node.GetAttribute("initType"));
                a_value.InitialisationOrder = System.Convert.ToInt32(a_node.GetAttribute("initOrder"));
            }
        }

        public override void LoadProtection(XmlElement a_node)
        {
            base.LoadProtection(a_node);

            // The null check is repeated here because this override reads the node itself after
            // the base call.
            if (a_node != null)
            {
                m_optfile.Protection.ConfigurationProtected = ((a_node.GetAttribute("configurationProtected") == "true") ? true : false);
            }
        }

        #endregion
    }
}
