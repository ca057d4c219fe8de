/*
 * Holds one unit-specific part of a format: for a single linear unit, the decimal places, a zero
 * string and a scale factor. Each setter ignores a value equal to the current one; otherwise it
 * stores the value and sends a notification tagged with the matching eAction, so listeners hear
 * only of real changes. Equals and GetHashCode cover the same four fields, and Assign copies
 * another part's settings through the setters.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domFormatUnitDependentPart : domElement<domFormat, IOptfileVisitor>, IFormatUnitDependentPartRO
    {
        #region Private Data

        /// <summary>
        /// Set by the constructor and changed afterwards only by Assign; there is no public setter.
        /// </summary>
        private eUnitsLinear m_Units;
        /// <summary>
        /// Defaults for a new part: 3 decimal places, no zero string and a scale factor of 1.0.
        /// </summary>
        private int m_iDecimalPlaces = 3;
        private string m_sZeroString = null;
        private double m_sScaleFactor = 1.0;

        #endregion
        #region Constructor

        public domFormatUnitDependentPart(eUnitsLinear a_units)
        {
            m_Units = a_units;

        }

        #endregion

        #region override from domElement

        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.VisitFormatUnitDependentPart(this);
        }

        #endregion

        #region properties

        [Comparable]
        public eUnitsLinear Units { get { return m_Units; } }

        [Comparable]
        public int DecimalPlaces
        {
            get { return m_iDecimalPlaces; }
            set
            {
                if (m_iDecimalPlaces == value)
                {
                    return;
                }

                m_iDecimalPlaces = value;

                Notify(CreateNotification(eAction.DecimalPlaces, this));
            }
        }

        [Comparable]
        public string ZeroString
        {
            get { return m_sZeroString; }
            set
            {
                if (m_sZeroString == value)
                {
                    return;
                }

                m_sZeroString = value;

                Notify(CreateNotification(eAction.ZeroString, this));
            }
        }

        [Comparable]
        public double ScaleFactor
        {
            get { return m_sScaleFactor; }
            set
            {
                // Exact double comparison: NaN never equals itself here, so assigning NaN notifies
                // every time, although Equals, which uses double.Equals, treats two NaN factors as
                // equal.
                if (m_sScaleFactor == value)
                {
                    return;
                }

                m_sScaleFactor = value;

                Notify(CreateNotification(eAction.ScaleFactor, this));
            }
        }

        #endregion

        #region override from domElement

        public override object Clone()
        {
            return Clone<domFormatUnitDependentPart>();
        }

        public override eContext Context { get { return eContext.Format; } }

        #endregion

        #region IComparable Implementation

        public override bool Equals(object a_other)
        {
            return (a_other is domFormatUnitDependentPart && Equals((domFormatUnitDependentPart)a_other));
        }

        public bool Equals(domFormatUnitDependentPart a_other)
        {
            return (
                    m_Units.Equals(a_other.m_Units)
                    && m_iDecimalPlaces.Equals(a_other.m_iDecimalPlaces)
                    && string.Equals(m_sZeroString, a_other.m_sZeroString)
                    && m_sScaleFactor.Equals(a_other.m_sScaleFactor)
                );
        }

        public override int GetHashCode()
        {
            // XOR of the same fields Equals compares, with a null zero string contributing 0, so
            // equal parts hash alike.
            return
                m_Units.GetHashCode()
                ^ m_iDecimalPlaces.GetHashCode()
                ^ (m_sZeroString == null ? 0 : m_sZeroString.GetHashCode())
                ^ m_sScaleFactor.GetHashCode()
                ;
        }

        #endregion

        #region specific functional

        /// <summary>
        /// The three settings go through their setters and notify when they change; Units is
        /// written to the field directly and raises no notification.
        /// </summary>
        public void Assign(domFormatUnitDependentPart a_other)
        {
            DecimalPlaces = a_other.DecimalPlaces;
            ZeroString = a_other.ZeroString;
            ScaleFactor = a_other.ScaleFactor;
            m_Units = a_other.Units;
        }
        #endregion
    }
}
