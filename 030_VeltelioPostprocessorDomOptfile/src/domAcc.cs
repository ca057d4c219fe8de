/*
 * Models the collision-control settings of an option file: an enable flag, a machine attach point,
 * an active profile and three preset slots for 3-axis, 3+2 and 5-axis work. A static constructor
 * builds one table of four profiles, shared by all instances, and each profile maps preset types
 * to preset objects for each slot. Each instance starts on the Axis3 profile with the simple
 * preset in every slot. Setting ActiveProfile re-selects all three preset types, and each type
 * setter looks its preset up in the active profile's tables. The 3-axis slot can defer to the 3+2
 * slot, and the 3+2 slot to the 5-axis slot; every setter raises a change notification.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

// Domain model for Advanced Collision Control commands.

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(false)]
    public class domAcc : domElement<domOptfile, IOptfileVisitor>, IAccRO
    {
        bool m_Enabled;
        eMachineAttachPoint m_MachineAttachPoint = eMachineAttachPoint.ToolTip;
        /// <summary>
        /// Taken from the static profile table; the preset-type setters index into this profile's
        /// tables, so it must be set before any type is chosen.
        /// </summary>
        domAccProfile m_activeProfile;

        /// <summary>
        /// A static dictionary of profiles
        /// </summary>
        private static Dictionary<eAccProfileType, domAccProfile> m_profiles;

        /// <summary>
        /// Each slot keeps a resolved preset and the type it was chosen by; only the type setters
        /// assign the type fields, and the instance constructor fills the preset fields directly.
        /// </summary>
        domAccPreset m_preset3axis;
        eAccPresetType m_preset3axisType;

        domAccPreset m_preset3plus2;
        eAccPresetType m_preset3plus2axisType;

        domAccPreset m_preset5axis;
        eAccPresetType m_preset5axisType;

        /// <summary>
        /// The four preset objects are created once and placed in several lists, so one preset
        /// instance can appear in the tables of several profiles.
        /// </summary>
        static domAcc()
        {
            /// default profiles for Acc
            m_profiles = new Dictionary<eAccProfileType, domAccProfile>();

            domAccPreset preset_simple = new domAccPreset("1", false, false, false);
            domAccPreset preset_TL = new domAccPreset("2", false, true, false);
            domAccPreset preset_RTCP = new domAccPreset("3", true, false, false);
            domAccPreset preset_WP = new domAccPreset("4", false, false, true);

            // configuration for 3axis profiles
            Dictionary<eAccPresetType, domAccPreset> presetList_3axis
              = new Dictionary<eAccPresetType, domAccPreset>();
            // The 3-axis list holds Simple and ToolLength, the list below adds RTCP, and the rail
            // list adds Wp as well; a lookup of any other type in these tables throws
            // KeyNotFoundException.
            presetList_3axis.Add(eAccPresetType.PresetSimple, preset_simple);
            presetList_3axis.Add(eAccPresetType.PresetToolLength, preset_TL);

            // configuration for military and 5axis machines
            Dictionary<eAccPresetType, domAccPreset> presetList_mil
              = new Dictionary<eAccPresetType, domAccPreset>();
            presetList_mil.Add(eAccPresetType.PresetSimple, preset_simple);
            presetList_mil.Add(eAccPresetType.PresetToolLength, preset_TL);
            presetList_mil.Add(eAccPresetType.PresetRTCP, preset_RTCP);

            // configuration for railpost machines
            Dictionary<eAccPresetType, domAccPreset> presetList_rail
              = new Dictionary<eAccPresetType, domAccPreset>();
            presetList_rail.Add(eAccPresetType.PresetSimple, preset_simple);
            presetList_rail.Add(eAccPresetType.PresetToolLength, preset_TL);
            presetList_rail.Add(eAccPresetType.PresetRTCP, preset_RTCP);
            presetList_rail.Add(eAccPresetType.PresetWp, preset_WP);

            // add a profile for 3axes machining
            AddProfile(new domAccProfile(eAccProfileType.Axis3, presetList_3axis,
                                         presetList_3axis, presetList_3axis));
            // add a profile for 5axes machining without RTCP
            AddProfile(new domAccProfile(eAccProfileType.MultiAxisNoRtcp, presetList_3axis,
                                         presetList_3axis, presetList_3axis));
            // add a profile for 5axes machining with RTCP
            AddProfile(new domAccProfile(eAccProfileType.MultiAxisRtcp, presetList_3axis,
                                         presetList_mil, presetList_mil));
            // add a profile for 5axes machining with RTCP
            // with 3 axes stacking and military comparison
            AddProfile(new domAccProfile(eAccProfileType.MultiAxisRtcp3plus2, presetList_3axis,
                                         presetList_rail, presetList_mil));
        }

        /// <summary>
        /// Reads the profile and its tables through the dictionary indexers and assigns the fields
        /// directly, bypassing the setters, so a new instance raises no notifications.
        /// </summary>
        public domAcc()
        {
            m_activeProfile = domAcc.m_profiles[eAccProfileType.Axis3];
            m_preset3axis = m_activeProfile.Presets3axis[eAccPresetType.PresetSimple];
            m_preset3plus2 = m_activeProfile.Presets3plus2[eAccPresetType.PresetSimple];
            m_preset5axis = m_activeProfile.Presets5axis[eAccPresetType.PresetSimple];
        }

        /// <summary>
        /// Double dispatch: the visitor receives this object typed as domAcc.
        /// </summary>
        public override void Accept(IOptfileVisitor a_visitor) {
            a_visitor.VisitAcc(this);
        }
        [Comparable]
        public bool Enabled
        {
            get
            {
                return m_Enabled;
            }

            set
            {
                m_Enabled = value;
                // Notifies on every assignment, even when the value is unchanged.
                this.Notify(CreateNotification(eAction.Enabled, new object[] { value }));
            }
        }
        [Comparable]
        public eMachineAttachPoint MachineAttachPoint
        {
            get
            {
                return m_MachineAttachPoint;
            }
            set
            {
                m_MachineAttachPoint = value;
                this.Notify(CreateNotification(eAction.MachineAttachPoint, new object[]
                    { value }));
            }
        }

        bool m_Mapo3AxisToolTip = true;
        [Comparable]
        public bool Mapo3AxisToolTip
        {
            get
            {
                return m_Mapo3AxisToolTip;
            }
            set
            {
                m_Mapo3AxisToolTip = value;
                this.Notify(CreateNotification(eAction.Mapo3AxisToolTip, new object[]
                    { value }));
            }
        }

        [Comparable]
        public domAccProfile ActiveProfile
        {
            get { return m_activeProfile; }
            // The field is assigned first because the three type setters below read ActiveProfile;
            // a null profile fails at the first lookup. Example: MultiAxisRtcp3plus2 gives 3-axis
            // Simple, 3+2 Wp and 5-axis RTCP; MultiAxisRtcp gives Simple, RTCP and RTCP; any other
            // profile gives Simple in all three. Each type notification fires before the
            // ActiveProfile notification.
            set
            {
                m_activeProfile = value;

                //reset 3axis current preset to simple
                this.Preset3axisType = eAccPresetType.PresetSimple;

                eAccPresetType type = eAccPresetType.PresetSimple;
                eAccPresetType type2 = eAccPresetType.PresetSimple;
                if (m_activeProfile.Type == eAccProfileType.MultiAxisRtcp)
                {
                    type = eAccPresetType.PresetRTCP;
                    type2 = eAccPresetType.PresetRTCP;
                }
                if (m_activeProfile.Type == eAccProfileType.MultiAxisRtcp3plus2)
                {
                    type = eAccPresetType.PresetWp;
                    type2 = eAccPresetType.PresetRTCP;
                }
                // Each of these lookups throws if the chosen profile's table for that slot lacks
                // the type.
                this.Preset3plus2axisType = type;
                this.Preset5axisType = type2;

                this.Notify(CreateNotification(eAction.ActiveProfile, new object[]{value}));
            }
        }

        private bool m_bSmartAxisModeDetection = true;
        public bool SmartAxisModeDetection
        {
            get
            {
                return m_bSmartAxisModeDetection;
            }
            set
            {
                m_bSmartAxisModeDetection = value;
                this.Notify(CreateNotification(eAction.SmartAxisModeDetection, new object[]{value}));
            }
        }

        /// <summary>
        /// Returns the live static dictionary, so changes made through it are seen by every
        /// instance and by later ActiveProfile lookups.
        /// </summary>
        public static Dictionary<eAccProfileType, domAccProfile> Profiles
        {
            get { return m_profiles; }
        }

        static void AddProfile(domAccProfile a_profile)
        {
            m_profiles.Add(a_profile.Type, a_profile);
        }

        public eAccPresetType Preset3axisType
        {
            get { return m_preset3axisType; }
            // PresetAs3plus2 stores only the type and leaves the previous m_preset3axis in place;
            // the Preset3axis getter then returns the 3+2 preset instead. Any other type must
            // exist in the active profile's 3-axis table.
            set
            {
                m_preset3axisType = value;

                // if preset type is PresetAs3plus2, we only need to
                // reference to the another preset made in 3plus2 menu.
                if (m_preset3axisType != eAccPresetType.PresetAs3plus2)
                    m_preset3axis = ActiveProfile.Presets3axis[m_preset3axisType];

                this.Notify(CreateNotification(eAction.eAccType3axisSet,
                                                new object[]{value}));
            }
        }

        [Comparable]
        public domAccPreset Preset3axis
        {
            // Deferral can chain: with Preset3axisType = PresetAs3plus2 and Preset3plus2axisType =
            // PresetAsMxs, this returns the 5-axis preset.
            get
            {
                if (Preset3axisType == eAccPresetType.PresetAs3plus2)
                    return Preset3plus2;
                else
                    return m_preset3axis;
            }
        }

        /// <summary>
        /// Read-only interface view of the same resolved preset.
        /// </summary>
        IAccPresetRO IAccRO.Preset3axis
        {
            get { return this.Preset3axis; }
        }

        public eAccPresetType Preset3plus2axisType
        {
            get { return m_preset3plus2axisType; }
            // PresetAsMxs stores only the type; the Preset3plus2 getter then returns the 5-axis
            // preset. Other types are looked up in the active profile's 3+2 table.
            set
            {
                m_preset3plus2axisType = value;

                // if preset type is PresetAsMxs, we only need to
                // reference to the another preset made in Mxs menu.
                if (m_preset3plus2axisType != eAccPresetType.PresetAsMxs)
                    m_preset3plus2 = ActiveProfile.Presets3plus2[m_preset3plus2axisType];

                this.Notify(CreateNotification(eAction.eAccType3plus2Set,
                                                new object[]{value}));
            }
        }
        [Comparable]
        public domAccPreset Preset3plus2
        {
            get
            {
                if (Preset3plus2axisType == eAccPresetType.PresetAsMxs)
                    return m_preset5axis;
                else
                    return m_preset3plus2;
            }
        }
        IAccPresetRO IAccRO.Preset3plus2
        {
            get { return this.Preset3plus2; }
        }

        [Comparable]
        public domAccPreset Preset5axis
        {
            get { return m_preset5axis; }
        }
        IAccPresetRO IAccRO.Preset5axis
        {
            get { return this.Preset5axis; }
        }

        public eAccPresetType Preset5axisType
        {
            get { return m_preset5axisType; }
            // There is no deferring type here: every value is looked up in the active profile's
            // 5-axis table.
            set
            {
                m_preset5axisType = value;
                m_preset5axis = ActiveProfile.Presets5axis[m_preset5axisType];

                this.Notify(CreateNotification(eAction.eAccType5axisSet,
                                                new object[]{value}));
            }
        }

        public override object Clone()
        {
            return base.Clone<domAcc>();
        }

        public override eContext Context
        {
            get { return eContext.ACC; }
        }
    }
}
