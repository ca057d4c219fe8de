using System;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile {
  // Version 3075 adds the arc planar tolerance.
  public class domOptfileReader3075 : domOptfileReader3074 {

    /// <summary>
    /// Reader for version 3075 settings files, which adds the arc planar tolerance on top of
    /// everything the 3074 reader loads.
    /// </summary>
    public domOptfileReader3075(INotifierInteractive a_notifier) : base(a_notifier) {
    }

    /// <summary>
    /// Runs the base loader first, so all earlier arc and spline settings are set before the
    /// tolerance is added.
    /// </summary>
    public override void LoadConfigArcsSplines(XmlNode a_root) {
      // Call the base class first.
      base.LoadConfigArcsSplines(a_root);

      // Get the circular node.
      XmlElement crclNode = SelectNode(a_root, "pmp:configuration/pmp:config-circular");

      // Read the arc planar tolerance attribute.
      double arcPlanarTol = ParseDouble(crclNode.GetAttribute("arcPlanarTolerance"));

      // And set the value.
      m_optfile.ArcsSplines.ArcPlanarTolerance = arcPlanarTol;
    }
  }
}
