using System;
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// Defines the ACC parameters
    /// </summary>
    public class domACC : domElement<domOptfile, IOptfileVisitor>
    {
        #region Constructors

        /// <summary>
        /// Default constructor. Initializes a new instance of <see cref="domACC"/> class.
        /// </summary>
        public domACC()
        {
            // The static constructor has already filled m_profiles, so a new instance starts on
            // the 3-axis profile with the "Simple" preset for all three machine kinds. The
            // ActiveProfile setter is skipped, so no notification is sent here.
            m_activeProfile = m_profiles[eAccProfileType.Axis3];
            m_preset3axis = m_activeProfile.Presets3axis[eAccPresetType.PresetSimple];
            m_preset3plus2 = m_activeProfile.Presets3plus2[eAccPresetType.PresetSimple];
            m_preset5axis = m_activeProfile.Presets5axis[eAccPresetType.PresetSimple];

            // localized info strings
            OUTPUT_POINT_UNDEFINED = Strings.s71133600;
            // These texts are read once, in the UI culture of the thread that builds the instance.
            OUTPUT_POINT_TOOL_TIP = Strings.s71133598;
            OUTPUT_POINT_CAUGE_FACE = Strings.s71133370;
            OUTPUT_POINT_PIVOT = Strings.s71133478;

            // Each report text is a point text followed by one of these workplane texts.
            OUTPUT_MACHINE_WORKPLANE = Strings.s71133449;
            OUTPUT_MODEL_WORKPLANE = Strings.s71133453;
            OUTPUT_LOCAL_WORKPLANE = Strings.s71133445;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Accepts the <see cref="IOptfileVisitor"/> instance
        /// to access the instance of this class.
        /// </summary>
        /// <param name="a_visitor">Instance of <see cref="IOptfileVisitor"/>.
        /// </param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Enabled
        /// </summary>
        [Comparable()]
        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;
                // A notification is sent on every assignment, even when the value is unchanged.
                this.Notify(CreateNotification(eAction.Enabled, value));
            }

        }

        /// <summary>
        /// Output for ACC for 3 axis controlled machines and 5 axis controlled machines with RTCP.
        /// Is the cutter end projected from the attach point in directin of Z (caliper surface)
        /// or tool tip.
        /// </summary>
        [Comparable()]
        public eMachineAttachPoint MachineAttachPoint
        {
            get { return m_MachineAttachPoint; }
            set
            {
                m_MachineAttachPoint = value;
                this.Notify(CreateNotification(eAction.MachineAttachPoint, value));
            }
        }

        /// <summary>
        /// Defaults to true through the field initializer.
        /// </summary>
        [Comparable()]
        public Boolean Mapo3AxisToolTip
        {
            get { return m_Mapo3AxisToolTip; }
            set
            {
                m_Mapo3AxisToolTip = value;
                this.Notify(CreateNotification(eAction.Mapo3AxisToolTip, value));
            }

        }

        /// <summary>
        /// Used for the output point info.
        /// </summary>
        private readonly string OUTPUT_POINT_UNDEFINED;

        /// <summary>
        /// Used for the output point info.
        /// </summary>
        private readonly string OUTPUT_POINT_TOOL_TIP;

        /// <summary>
        /// Used for the output point info.
        /// </summary>
        private readonly string OUTPUT_POINT_CAUGE_FACE;

        /// <summary>
        /// Used for the output point info.
        /// </summary>
        private readonly string OUTPUT_POINT_PIVOT;

        /// <summary>
        /// Used for the output point info.
        /// </summary>
        private readonly string OUTPUT_MACHINE_WORKPLANE;

        /// <summary>
        /// Used for the output point info.
        /// </summary>
        private readonly string OUTPUT_MODEL_WORKPLANE;

        /// <summary>
        /// Used for the output point info.
        /// </summary>
        private readonly string OUTPUT_LOCAL_WORKPLANE;

        private Boolean m_Enabled;
        private eMachineAttachPoint m_MachineAttachPoint;
        private Boolean m_Mapo3AxisToolTip = true;

        /// <summary>
        /// Gets the current ACC profile
        /// </summary>
        [Comparable()]
        public domACCProfile ActiveProfile
        {
            get { return m_activeProfile; }
            set
            {
                // This must be stored first, because the preset-type setters below look their
                // presets up in ActiveProfile.
                m_activeProfile = value;

                // Changing the profile always resets every preset type and sends one notification
                // per preset setter, then one for the profile itself.
                Preset3axisType = eAccPresetType.PresetSimple;

                var eAccPresetTypePreset3plus2 = eAccPresetType.PresetSimple;
                var eAccPresetTypePreset5axis = eAccPresetType.PresetSimple;

                // Example: MultiAxisRtcp gives Simple for 3-axis and RTCP for both 3+2 and 5-axis.
                // Each chosen type must be a key in the new profile's tables, or the lookup throws
                // KeyNotFoundException.
                if (m_activeProfile.Type.Equals(eAccProfileType.MultiAxisRtcp))
                {
                    eAccPresetTypePreset3plus2 = eAccPresetType.PresetRTCP;
                    eAccPresetTypePreset5axis = eAccPresetType.PresetRTCP;
                }

                // MultiAxisRtcp3plus2 is the only profile that selects the workplane preset, and
                // only for 3+2.
                if (m_activeProfile.Type.Equals(eAccProfileType.MultiAxisRtcp3plus2))
                {
                    eAccPresetTypePreset3plus2 = eAccPresetType.PresetWp;
                    eAccPresetTypePreset5axis = eAccPresetType.PresetRTCP;
                }

                Preset3plus2axisType = eAccPresetTypePreset3plus2;
                Preset5axisType = eAccPresetTypePreset5axis;

                this.Notify(CreateNotification(eAction.ActiveProfile, value));
            }
        }

        private domACCProfile m_activeProfile;
        /// <summary>
        /// This is static, so every instance shares the same profiles and preset objects. A change
        /// made to one of them is seen by all instances.
        /// </summary>
        private static Dictionary<eAccProfileType, domACCProfile> m_profiles;

        /// <summary>
        /// It runs once, before the first instance constructor, and builds the fixed profile table.
        /// </summary>
        static domACC()
        {
            m_profiles = new Dictionary<eAccProfileType, domACCProfile>();

            // These four presets differ in exactly one flag each, apart from "Simple", which sets
            // none.
            var presetSimple = new domACCPreset(
                Id: "1",
                bForceInlineAux: false,
                bOutputPathNC: false,
                bForceLinearisation: false);

            var presetToolLength = new domACCPreset(
                Id: "2",
                bForceInlineAux: false,
                bOutputPathNC: true,
                bForceLinearisation: false);

                var presetRTCP = new domACCPreset(
                    Id: "3",
                    bForceInlineAux: true,
                    bOutputPathNC: false,
                    bForceLinearisation: false);

                var presetWorkplane = new domACCPreset(
                    Id: "4",
                    bForceInlineAux: false,
                    bOutputPathNC: false,
                    bForceLinearisation: true);

                #region 3-Axis machines

                // Allows to switch to 5-Axis controlled machine with NC based on "Simple"
                var toolLenghtSimple = new Dictionary<eAccPresetType, domACCPreset>();
                toolLenghtSimple.Add(eAccPresetType.PresetSimple, presetSimple);
                toolLenghtSimple.Add(eAccPresetType.PresetToolLength, presetToolLength);

                #endregion

                #region 5-Axis machine with just head towards 2C, 3-axis only

                // 5-Axis controlled machine path for 5-Axis validation with linearization for
                // non linear vectors and with NC based on "Simple"
                var toolLenghtRTCP = new Dictionary<eAccPresetType, domACCPreset>();
                toolLenghtRTCP.Add(eAccPresetType.PresetSimple, presetSimple);
                toolLenghtRTCP.Add(eAccPresetType.PresetToolLength, presetToolLength);
                toolLenghtRTCP.Add(eAccPresetType.PresetRTCP, presetRTCP);

                // 5-Axis controlled machine path for 5-Axis validation with linearization for
                // non linear vectors, for other non 5-Dof compliant 
                // preferences take linearized preferences
                var toolLenghtWorkplane = new Dictionary<eAccPresetType, domACCPreset>();
                toolLenghtWorkplane.Add(eAccPresetType.PresetSimple, presetSimple);
                toolLenghtWorkplane.Add(eAccPresetType.PresetToolLength, presetToolLength);
                toolLenghtWorkplane.Add(eAccPresetType.PresetRTCP, presetRTCP);
                toolLenghtWorkplane.Add(eAccPresetType.PresetWp, presetWorkplane);

                #endregion

                // Axis3 and MultiAxisNoRtcp use the Simple/ToolLength table for all three kinds,
                // so only those two preset types are valid for them. The same dictionary object is
                // shared by several profiles.
                AddProfile(new domACCProfile(eAccProfileType.Axis3, toolLenghtSimple, toolLenghtSimple, toolLenghtSimple));
                AddProfile(new domACCProfile(eAccProfileType.MultiAxisNoRtcp, toolLenghtSimple, toolLenghtSimple, toolLenghtSimple));
                AddProfile(new domACCProfile(eAccProfileType.MultiAxisRtcp, toolLenghtSimple, toolLenghtRTCP, toolLenghtRTCP));
                AddProfile(new domACCProfile(eAccProfileType.MultiAxisRtcp3plus2, toolLenghtSimple, toolLenghtWorkplane, toolLenghtRTCP));
        }

        #region Profiles: General

        /// <summary>
        /// Gets the list of special MAPOs for 3-axis: 3-axis with 2C, 3-axis+2 or 3-axis "as is"
        /// </summary>
        public static Dictionary<eAccProfileType, domACCProfile> Profiles
        {
            get { return m_profiles; }
        }

        private static void AddProfile(domACCProfile a_profile)
        {
            // Dictionary.Add throws ArgumentException if two profiles use the same type.
            m_profiles.Add(a_profile.Type, a_profile);
        }

        #region 3-Axis machines

        /// <summary>
        /// Gets/Sets ACC special option
        /// </summary>
        public eAccPresetType Preset3axisType
        {
            get
            {
                return m_preset3axisType;
            }
            set
            {
                m_preset3axisType = value;
                // PresetAs3plus2 is not a key in any table, so it is not looked up. Preset3axis
                // then forwards to Preset3plus2, and the stored preset keeps its earlier value.
                if (!m_preset3axisType.Equals(eAccPresetType.PresetAs3plus2))
                    m_preset3axis = ActiveProfile.Presets3axis[m_preset3axisType];

                this.Notify(CreateNotification(eAction.Preset3axisTypeAcc, value));
            }
        }

        private domACCPreset m_preset3axis;
        private eAccPresetType m_preset3axisType;

        /// <summary>
        /// Gets current 3-axis preset
        /// </summary>
        [Comparable()]
        public domACCPreset Preset3axis
        {
            get
            {
                // This can chain: As3plus2 goes to the 3+2 preset, which with AsMxs goes on to the
                // 5-axis preset.
                if (Preset3axisType.Equals(eAccPresetType.PresetAs3plus2)) return Preset3plus2;
                return m_preset3axis;
            }
        }

        #endregion

        #region 3-Axis machines with heads towards 2C

        /// <summary>
        /// Gets/Sets type of ACC special option
        /// </summary>
        public eAccPresetType Preset3plus2axisType
        {
            get { return m_preset3plus2axisType; }
            set
            {
                m_preset3plus2axisType = value;
                // PresetAsMxs means "use the 5-axis preset". It is resolved on read in
                // Preset3plus2 and never looked up here.
                if (!m_preset3plus2axisType.Equals(eAccPresetType.PresetAsMxs))
                    m_preset3plus2 = ActiveProfile.Presets3plus2[m_preset3plus2axisType];

                this.Notify(CreateNotification(eAction.Preset3plus2axisTypeAcc, value));
            }

        }

        private domACCPreset m_preset3plus2;
        private eAccPresetType m_preset3plus2axisType;

        /// <summary>
        /// Gets current 3-axis with 2C preset
        /// </summary>
        [Comparable()]
        public domACCPreset Preset3plus2
        {
            get
            {
                if (Preset3plus2axisType.Equals(eAccPresetType.PresetAsMxs)) return Preset5axis;
                return m_preset3plus2;
            }
        }

        #endregion

        #region 5-Axis machine with PCS

        /// <summary>
        /// Gets current 5-axis preset
        /// </summary>
        [Comparable()]
        public domACCPreset Preset5axis
        {
            get { return m_preset5axis; }
        }

        /// <summary>
        /// Gets/Sets type of ACC special option
        /// </summary>
        public eAccPresetType Preset5axisType
        {
            get { return m_preset5axisType; }
            set
            {
                m_preset5axisType = value;
                // No "As" type is handled for 5-axis, so the value must be a key in the active
                // profile's Presets5axis. The type is stored before the lookup runs.
                m_preset5axis = ActiveProfile.Presets5axis[m_preset5axisType];

                this.Notify(CreateNotification(eAction.Preset5axisTypeAcc, value));
            }

        }

        private domACCPreset m_preset5axis;
        private eAccPresetType m_preset5axisType;

        #endregion

        #endregion
        #endregion

        /// <summary>
        /// Creates a clone of this instance.
        /// </summary>
        /// <returns>A clone of this instance.
        /// </returns>
        public override object Clone()
        {
            // The copy is made by the generic base helper. Whether the shared static profiles get
            // copied depends on that helper.
            var result = this.Clone<domACC>();
            return result;
        }

        /// <summary>
        /// Gets the enumerator that determines context for current dom element.
        /// Data that is inside this element cannot access other dom-elements context.
        /// They should be obtainable without context.
        /// </summary>
        public override eContext Context
        {
            get { return eContext.ACC; }
        }

        /// <summary>
        /// Builds the report text for the 3-axis output point: a point text followed by a workplane
        /// text.
        /// </summary>
        public string Get3AxisOutputPointInfo()
        {
            var sTmp = OUTPUT_MACHINE_WORKPLANE;

            // When 3-axis follows the 3+2 setting, the text comes from the 5-axis rules using the
            // 3+2 type.
            if (Preset3axisType.Equals(eAccPresetType.PresetAs3plus2)) return Get5AxisOutputPointInfo(Preset3plus2axisType);

            // The tool-tip attach point or the ToolLength preset both give the tool tip, and this
            // check comes before the Simple check.
            if ( MachineAttachPoint.Equals(eMachineAttachPoint.ToolTip) || 
                 Preset3axisType.Equals(eAccPresetType.PresetToolLength) )
                return OUTPUT_POINT_TOOL_TIP + sTmp;

            if (Preset3axisType.Equals(eAccPresetType.PresetSimple))
                return OUTPUT_POINT_CAUGE_FACE + sTmp;

            // This is reached by any other 3-axis type with a non-tool-tip attach point, for
            // example PresetRTCP.
            throw new Exception("Get3AxisOutputPointInfo(), unsupported value");
        }

        /// <summary>
        /// Builds the report text for the given 3+2 or 5-axis preset type. Workplane-based and RTCP
        /// types always report the tool tip.
        /// </summary>
        public string Get5AxisOutputPointInfo(eAccPresetType a_eType)
        {
            // AsMxs is replaced by the current 5-axis type and evaluated again.
            if (a_eType.Equals(eAccPresetType.PresetAsMxs)) return Get5AxisOutputPointInfo(Preset5axisType);
            if (a_eType.Equals(eAccPresetType.PresetWp)) return OUTPUT_POINT_TOOL_TIP + OUTPUT_LOCAL_WORKPLANE;
            if (a_eType.Equals(eAccPresetType.PresetRTCP)) return OUTPUT_POINT_TOOL_TIP + OUTPUT_MODEL_WORKPLANE;

            // With Simple or ToolLength, an attach point of tool tip or gauge face gives
            // "undefined". Any other attach point gives pivot below.
            if (MachineAttachPoint.Equals(eMachineAttachPoint.ToolTip) ||
                MachineAttachPoint.Equals(eMachineAttachPoint.GaugeFace))
                if (a_eType.Equals(eAccPresetType.PresetSimple) ||
                    a_eType.Equals(eAccPresetType.PresetToolLength))
                    return OUTPUT_POINT_UNDEFINED + OUTPUT_MACHINE_WORKPLANE;

            if (a_eType.Equals(eAccPresetType.PresetSimple) || a_eType.Equals(eAccPresetType.PresetToolLength))
                return OUTPUT_POINT_PIVOT + OUTPUT_MACHINE_WORKPLANE;

            // This is reached by a preset type that none of the checks above handle.
            throw new Exception("Get5AxisOutputPointInfo(), unsupported value");
        }
    }
}
