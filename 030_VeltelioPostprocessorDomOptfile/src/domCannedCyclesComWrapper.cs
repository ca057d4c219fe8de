/*
 * Forwards a wrapped ICannedCyclesRO to COM clients property by property, reading the wrapped
 * object on every access. The supported-cycles collection is the one value not passed through
 * directly. It is wrapped in a new domSupportedCyclesCollectionComWrapper on each read, so
 * repeated reads yield distinct wrapper objects.
 */
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(ICannedCyclesRO))]
    [GuidAttribute("C40181B8-65A5-4857-A6F1-9832E52589C2")]
    public class domCannedCyclesComWrapper : ICannedCyclesRO
    {
        /// <summary>
        /// The argument is kept without a null check, so a null makes each getter throw
        /// NullReferenceException.
        /// </summary>
        public domCannedCyclesComWrapper(ICannedCyclesRO a_drilling)
        {
            m_drilling = a_drilling;
        }

        #region Attributes

        public ISupportedCyclesCollectionRO Supported
        {
            get { return new domSupportedCyclesCollectionComWrapper(m_drilling.Supported); }
        }

        public eAxisMode VerticalDrilling
        {
            get { return m_drilling.VerticalDrilling; }
        }

        public eAxisMode PolarDrillingMode
        {
            get { return m_drilling.PolarDrillingMode; }
        }

        public bool MultiaxisDrilling
        {
            get { return m_drilling.MultiaxisDrilling; }
        }

        public bool IsMultiaxisDrillingAvailable
        {
            get { return m_drilling.IsMultiaxisDrillingAvailable; }
        }

        public eDrillingSetupPosition SetupPosition
        {
            get { return m_drilling.SetupPosition; }
        }

        #endregion Attributes

        #region Fields

        private ICannedCyclesRO m_drilling;

        #endregion Fields
    }
}
