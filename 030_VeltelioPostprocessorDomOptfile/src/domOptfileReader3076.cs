using System;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile {
  // Version 3076 changes the units in the config.
  public class domOptfileReader3076 : domOptfileReader3075 {

    /// <summary>
    /// Reader for version 3076 settings files; it reads the output and file units and repairs
    /// loaded data after loading.
    /// </summary>
    public domOptfileReader3076(INotifierInteractive a_notifier) : base(a_notifier) {
    }

    /// <summary>
    /// Runs the repairs one after another in this fixed order once loading is done. Any repair that
    /// depends on the result of another must stay after it.
    /// </summary>
    public override void PostLoad() {
      // Fix up any loaded inner linear units.
      FixInnerLinearUnits();

      // Make sure the last block is terminated with a CR and/or LF.
      FixLastBlockCrLf();

      // Fix the workplane rotary axes.
      FixWPRotaryAxes();

      // Fix up join-up segment commands.
      FixJoinupSegmentCommands();

      // Fix up arc commands state.
      FixArcCommandsState();

      // Fix up mismatched old feedrate after cycles.
      FixOldFeedRateAfterCycles();

      // Fix up the join-up workplane.
      FixJoinupWorkplane();

      // Fix supported cycles lookup table.
      FixSupportedCycles();

      // Fix the cycle type for renamed cycles.
      FixRenamedCycleTypes();

      // Fix bug 2630 backward compatibility.
      FixBug2630Backward();

      // Fix workplane source.
      FixWorkplaneSource();

      // Fix plane mode reset.
      FixPlaneModeReset();

      // Fix up probing support.
      FixProbingSupport();

      // Fix up robot revolver start/end commands.
      FixRRStartEndCommands();

      // Fix the tool length block items.
      FixToolLengthBlockItems();

      // Fix the support for ACC in tool length compensation.
      FixACCForToolLengthCompensation();

      // Fix the parameters that are not initialisable.
      FixNotInitialisableParams();
    }

    // Load any general settings.
    public override void LoadConfigGeneral(XmlNode a_root) {
      // Call the base class first.
      base.LoadConfigGeneral(a_root);

      // Find the units node.
      XmlElement unitsNode = SelectNode(a_root, "pmp:configuration/pmp:config-units");

      // Read the linear units.
      m_optfile.General.UnitsLinear = uEnum<eUnitsLinear>.Parse(unitsNode.GetAttribute("linear"), true);

      // Read the angular units.
      m_optfile.General.UnitsAngular
          = uEnum<eUnitsAngular>.Parse(unitsNode.GetAttribute("angular"), true);

      // Read the linear optfile units.
      m_optfile.General.OptfileUnitsLinear
         = uEnum<eOptfileUnitsLinear>.Parse(unitsNode.GetAttribute("optfile-linear"), true);

      // Read the angular optfile units.
      m_optfile.General.OptfileUnitsAngular
        = uEnum<eOptfileUnitsAngular>.Parse(unitsNode.GetAttribute("optfile-angular"), true);
    }
  }
}
