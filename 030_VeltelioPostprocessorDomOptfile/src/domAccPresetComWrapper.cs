/*
 * Forwards the four read-only preset settings of a wrapped IAccPresetRO to COM clients, reading
 * the wrapped object on every access. domAccComWrapper creates one of these around each preset it
 * returns.
 */
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IAccPresetRO))]
    [GuidAttribute("3282AF2B-5623-4b93-9542-21FFC70BB1F3")]
    public class domAccPresetComWrapper : IAccPresetRO
    {
        /// <summary>
        /// Stored without a null check, so a null preset makes every getter throw
        /// NullReferenceException.
        /// </summary>
        public domAccPresetComWrapper(IAccPresetRO a_accPreset)
        {
            m_accPreset = a_accPreset;
        }

        #region Attributes

        public string Name
        {
            get { return m_accPreset.Name; }
        }

        public bool RTCP
        {
            get { return m_accPreset.RTCP; }
        }

        public bool ToolLengthCompensation
        {
            get { return m_accPreset.ToolLengthCompensation; }
        }

        public bool WorkplaneTransformation
        {
            get { return m_accPreset.WorkplaneTransformation; }
        }

        #endregion Attributes

        #region Fields

        private IAccPresetRO m_accPreset;

        #endregion Fields
    }
}
