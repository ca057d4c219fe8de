/*
 * Adds protection settings from the header and runtime event values from the general
 * configuration. Load runs the whole inherited load first, then reads pmp:protection under
 * pmp:option-file/pmp:header, then returns m_optfile.
 */
#region

using System.Xml;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    // ChnageRQ CHR 26833 Post-processor password change 

    public class domOptfileReader3029 : domOptfileReader3027
    {
        // load optfile

        public override domOptfile Load(XmlDocument a_data, string a_path)
        {
            base.Load(a_data, a_path);

            // Load protection setting / password
            LoadProtection(SelectSingleNode(a_data, "pmp:option-file/pmp:header/pmp:protection"));

           return m_optfile;
        }

        // load general operation related configurations

        public override void LoadConfigGeneral(XmlNode a_root)
        {
            base.LoadConfigGeneral(a_root);

            string id;
            eRuntimeEventValue value;
            domRunTimeEvent rte;

            // Each pp-event sets the value of an existing runtime event with the same id. An id
            // the indexer returns null for is skipped, so the file cannot add new events.
            foreach (XmlElement eventNode in a_root.SelectNodes("pmp:configuration/pmp:config-pp-events/pmp:pp-event",m_namespaceManager))
            {
                id = eventNode.GetAttribute("id");

                // The value must be an integer string. It is converted before the event lookup, so
                // a bad value fails even for an unknown id.
                value = (eRuntimeEventValue)System.Convert.ToInt32(eventNode.GetAttribute("value"));

                rte = m_optfile.RunTimeEvents[id];

                if (rte != null)
                {
                    rte.Value = value;
                }
            }
        }
        // Methods

        public virtual void LoadProtection(XmlElement a_node)
        {
            // A missing protection element leaves the protection settings unchanged.
            if (a_node != null)
            {
                m_optfile.Protection.Password = a_node.GetAttribute("password");
                m_optfile.Protection.Protected = ((a_node.GetAttribute("protected") == "true") ? true : false);
                // A protected file starts out needing a password check, and an unprotected one
                // does not.
                m_optfile.Protection.NeedCheckPassword = m_optfile.Protection.Protected;

            }
        }


    }
}
