/*
 * Loads an options file from XML into the shared m_optfile model through a chain of reader
 * classes, each subclassing an earlier reader and overriding selected load hooks. Most overrides
 * call the base implementation first and then read further attributes, either from the same
 * element or from a node under pmp:configuration, so a value set lower in the chain can be
 * overwritten higher up. Other overrides replace the base behaviour outright, such as the PostLoad
 * fix-up lists and the script string translation, and some hooks are emptied so that the base step
 * is skipped. All readers parse values with the same ParseBool, ParseInt, ParseDouble and uEnum
 * helpers.
 */
using System;
using System.Collections.Generic;

using System.Xml;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;


namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3127 : domOptfileReader3126    
    {
        public domOptfileReader3127(INotifierInteractive a_notifier) 
      : base(a_notifier)
        { }

        /// <summary>
        /// Lets the base build the column, then sets SortBy from the sortBy attribute, parsed
        /// case-insensitively because of the true argument. A null from the base is returned at
        /// once, without reading the attribute.
        /// </summary>
        public override domColumn LoadColumn(XmlElement a_node)
        {
          domColumn col = base.LoadColumn(a_node);
          if (col == null) { return null;	}
          col.SortBy = uEnum<eSortBy>.Parse(a_node.GetAttribute("sortBy"), true);
          return col;
        }

        /// <summary>
        /// Translates move types first and then obsolete parameters on that output. The order
        /// matters because the second step sees text the first step has already changed. Readers
        /// from 3138 on override this and keep only the second step.
        /// </summary>
        public override string TranslateScriptString(string a_sValue)
        {

            return TranslateObsoleteParameters(TranslateMoveType(a_sValue));
        }

        /// <summary>
        /// Replaces the base post-load sequence with this fixed list, run in this order. Several
        /// subclasses override it again with shorter lists, so a fix added here reaches them only
        /// if it is also added to their overrides.
        /// </summary>
        public override void PostLoad()
        {
            FixLastBlockCrLf();
            FixRenamedCycleTypes();
            FixPlaneModeReset();
            FixProbingSupport();
            FixRRStartEndCommands();
            FixToolLengthBlockItems();
            FixACCForToolLengthCompensation();
            FixNotInitialisableParams();
        }
    }

    public class domOptfileReader3128 : domOptfileReader3127
    {
      public domOptfileReader3128(INotifierInteractive a_notifier)
        : base(a_notifier)
      { }

      /// <summary>
      /// The base reads its frame-number attributes first. The two block-number output flags, for
      /// tables and for nested texts, are then read from the same element.
      /// </summary>
      public override void LoadConfigGeneralFrameNumber(XmlElement a_node)
      {
        base.LoadConfigGeneralFrameNumber(a_node);       
        m_optfile.General.BlockNumberOutputForTables = ParseBool(a_node.GetAttribute("outputForTables"));// add 3128      
        m_optfile.General.BlockNumberOutputForNestedTexts = ParseBool(a_node.GetAttribute("outputForNestedTexts"));// add 3128         
      }

    }
  public class domOptfileReader3129 : domOptfileReader3128
  {
    public domOptfileReader3129(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }

    /// <summary>
    /// An element without an incremental attribute gives eIncrementality.No. Otherwise the
    /// attribute is parsed case-insensitively as an eIncrementality name.
    /// </summary>
    protected override eIncrementality GetIncrementality(XmlElement a_node) //new 3129
    {
      if (!a_node.HasAttribute("incremental"))
      {
        return eIncrementality.No;
      }
      return uEnum<eIncrementality>.Parse(a_node.GetAttribute("incremental"), true);
    }   
  }

  public class domOptfileReader3130 : domOptfileReader3129
  {
    public domOptfileReader3130(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }

    /// <summary>
    /// After the base loads arcs and splines, helicalSupport is read from the config-circular node,
    /// which is selected relative to a_root.
    /// </summary>
    public override void LoadConfigArcsSplines(XmlNode a_root)
    {
      base.LoadConfigArcsSplines(a_root);
      //new in 3130
      XmlElement nodeArcs = SelectNode(a_root, "pmp:configuration/pmp:config-circular");
      m_optfile.ArcsSplines.HelicalSupport = ParseBool(nodeArcs.GetAttribute("helicalSupport"));
    }

    /// <summary>
    /// Empty override, so no post-load command fix-ups run for this reader or for any shown
    /// subclass, since none overrides it again.
    /// </summary>
    public override void PostLoadCommands()
    {          
    }

    /// <summary>
    /// Runs before loading. It clears the Axis reference of every axis parameter. Unless clipboard
    /// content is being loaded, it also sets XML access to Automatic and sets run-time event 0655
    /// to the warning level. It always returns true.
    /// </summary>
    public override bool PreLoad()
    {
      foreach (domParameterAxis axisParam in m_optfile.Parameters.Axes)
      {
        (axisParam as domParameterAxis).Axis = null;
      }
      // Clipboard loads skip these two assignments, so the file-wide XML access and event level
      // stay as they were.
      if (!m_isLoadingClipboard)
      {
        m_optfile.General.AccessToXml = eAccessToXml.Automatic;
        m_optfile.RunTimeEvents["0655"].Level = domRunTimeEvent.ValueToWarningLevel(eRuntimeEventValue.Warning);
      }      
      return true;
    }    
  }

  public class domOptfileReader3131 : domOptfileReader3130
  {
    public domOptfileReader3131(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }
    /// <summary>
    /// Replaces the base multiaxis loading entirely. A true linearization attribute maps to
    /// ByToolAxisAndPoint with join-up moves linearised, and false maps to None without them.
    /// resetAxes and linearizeFirstMove are read next. The maximum angle change and rotary
    /// positioning are not read from the element here and get fixed values of 360 and true.
    /// </summary>
    public override void LoadConfigMultiaxisBasic(XmlElement a_node)
    {
      if (ParseBool(a_node.GetAttribute("linearization")))
      {
        m_optfile.Multiaxis.Linearisation = eLinearisation.ByToolAxisAndPoint;
        m_optfile.Multiaxis.LineariseJoinUpMoves = true;
      }
      else
      {
        m_optfile.Multiaxis.Linearisation = eLinearisation.None;
        m_optfile.Multiaxis.LineariseJoinUpMoves = false;
      }
      m_optfile.Multiaxis.ResetAxes = uEnum<eResetAxes>.Parse(a_node.GetAttribute("resetAxes"), true);
      m_optfile.Multiaxis.LineariseFirstMove = ParseBool(a_node.GetAttribute("linearizeFirstMove"));      
      //new in 3131
      m_optfile.Multiaxis.MaximumMachinesAngleChange = 360;
      m_optfile.Multiaxis.UseRotaryAxesForPositioning = true;
    }

  }
  public class domOptfileReader3132 : domOptfileReader3131
  {
    public domOptfileReader3132(INotifierInteractive a_notifier)
        : base(a_notifier)
    { }

    /// <summary>
    /// The inherited override reads the block-number flags for tables and nested texts first.
    /// outputEach is then parsed as an integer into OutputBlockNumberEach.
    /// </summary>
    public override void LoadConfigGeneralFrameNumber(XmlElement a_node)
    {
      base.LoadConfigGeneralFrameNumber(a_node);   
      m_optfile.General.OutputBlockNumberEach = ParseInt(a_node.GetAttribute("outputEach"));//add 3132;       
    }

    /// <summary>
    /// Resolves a structure reference by id. An existing structure with that id is reused.
    /// Otherwise a placeholder that uses the id as both id and name is added to the collection, so
    /// a later LoadStructure with the same id finds and fills it. Each call wraps the structure in
    /// a new block item.
    /// </summary>
    public override IBlockItem LoadBlockItemStructure(XmlElement a_node)
    {
      string sStructId = a_node.GetAttribute("id");
      if (m_optfile.Structures.ContainsKey(sStructId))
      {
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemStructure(m_optfile.Structures[sStructId]);
      }
      domStructure newStructure = m_optfile.Structures.Add(domFactory<domStructureFactory>.Instance.CreateStructure(sStructId, sStructId));
      return domFactory<domBlockListFactory>.Instance.CreateBlockItemStructure(newStructure);
    }

    /// <summary>
    /// A placeholder created earlier by a reference is renamed and its block items are loaded into
    /// it in place. Without one, a new structure is created and is added only when
    /// LoadBlockItemList returns true. The description is assigned afterwards in both branches.
    /// </summary>
    public override void LoadStructure(XmlElement a_node)
    {
      string newId = a_node.GetAttribute("id");
      // The name attribute passes through CorrectUserName, so the stored name can differ from the
      // text in the XML.
      string newName = m_optfile.Structures.CorrectUserName(a_node.GetAttribute("name"));

      domStructure structure;
      if(m_optfile.Structures.ContainsKey(newId))
      {
        structure = m_optfile.Structures[newId];
        structure.Name = newName;
        // The result of LoadBlockItemList is not checked here, because this structure is already
        // in the collection.
        LoadBlockItemList(a_node, structure);
      }
      else
      {
        structure = domFactory<domStructureFactory>.Instance.CreateStructure(newId, newName);
        if (LoadBlockItemList(a_node, structure))
        {
          m_optfile.Structures.Add(structure);
        }
      }      
      structure.Description = GetDescription(a_node);
    }
  }
  public class domOptfileReader3134 : domOptfileReader3133
  {
    public domOptfileReader3134(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }
    /// <summary>
    /// Whatever the base set for LineariseJoinUpMoves, it ends with the value of the
    /// linearizeJoinUpMoves attribute. The angle change and rotary positioning are then reset to
    /// 360 and true.
    /// </summary>
    public override void LoadConfigMultiaxisBasic(XmlElement a_node)
    {
      base.LoadConfigMultiaxisBasic(a_node);
      //new in 3134
      m_optfile.Multiaxis.LineariseJoinUpMoves = ParseBool(a_node.GetAttribute("linearizeJoinUpMoves"));
      m_optfile.Multiaxis.MaximumMachinesAngleChange = 360;
      m_optfile.Multiaxis.UseRotaryAxesForPositioning = true;
    }
  }

  public class domOptfileReader3135 : domOptfileReader3134
  {
    public domOptfileReader3135(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }

    /// <summary>
    /// Replaces the base splitting loader and reads every split setting from the config-splitting
    /// node.
    /// </summary>
    protected override void LoadConfigGeneralSpliting(XmlNode a_root)
    {
      //general
      XmlElement nodeSplit = SelectNode(a_root, "pmp:configuration/pmp:config-splitting");
      m_optfile.General.SplitCriterion = uEnum<eSplitCriterion>.Parse(nodeSplit.GetAttribute("criterion"), true);
      m_optfile.General.SplitMode = uEnum<eSplitMode>.Parse(nodeSplit.GetAttribute("mode"), true);
      m_optfile.General.SplitCriterionThreshold = ParseDouble(nodeSplit.GetAttribute("length"));
      m_optfile.General.SplitPartPostfix = nodeSplit.GetAttribute("partPostfix");
      m_optfile.General.UseSplitPostfixForFirstFile = ParseBool(nodeSplit.GetAttribute("useFirstPostfix"));
      m_optfile.General.SplitPartNumberWidth = ParseInt(nodeSplit.GetAttribute("partNumberWidth"));
      // For these four criteria the part postfix must contain the %part placeholder, and _%part is
      // appended when it is missing. Example: with BlockNumberValue, a postfix of _p becomes
      // _p_%part, while _x%part stays unchanged. Other criteria keep the postfix as read.
      if (m_optfile.General.SplitCriterion == eSplitCriterion.BlockNumberValue ||
       m_optfile.General.SplitCriterion == eSplitCriterion.NCFileLength ||
       m_optfile.General.SplitCriterion == eSplitCriterion.ToolLifeDuration ||
       m_optfile.General.SplitCriterion == eSplitCriterion.Manual)
      {
        if (m_optfile.General.SplitPartPostfix.IndexOf("%part") < 0)
        {
          m_optfile.General.SplitPartPostfix += "_%part";
        }
      }
    }
  }
  public class domOptfileReader3136 : domOptfileReader3135
  {
    public domOptfileReader3136(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }

    /// <summary>
    /// After the base retract and reconfigure loading, the linearise flag is read from
    /// config-retract-reconfig, which is selected relative to a_node.
    /// </summary>
    public override void LoadConfigRetractReconfig(XmlNode a_node)
    {
      base.LoadConfigRetractReconfig(a_node);
      XmlElement nodeMoves = SelectNode(a_node, "pmp:configuration/pmp:config-retract-reconfig");
      //new in 3136
      m_optfile.RetractReconfigure.LineariseRetractReconfigureMoves = ParseBool(nodeMoves.GetAttribute("lineariseRetractReconfigureMoves"));
    }
  }

  public class domOptfileReader3137 : domOptfileReader3136
  {
    public domOptfileReader3137(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }

    /// <summary>
    /// Empty override, so the base workplane source fix does not run for this reader or for any
    /// shown subclass.
    /// </summary>
    protected override void FixWorkplaneSource()
    {
        //new in 3137
    }
    /// <summary>
    /// Script fix-ups run in the order XML, licence info, move type.
    /// </summary>
    public override void PostLoadScript()
    {
      FixScriptXml();
      FixScriptLicenceInfo();
      FixScriptMoveType();
    }
    /// <summary>
    /// This list is shorter than the 3127 list. The RR start/end, tool-length block item and ACC
    /// tool-length compensation fixes do not run.
    /// </summary>
    public override void PostLoad()
    {
      FixLastBlockCrLf();
      FixRenamedCycleTypes();
      FixPlaneModeReset();
      FixProbingSupport();
      FixNotInitialisableParams();
    }
  }

  public class domOptfileReader3138 : domOptfileReader3137
  {
    public domOptfileReader3138(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }
    /// <summary>
    /// After the base general settings, ProbingSupport is read from the support attribute of
    /// config-probing.
    /// </summary>
    public override void LoadConfigGeneral(XmlNode a_root)
    {
      base.LoadConfigGeneral(a_root);
      XmlElement nodeGeneral = SelectNode(a_root, "pmp:configuration/pmp:config-probing");
      m_optfile.General.ProbingSupport = ParseBool(nodeGeneral.GetAttribute("support"));
    }
    /// <summary>
    /// Runs the same list as the 3137 override but drops its move-type script fix.
    /// </summary>
    public override void PostLoadScript()
    {
      FixScriptXml();
      FixScriptLicenceInfo();
    }
    /// <summary>
    /// Brings back the tool-length block item and ACC compensation fixes that 3137 drops, but not
    /// the RR start/end fix.
    /// </summary>
    public override void PostLoad()
    {
      FixLastBlockCrLf();
      FixRenamedCycleTypes();
      FixPlaneModeReset();
      FixProbingSupport();
      FixToolLengthBlockItems();
      FixACCForToolLengthCompensation();
      FixNotInitialisableParams();
    }
    /// <summary>
    /// Only obsolete-parameter translation is applied. The move-type translation that the 3127
    /// override chains in front is no longer called.
    /// </summary>
    public override string TranslateScriptString(string a_sValue)
    {
        return TranslateObsoleteParameters(a_sValue);
    }
  }
  public class domOptfileReader3139 : domOptfileReader3138
  {
    public domOptfileReader3139(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }
    public override void LoadConfigGeneral(XmlNode a_root)
    {
      base.LoadConfigGeneral(a_root);

      XmlElement nodeErr = SelectNode(a_root, "pmp:configuration/pmp:config-error-file-header");
      // The error file header is stored as the raw attribute text, without parsing.
      m_optfile.General.ErrorFileHeader = nodeErr.GetAttribute("value");
    }
  }
  public class domOptfileReader3140 : domOptfileReader3139
  {
    public domOptfileReader3140(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }
    /// <summary>
    /// Replaces the fixed 360 from earlier overrides with the maximumMachinesAngleChange attribute.
    /// It is parsed with the invariant culture, so a dot is the decimal separator on any system;
    /// for example, "180.5" gives 180.5. Rotary positioning is then reset to true.
    /// </summary>
    public override void LoadConfigMultiaxisBasic(XmlElement a_node)
    {     
      base.LoadConfigMultiaxisBasic(a_node);
      //new in 3140
      m_optfile.Multiaxis.MaximumMachinesAngleChange = Convert.ToDouble(a_node.GetAttribute("maximumMachinesAngleChange"), System.Globalization.CultureInfo.InvariantCulture);
      m_optfile.Multiaxis.UseRotaryAxesForPositioning = true;
    }
  }
  public class domOptfileReader3143 : domOptfileReader3140
  {
    public domOptfileReader3143(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }
    /// <summary>
    /// The base workplane source loading runs first. Convert.ToBoolean accepts "true" or "false" in
    /// any letter case.
    /// </summary>
    protected override void LoadConfigMultiaxisWorkplaneSource(XmlNode a_root)
    {
      base.LoadConfigMultiaxisWorkplaneSource(a_root);
      //new in 3143
      XmlElement nodeWpSource = SelectNode(a_root, "pmp:configuration/pmp:config-wp-definition");
      m_optfile.Multiaxis.WorkplaneEulerAnglesBasedOnItv = Convert.ToBoolean(nodeWpSource.GetAttribute("workplaneEulerAnglesBasedOnItv"));
    }
    /// <summary>
    /// Only four fixes run after loading, in this order, for this reader and the subclasses that do
    /// not override PostLoad.
    /// </summary>
    public override void PostLoad()
    {
      FixLastBlockCrLf();
      FixProbingSupport();
      FixACCForToolLengthCompensation();
      FixNotInitialisableParams();
    }

  }

  public class domOptfileReader3144 : domOptfileReader3143
  {
      public domOptfileReader3144(INotifierInteractive a_notifier)
      : base(a_notifier)
      { }

      /// <summary>
      /// Turning support is read from the support attribute of config-turning after the base
      /// general settings.
      /// </summary>
      public override void LoadConfigGeneral(XmlNode a_root)
      {
        base.LoadConfigGeneral(a_root);
        XmlElement nodeV344_L = SelectNode(a_root, "pmp:configuration/pmp:config-turning");
        m_optfile.General.TurningSupport = ParseBool(nodeV344_L.GetAttribute("support"));
      }
  }

  public class domOptfileReader3147 : domOptfileReader3144
  {
      public domOptfileReader3147(INotifierInteractive a_notifier)
      : base(a_notifier)
      { }
      /// <summary>
      /// Replaces the base drilling loading. The vertical drilling and polar drilling modes are
      /// both parsed case-insensitively as eAxisMode names.
      /// </summary>
      public override void LoadConfigDrillVerticalDrilling(XmlElement a_node)
      {
        m_optfile.CannedCycles.VerticalDrilling = uEnum<eAxisMode>.Parse(a_node.GetAttribute("mxsVerticalDrilling"), true);
        m_optfile.CannedCycles.PolarDrillingMode = uEnum<eAxisMode>.Parse(a_node.GetAttribute("mxsPolarDrillingMode"), true);       
      }
  }
  public class domOptfileReader3148 : domOptfileReader3147
  {
      public domOptfileReader3148(INotifierInteractive a_notifier)
      : base(a_notifier)
      { }

      /// <summary>
      /// After the base loading, the rotation response behaviour is parsed case-insensitively, and
      /// rotary positioning is again set to true.
      /// </summary>
      public override void LoadConfigMultiaxisBasic(XmlElement a_node)
      {
        base.LoadConfigMultiaxisBasic(a_node);

        //new in 3148
        m_optfile.Multiaxis.RotationResponseBehaviour = uEnum<eRotationResponseBehaviour>.Parse(a_node.GetAttribute("rotationResponseBehaviour"), true);
        m_optfile.Multiaxis.UseRotaryAxesForPositioning = true;
      }
  }

  public class domOptfileReader3150 : domOptfileReader3148
  {
      public domOptfileReader3150(INotifierInteractive a_notifier)
      : base(a_notifier)
      { }
      /// <summary>
      /// When the base returns null, a pmp:block-description element is loaded as a description
      /// block. Any other element the base does not recognise still gives null.
      /// </summary>
      public override domBlock LoadBlockReferring(XmlElement a_node)
      {
        domBlock newBlock = base.LoadBlockReferring(a_node);
        if (newBlock == null)
        {
          if (a_node.Name == "pmp:block-description")
          {
            newBlock = LoadBlockDescription(a_node);
          }
        }
        return newBlock;
      }

      /// <summary>
      /// Returns a description block only when html-text is present and not empty. Otherwise it
      /// returns null, which LoadBlockReferring passes on.
      /// </summary>
      public virtual domBlock LoadBlockDescription(XmlElement a_node)
      {
        if (a_node.HasAttribute("html-text"))
        {
          string a_sText = a_node.GetAttribute("html-text");
          if (!String.IsNullOrEmpty(a_sText))
          {
            return domFactory<domBlockListFactory>.Instance.CreateBlockDescription(a_sText);
          }            
        }
        return null;
      }

      /// <summary>
      /// Help documents and then help images are loaded after the base element lists, from the same
      /// root and data provider.
      /// </summary>
      protected override void LoadElementLists(XmlElement a_root, IOptfileDataProvider a_dataProvider)//add 3150 missed loading
      {
        base.LoadElementLists(a_root, a_dataProvider);
        LoadHelpDocumentList(a_root, a_dataProvider);
        LoadHelpImageList(a_root, a_dataProvider);
      }
      public virtual void LoadHelpDocumentList(XmlElement a_root, IOptfileDataProvider a_dataProvider)
      {
        foreach (XmlElement nodeHlpDoc in SelectNodes(a_root, "pmp:help-documents/pmp:help-document"))
        {
          LoadHelpDocument(nodeHlpDoc, a_dataProvider);
        }
      }
      /// <summary>
      /// The HTML text is looked up in the provider's entries by the name attribute, not by the id,
      /// so each name in the XML must match a provider entry.
      /// </summary>
      public virtual void LoadHelpDocument(XmlElement a_node, IOptfileDataProvider a_dataProvider)
      {
        string sId = a_node.GetAttribute("id");
        string sName = a_node.GetAttribute("name");
        domHelpDocument newHlpDoc = domFactory<domHelpDocumentFactory>.Instance.CreateHelpDocument(sId, sName);
        newHlpDoc.HtmlText = a_dataProvider.HelpDocumentEntries[sName].Value;
        m_optfile.HelpDocuments.Add(newHlpDoc);
      }
      public virtual void LoadHelpImageList(XmlElement a_root, IOptfileDataProvider a_dataProvider)
      {
        foreach (XmlElement nodeHlpImg in SelectNodes(a_root, "pmp:help-images/pmp:help-image"))
        {
          LoadHelpImage(nodeHlpImg, a_dataProvider);
        }
      }
      /// <summary>
      /// As with help documents, the image data is taken from the provider entry keyed by the name
      /// attribute.
      /// </summary>
      public virtual void LoadHelpImage(XmlElement a_node, IOptfileDataProvider a_dataProvider)
      {
        string sId = a_node.GetAttribute("id");
        string sName = a_node.GetAttribute("name");
        domHelpImage newHlpImg = domFactory<domHelpImageFactory>.Instance.CreateHelpImage(sId, sName);
        newHlpImg.Image = a_dataProvider.HelpImageEntries[sName].Value;
        m_optfile.HelpImages.Add(newHlpImg);
      }
  }
  public class domOptfileReader3151 : domOptfileReader3150
  {
    public domOptfileReader3151(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }

    /// <summary>
    /// After the base loading, adjustmentMoveForAxialReset is read and rotary positioning is set to
    /// true once more.
    /// </summary>
    public override void LoadConfigMultiaxisBasic(XmlElement a_node)
    {
      base.LoadConfigMultiaxisBasic(a_node);
      //new in 3151
      m_optfile.Multiaxis.AdjustmentMoveForAxialReset = ParseBool(a_node.GetAttribute("adjustmentMoveForAxialReset"));
      m_optfile.Multiaxis.UseRotaryAxesForPositioning = true;
    }
  }

  public class domOptfileReader3153 : domOptfileReader3152
  {
    public domOptfileReader3153(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }

    /// <summary>
    /// Replaces the base handling and stores the level attribute as an integer parsed with
    /// int.Parse.
    /// </summary>
    protected override void LoadRuntimeEventValue(XmlElement a_node, domRunTimeEvent a_runtimeEvent)
    {
        a_runtimeEvent.Level = int.Parse(a_node.GetAttribute("level"));
    }


  /// <summary>
  /// An iterator that yields nothing, so no obsolete parameters are listed for this reader or its
  /// shown subclasses.
  /// </summary>
  public override IEnumerable<domObsoleteItem> CreateObsoleteParameterList()
  {
    yield break;
  }
}

