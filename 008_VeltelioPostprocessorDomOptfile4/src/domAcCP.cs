/*
 * Holds ACC settings as plain data. domACCPreset is a named value with three on/off flags.
 * domACCProfile groups presets into three dictionaries keyed by eAccPresetType, one each for
 * 3axis, 3plus2 and 5axis, next to a profile type that cannot change. The profile copies the
 * dictionaries it is given, so later changes to the caller's dictionaries do not reach it.
 */
using System;
using System.Collections.Generic;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// A value type, so a preset read from a dictionary is a copy; to change a stored preset, set
    /// its flags on a local variable and store it back under its key. The default value has a null
    /// name and all flags false.
    /// </summary>
    public struct domACCPreset
    {
        private string m_sName;

        private bool m_bRTCP;
        private bool m_bToolLengthCompensation;
        private bool m_bWorkplaneTransformation;

        /// <summary>
        /// Name-only form; all three flags start false.
        /// </summary>
        public domACCPreset(string a_sName)
            : this(a_sName, false, false, false)
        {
        }

        public domACCPreset(string a_sName, bool a_bRTCP, bool a_bToolLengthCompensation, bool a_bWorkplaneTransformation)
        {
            m_sName = a_sName;

            m_bRTCP = a_bRTCP;
            m_bToolLengthCompensation = a_bToolLengthCompensation;
            m_bWorkplaneTransformation = a_bWorkplaneTransformation;
        }

        [ListElementIdentifier()]
        public String Name
        {
            get { return m_sName; }
        }

        [Comparable()]
        public bool RTCP
        {
            get { return m_bRTCP; }
            set { m_bRTCP = value; }
        }

        [Comparable()]
        public bool ToolLengthCompensation
        {
            get { return m_bToolLengthCompensation; }
            set { m_bToolLengthCompensation = value; }
        }

        [Comparable()]
        public bool WorkplaneTransformation
        {
            get { return m_bWorkplaneTransformation; }
            set { m_bWorkplaneTransformation = value; }
        }
    }

    public class domACCProfile
    {
        private readonly eAccProfileType m_eType;

        private Dictionary<eAccPresetType, domACCPreset> m_Presets3axis = null;
        private Dictionary<eAccPresetType, domACCPreset> m_Presets3plus2 = null;
        private Dictionary<eAccPresetType, domACCPreset> m_Presets5axis = null;

        public domACCProfile(eAccProfileType a_eType,
            Dictionary<eAccPresetType, domACCPreset> a_presets3axis,
            Dictionary<eAccPresetType, domACCPreset> a_presets3plus2,
            Dictionary<eAccPresetType, domACCPreset> a_presets5axis)
        {
            m_eType = a_eType;

            // Each Dictionary copy constructor throws ArgumentNullException on a null argument;
            // because the values are structs, the copied presets are independent of the caller's.
            m_Presets3axis = new Dictionary<eAccPresetType, domACCPreset>(a_presets3axis);
            m_Presets3plus2 = new Dictionary<eAccPresetType, domACCPreset>(a_presets3plus2);
            m_Presets5axis = new Dictionary<eAccPresetType, domACCPreset>(a_presets5axis);
        }

        [Comparable()]
        public eAccProfileType Type
        {
            get { return m_eType; }
        }

        [Comparable()]
        public Dictionary<eAccPresetType, domACCPreset> Presets3axis
        {
            // Returns the profile's own dictionary, so edits through it change the profile.
            get { return m_Presets3axis; }
        }

        [Comparable()]
        public Dictionary<eAccPresetType, domACCPreset> Presets3plus2
        {
            get { return m_Presets3plus2; }
        }

        [Comparable()]
        public Dictionary<eAccPresetType, domACCPreset> Presets5axis
        {
            get { return m_Presets5axis; }
        }
    }
}
