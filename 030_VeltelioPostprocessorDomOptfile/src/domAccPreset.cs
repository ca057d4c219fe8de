/*
 * Holds one named acceleration preset: a fixed name that identifies it within a list, and three
 * on/off switches that stay editable after construction. Every switch is marked for comparison, so
 * two presets can be compared switch by switch.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Fundamental;

    public class domAccPreset : IAccPresetRO
    {
        private string m_sName;
        private bool m_bRTCP;
        private bool m_bToolLengthCompensation;
        private bool m_bWorkplaneTransformation;

        /// <summary>
        /// Starts a preset with all three switches off, so only the name must be known up front.
        /// </summary>
        public domAccPreset(string a_sName) : this(a_sName, false, false, false)
        {
        }

        public domAccPreset(string a_sName, bool a_bRTCP, bool a_bToolLengthCompensation, bool a_bWorkplaneTransformation)
        {
            this.m_sName = a_sName;
            this.m_bRTCP = a_bRTCP;
            this.m_bToolLengthCompensation = a_bToolLengthCompensation;
            this.m_bWorkplaneTransformation = a_bWorkplaneTransformation;
        }

        /// <summary>
        /// The name has no setter, so a preset keeps the identity it was built with; a different
        /// name means building a new preset.
        /// </summary>
        [ListElementIdentifier]
        public string Name
        {
            get
            {
                return this.m_sName;
            }
        }

        [Comparable]
        public bool RTCP
        {
            get
            {
                return this.m_bRTCP;
            }
            set
            {
                this.m_bRTCP = value;
            }
        }

        [Comparable]
        public bool ToolLengthCompensation
        {
            get
            {
                return this.m_bToolLengthCompensation;
            }
            set
            {
                this.m_bToolLengthCompensation = value;
            }
        }

        [Comparable]
        public bool WorkplaneTransformation
        {
            get
            {
                return this.m_bWorkplaneTransformation;
            }
            set
            {
                this.m_bWorkplaneTransformation = value;
            }
        }
    }
}
