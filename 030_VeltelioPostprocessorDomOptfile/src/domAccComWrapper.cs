/*
 * Exposes a wrapped IAccRO to COM by forwarding every property to it on each read, with no
 * caching. The three preset properties do not pass their preset through directly: each wraps it in
 * a new domAccPresetComWrapper, so COM clients also see presets through a COM-visible class.
 * Because of this, every read of a preset property returns a fresh wrapper instance.
 */
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IAccRO))]
    [GuidAttribute("7A4E078D-958F-4735-96B4-9BD617DC872D")]
    public class domAccComWrapper : IAccRO
    {
        /// <summary>
        /// The wrapped object is stored without a null check, so a null argument makes every
        /// property getter throw NullReferenceException.
        /// </summary>
        public domAccComWrapper(IAccRO a_acc)
        {
            m_acc = a_acc;
        }

        #region Attributes

        public bool Enabled
        {
            get { return m_acc.Enabled; }
        }

        public eMachineAttachPoint MachineAttachPoint
        {
            get { return m_acc.MachineAttachPoint; }
        }

        public bool Mapo3AxisToolTip
        {
            get { return m_acc.Mapo3AxisToolTip; }
        }

        public IAccPresetRO Preset3axis
        {
            get { return new domAccPresetComWrapper(m_acc.Preset3axis); }
        }

        public eAccPresetType Preset3axisType
        {
            get { return m_acc.Preset3axisType; }
        }

        public IAccPresetRO Preset3plus2
        {
            get { return new domAccPresetComWrapper(m_acc.Preset3plus2); }
        }

        public eAccPresetType Preset3plus2axisType
        {
            get { return m_acc.Preset3plus2axisType; }
        }

        public IAccPresetRO Preset5axis
        {
            get { return new domAccPresetComWrapper(m_acc.Preset5axis); }
        }

        public eAccPresetType Preset5axisType
        {
            get { return m_acc.Preset5axisType; }
        }

        public bool SmartAxisModeDetection
        {
            get { return m_acc.SmartAxisModeDetection; }
        }

        #endregion Attributes

        #region Fields

        private IAccRO m_acc;

        #endregion Fields
    }
}
