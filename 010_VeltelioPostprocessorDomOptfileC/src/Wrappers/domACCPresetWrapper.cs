/*
 * Presents an ACC preset to the comparer as three comparable boolean properties plus its preset
 * type, reading every value through the supplied delegates so each access reflects whatever preset
 * and type they return at that moment rather than a snapshot taken at construction.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    /// <summary>
    /// Wrapper of an ACC preset.
    /// </summary>
    public class domACCPresetWrapper : domWrapperBase
    {
        /// <summary>
        /// These are getters rather than stored values, so the wrapper holds no copy of the preset
        /// and each property call invokes this delegate again.
        /// </summary>
        private Func<domAccPreset> m_obj;
        private Func<eAccPresetType> m_type;

        public domACCPresetWrapper(Func<domAccPreset> a_obj, Func<eAccPresetType> a_type)
        {
            m_obj = a_obj;
            m_type = a_type;
        }

        public eAccPresetType PresetType
        {
            get
            {
                return m_type();
            }
        }

        [Comparable]
        [System.ComponentModel.DisplayName("Workplane Transformation")]
        public bool WorkplaneTransformation
        {
            get
            {
                return m_obj().WorkplaneTransformation;
            }
        }

        [Comparable]
        [System.ComponentModel.DisplayName("RTCP")]
        public bool RTCP
        {
            get
            {
                return m_obj().RTCP;
            }
        }

        [Comparable]
        [System.ComponentModel.DisplayName("Tool Length Compensation")]
        public bool ToolLengthCompensation
        {
            get
            {
                return m_obj().ToolLengthCompensation;
            }
        }
    }
}
