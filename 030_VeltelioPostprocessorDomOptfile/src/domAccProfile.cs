/*
 * Groups the acceleration presets of one profile type into three tables keyed by preset type, one
 * each for 3-axis, 3+2 and 5-axis work. The constructor copies each incoming dictionary, and the
 * getters then hand out those internal copies directly.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Fundamental;
    using System;
    using System.Collections.Generic;

    public class domAccProfile
    {
        private Dictionary<eAccPresetType, domAccPreset> m_Presets3axis;
        private Dictionary<eAccPresetType, domAccPreset> m_Presets3plus2;
        private Dictionary<eAccPresetType, domAccPreset> m_Presets5axis;
        private readonly eAccProfileType m_eType;

        public domAccProfile(eAccProfileType a_eType, Dictionary<eAccPresetType, domAccPreset> a_presets3axis, Dictionary<eAccPresetType, domAccPreset> a_presets3plus2, Dictionary<eAccPresetType, domAccPreset> a_presets5axis)
        {
            this.m_eType = a_eType;
            // Each copy is a new dictionary holding the same preset objects. Later adds or
            // removals on the caller's dictionaries don't reach this profile, but switch edits on
            // a shared preset do. A null argument makes the Dictionary constructor throw.
            this.m_Presets3axis = new Dictionary<eAccPresetType, domAccPreset>(a_presets3axis);
            this.m_Presets3plus2 = new Dictionary<eAccPresetType, domAccPreset>(a_presets3plus2);
            this.m_Presets5axis = new Dictionary<eAccPresetType, domAccPreset>(a_presets5axis);
        }

        [Comparable]
        public eAccProfileType Type
        {
            get
            {
                return this.m_eType;
            }
        }

        [Comparable]
        public Dictionary<eAccPresetType, domAccPreset> Presets3axis
        {
            get
            {
                // Returns the internal dictionary itself, so callers can change the profile's
                // contents through it.
                return this.m_Presets3axis;
            }
        }

        [Comparable]
        public Dictionary<eAccPresetType, domAccPreset> Presets3plus2
        {
            get
            {
                return this.m_Presets3plus2;
            }
        }

        [Comparable]
        public Dictionary<eAccPresetType, domAccPreset> Presets5axis
        {
            get
            {
                return this.m_Presets5axis;
            }
        }
    }
}