public class domOptfileReader3158 : domOptfileReader3153
  {
    public domOptfileReader3158(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }
    /// <summary>
    /// After the base general settings, UseModelLocation is read from the support attribute of
    /// config-model-location.
    /// </summary>
    public override void LoadConfigGeneral(XmlNode a_root)
    {
      base.LoadConfigGeneral(a_root);

      XmlElement nodeGeneral = SelectNode(a_root, "pmp:configuration/pmp:config-model-location");
      m_optfile.General.UseModelLocation = ParseBool(nodeGeneral.GetAttribute("support"));
    }
    /// <summary>
    /// Empty override, so no script fix-ups run after loading for this reader or its shown
    /// subclasses.
    /// </summary>
    public override void PostLoadScript()
    {
    }

  }

  public class domOptfileReader3160 : domOptfileReader3158
  {
    public domOptfileReader3160(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }

    /// <summary>
    /// After the base loading, linearisation is read again as an enum. Rotary positioning then
    /// comes from its attribute instead of the true that the base chain sets.
    /// </summary>
    public override void LoadConfigMultiaxisBasic(XmlElement a_node)
    {
      base.LoadConfigMultiaxisBasic(a_node);

      LoadMultiaxisLinearisation(a_node);

      //new in 3160
      m_optfile.Multiaxis.UseRotaryAxesForPositioning = ParseBool(a_node.GetAttribute("useRotaryAxesForPositioning"));

    }
    /// <summary>
    /// Parses linearization as an eLinearisation name. Join-up moves are linearised only for
    /// ByToolAxisAndPoint, which overwrites the linearizeJoinUpMoves value read lower in the chain.
    /// </summary>
    protected virtual void LoadMultiaxisLinearisation(XmlElement a_node)
    {
      m_optfile.Multiaxis.Linearisation = uEnum<eLinearisation>.Parse(a_node.GetAttribute("linearization"), true);
      if (m_optfile.Multiaxis.Linearisation == eLinearisation.ByToolAxisAndPoint)
      {
        m_optfile.Multiaxis.LineariseJoinUpMoves = true;
      }
      else
      {
        m_optfile.Multiaxis.LineariseJoinUpMoves = false;
      }
    }
  }

  public class domOptfileReader3161 : domOptfileReader3160
  {
    public domOptfileReader3161(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }

    public override void LoadConfigGeneral(XmlNode a_root)
    {
      base.LoadConfigGeneral(a_root);

      XmlElement nodeFeedrates = SelectNode(a_root, "pmp:configuration/pmp:config-feedrates");
      // The minimum block cycle time is parsed as a double from config-feedrates.
      m_optfile.General.FeedrateMinBlockCycleTime = ParseDouble(nodeFeedrates.GetAttribute("minBlockCycleTime"));
    }
  }

  public class domOptfileReader3163 : domOptfileReader3162
  {
    public domOptfileReader3163(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }

    /// <summary>
    /// After the base loading, withdrawalDistanceAutomatic is read from config-retract-reconfig.
    /// </summary>
    public override void LoadConfigRetractReconfig(XmlNode a_node)
    {
      base.LoadConfigRetractReconfig(a_node);
      XmlElement nodeMoves = SelectNode(a_node, "pmp:configuration/pmp:config-retract-reconfig");
      //new in 3163
      m_optfile.RetractReconfigure.WithdrawalDistanceAutomatic = ParseBool(nodeMoves.GetAttribute("withdrawalDistanceAutomatic"));
    }
        protected override void PreLoadConfigRetractReconfigure()
        {
            // overloaded to do nothing
        }
    }

  public class domOptfileReader3164 : domOptfileReader3163
  {
    public domOptfileReader3164(INotifierInteractive a_notifier)
      : base(a_notifier)
    { }

    public override void LoadConfigGeneral(XmlNode a_root)
    {
      base.LoadConfigGeneral(a_root);
      // The EOF string is stored as the raw attribute text, after the base general settings.
      XmlElement nodeEOF = SelectNode(a_root, "pmp:configuration/pmp:config-eof-string");
      //new in 3164
      m_optfile.General.EOFString = nodeEOF.GetAttribute("value");
    }
    /// <summary>
    /// Only the probing support and ACC tool-length compensation fixes run, in that order.
    /// </summary>
    public override void PostLoad()
    {
      FixProbingSupport();
      FixACCForToolLengthCompensation();
    }
  }
}
