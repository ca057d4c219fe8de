/*
 * Adds feedrate settings to the general configuration and a constant surface speed flag to the
 * multiaxis configuration. It also turns the general post-load and feed mode hooks into empty
 * methods, and makes the multiaxis pre-load check always return true.
 */
#region

using System;
using System.Xml;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileReader3044 : domOptfileReader3043
    {
        #region Methods

        public override void LoadConfigGeneral(XmlNode a_root)
        {
           base.LoadConfigGeneral(a_root);
           XmlElement feedratesNode = SelectSingleNode(a_root, "pmp:configuration/pmp:config-feedrates");

           // StringToDouble parses the two numbers. Convert.ToBoolean accepts only true or false
           // in any letter case, so a missing useAdvInverseTime makes it throw.
           m_optfile.General.FeedrateMaxInverseTime = StringToDouble(feedratesNode.GetAttribute("maxInverseTime"));
           m_optfile.General.FeedrateRestrictiveCoeff = StringToDouble(feedratesNode.GetAttribute("restrictiveCoefficient"));
           m_optfile.General.FeedrateUseAdvInverseTime = Convert.ToBoolean(feedratesNode.GetAttribute("useAdvInverseTime"));
        }

        public override void PostLoadConfigGeneral(XmlNode a_root)
        {
          //blank method for detail level. 
        }

        public override bool PreLoadConfigMultiaxis(XmlNode a_root)
        {
          // This override does not call the base, so the inherited pre-load step that read the
          // calculation attribute no longer runs.
          return true;
        }   

        public override bool LoadConfigMultiaxis(XmlNode a_root)
        {
          // If the inherited load reports failure, nothing more is read and false is passed on.
          if (!base.LoadConfigMultiaxis(a_root))
              return false;
          XmlElement multiaxisNode = SelectSingleNode(a_root, "pmp:configuration/pmp:config-multiaxis-feedrate");
          // This replaces any UseConstantSurfaceSpeed set in earlier steps. The attribute must
          // parse as a boolean.
          m_optfile.Multiaxis.UseConstantSurfaceSpeed = Convert.ToBoolean(multiaxisNode.GetAttribute("useConstantSurfaceSpeed"));  
          return true;
        }

        public override void InitializeFeedModeParameter(XmlNode a_root)
        {
          //blank method for detail level. 
        }
 
        #endregion
    }
}
