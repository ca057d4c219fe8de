/*
 * Holds a value given at construction; later assignments through Value raise a Value notification,
 * and Reset only broadcasts a RESTORE_DEFAULT notification for listeners to act on.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// An <see cref="domParameterValueHolderExplicit" /> is used as an <see cref="IParameterValueHolder" /> and saves a static <see cref="Value" />.
    /// </summary>
    public class domParameterValueHolderExplicit :
        domParameterValueHolderBase
    {
        public domParameterValueHolderExplicit(object a_value)
        {
            // Writes the field directly, so construction raises no notification.
            m_Value = a_value;
        }

        public override void Accept(IOptfileVisitorOfBlockItem a_visitor)
        {
            a_visitor.VisitParameterValueHolderExplicit(this);
        }

        private object m_Value;
        /// <summary>
        /// Leaves m_Value unchanged; any restoring is up to whoever handles the RESTORE_DEFAULT
        /// notification.
        /// </summary>
        public void Reset()
        {
            Notify(CreateNotification(eAction.RESTORE_DEFAULT, new object[] { this }));
        }

        #region IParameterValueHolder Members
        [Comparable]
        public override eParameterValueHolderType Type
        {
            get { return eParameterValueHolderType.Explicit; }
        }

        [Comparable]
        public override object Value
        {
            get { return m_Value; }
            set
            {
                m_Value = value;
                Notify(CreateNotification(eAction.Value, new object[] { this }));
            }
        }


        #endregion



        #region ICloneable Members

        public override object Clone()
        {
            // Uses the base's generic clone for this type; m_Value gets no separate handling here.
            return base.Clone<domParameterValueHolderExplicit>();
        }

        #endregion

        public override eContext Context
        {
            get
            {
                return eContext.Parameter;
            }
        }
    }
}
