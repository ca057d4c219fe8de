/*
 * Holds the sub-lines of a property line and records the owning line through a typed Parent that
 * hides the base one. The untyped Parent members required by IChild and IChildRO throw on any get
 * or set, so only the typed property can be used.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public class guiPropertyLineCollection : domArrayList<guiPropertyLineBase>, IChild<guiPropertyLineBase>, IChild, IChildRO
    {
        private guiPropertyLineBase m_parent;
        public new guiPropertyLineBase Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        #region Скрытые реализации
        #region Параент
        object IChild.Parent
        {
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        object IChildRO.Parent
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
        #endregion
        #endregion
    }
}
