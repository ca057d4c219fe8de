using System;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Place of a property in the property grids: properties are shown by ascending order
    /// (guiObjectConverter sorts by it); properties without it come last, in declaration order.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        #region Fields

        private int m_order;

        #endregion Fields

        #region Constructors

        public PropertyOrderAttribute(int a_order)
        {
            m_order = a_order;
        }

        #endregion Constructors

        #region Properties

        public int Order
        {
            get { return m_order; }
        }

        #endregion Properties
    }
}
