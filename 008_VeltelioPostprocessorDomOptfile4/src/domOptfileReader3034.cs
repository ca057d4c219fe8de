/*
 * Adds the duration format to the general settings. It is read from the value attribute of
 * pmp:config-duration-format, converted to an integer and cast to eDurationFormat; a missing
 * attribute makes the conversion throw.
 */
#region

using System.Xml;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileReader3034 : domOptfileReader3033
    {
        // Duration Format

        #region Methods

        public override void LoadConfigGeneral(XmlNode a_modelRoot)
        {
            base.LoadConfigGeneral(a_modelRoot);

            XmlElement durationFormatElem = SelectSingleNode(a_modelRoot, "pmp:configuration/pmp:config-duration-format");
            m_optfile.General.DurationFormat = (eDurationFormat)System.Convert.ToInt32(durationFormatElem.GetAttribute("value"));
        }

        #endregion
    }
}
