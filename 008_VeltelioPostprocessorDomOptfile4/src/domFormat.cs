/*
 * Holds the settings for writing numbers in the output: decimal separator, zero handling, sign,
 * width, exponent and related flags, plus one part for metric and one for imperial units. Each
 * scalar setter stores its value and then raises a notification tagged with its own eAction, so
 * observers see every change. The two unit-dependent parts are created in the constructor and
 * attached to this format as their Parent. Clone gives the copy its own parts. Assign copies
 * another format's values into this one without replacing the part objects.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
/// <summary>   Format definition. </summary>
public class domFormat: domNamedElement<IOptfileVisitor>
{
        //! <summary>
        //! Constructor.
        //! </summary>
        //!
        //! <param name="a_sId">    Unique id. </param>
        //! <param name="a_sName">  Human readable name. </param>
        public domFormat(string a_sId, string a_sName): base(a_sId, a_sName)
        {
                // Both parts are created through the protected setters, so each gets this format
                // as Parent. A new domFormat therefore always has non-null Metric and Imperial,
                // which Clone and Assign depend on.
                Metric = new domFormatUnitDependentPart(eUnitsLinear.Metric);
                Imperial = new domFormatUnitDependentPart(eUnitsLinear.Imperial);
        }

        /// <summary>   Accept a visitor. </summary>
        ///
        /// <param name="a_visitor">    The visitor. </param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
                // Only the format itself is handed to the visitor; Metric and Imperial are not
                // visited from here.
                a_visitor.Visit(this);
        }

        [ComparableAttribute]
        public bool DecimalSeparator
        {
                get{return m_DecimalSeparator;}
                set
                {
                        // The field is written before Notify so that anything reacting to the
                        // notification reads the new value; every notifying setter in this class
                        // keeps that order.
                        m_DecimalSeparator = value;
                    // The notification carries this format as payload, unlike domInfo, whose
                    // setters pass the new value instead.
                    Notify(CreateNotification(eAction.DecimalSeparator, this));
                }
        }

        /// <summary>   Get/set a value indicating the dependency. </summary>
        ///
        /// <value>   The dependency. </value>
        [ComparableAttribute]
        public eDependency Dependency
        {
                get{return m_Dependency;}
                set
                {
                        m_Dependency = value;
                    Notify(CreateNotification(eAction.Dependency, this));
                }
        }

        [ComparableAttribute]
        public string Description
        {
                get{return m_Description;}
                set
                {
                        m_Description = value;
                    Notify(CreateNotification(eAction.Description, this));
                }
        }

        /// <summary>   Get/set the expoent. </summary>
        ///
        /// <value>   The expoent. </value>
        [ComparableAttribute]
        public int Exponent
        {
                get{return m_Exponent;}
                set
                {
                        m_Exponent = value;
                        Notify(CreateNotification(eAction.Exponent, this));
                }
        }

        [ComparableAttribute]
        public bool Incremental
        {
                get{return m_Incremental;}
                set
                {
                        m_Incremental = value;
                        Notify(CreateNotification(eAction.Incremental, this));
                }
        }

        /// <summary>   Gets/sets the integer zero. </summary>
        ///
        /// <value>   The integer zero. </value>
        [ComparableAttribute]
        public eIntegerZero IntegerZero
        {
                get{return m_IntegerZero;}
                set
                {
                        m_IntegerZero = value;
                        Notify(CreateNotification(eAction.IntegerZero, this));
                }
        }

        [ComparableAttribute]
        public eDecimalZero DecimalZero
        {
                get{return m_DecimalZero;}
                set
                {
                        m_DecimalZero = value;
                        Notify(CreateNotification(eAction.DecimalZero, this));
                }
        }

        /// <summary>   Get/set a value indicating the leading zeros. </summary>
        ///
        /// <value>   The leading zeros. </value>
        [ComparableAttribute]
        public bool LeadingZeros
        {
                get{return m_LeadingZeros;}
                set
                {
                        m_LeadingZeros = value;
                        Notify(CreateNotification(eAction.LeadingZeros, this));
                }
        }

        /// <summary>   Get/set a value indicating the output to tape. </summary>
        ///
        /// <value>   The output to tape. </value>
        [ComparableAttribute]
        public eOutputToTape OutputToTape
        {
                get{return m_OutputToTape;}
                set
                {
                        m_OutputToTape = value;
                        Notify(CreateNotification(eAction.OutputToTape, this));
                }
        }

        /// <summary>   Gets/sets a value indicating the sign output. </summary>
        ///
        /// <value>   The sign output. </value>
        [ComparableAttribute]
        public eSignOutput SignOutput
        {
                get{return m_SignOutput;}
                set
                {
                        m_SignOutput = value;
                        Notify(CreateNotification(eAction.SignOutput, this));
                }
        }

        /// <summary>   Gets/sets a value indicating the trailing zeros. </summary>
        ///
        /// <value>   The trailing zeros. </value>
        [ComparableAttribute]
        public bool TrailingZeros
        {
                get{return m_TrailingZeros;}
                set
                {
                        m_TrailingZeros = value;
                        Notify(CreateNotification(eAction.TrailingZeros, this));
                }
        }

        /// <summary>   Get/set the width. </summary>
        ///
        /// <value>   The width. </value>
        [ComparableAttribute]
        public int Width
        {
                get{return m_Width;}
                set
                {
                        m_Width = value;
                    Notify(CreateNotification(eAction.Width, this));
                }
        }

        [ComparableAttribute]
        public eWidthMode WidthMode
        {
                get{return m_WidthMode;}
                set
                {
                        m_WidthMode = value;
                        Notify(CreateNotification(eAction.WidthMode, this));
                }
        }

        [ComparableAttribute]
        public domFormatUnitDependentPart Imperial
        {
                get{return m_Imperial;}
                protected set
                {
                        // A null value makes the next line throw, so this setter only accepts an
                        // actual part object; replacing a part raises no notification.
                        m_Imperial = value;
                        m_Imperial.Parent = this;
                }
        }

        [ComparableAttribute]
        public domFormatUnitDependentPart Metric
        {
                get{return m_Metric;}
                protected set
                {
                        // As with Imperial, the new part is reparented to this format and no
                        // notification is raised.
                        m_Metric = value;
                        m_Metric.Parent = this;
                }
        }
        /// <summary>   Clone. </summary>
        ///
        /// <returns>   A copy of this object. </returns>
        public override object Clone()
        {
                // Clone<domFormat>() yields the copy of the settings. Both parts are then replaced
                // with clones assigned through the setters, so their Parent is the new format and
                // the copy does not reuse this format's parts.
                domFormat format = Clone<domFormat>();
                format.Metric = Metric.Clone() as domFormatUnitDependentPart;
                format.Imperial = Imperial.Clone() as domFormatUnitDependentPart;
                return format;
        }

        public override eContext Context
        {
                get {return eContext.Format;}
        }

        /// <summary>   Assign. </summary>
        ///
        /// <param name="a_other">  The other. </param>
        public void Assign(domFormat a_other)
        {
                // Each value goes through its public setter, so copying a format raises one
                // notification per scalar property, thirteen in all; a_other must not be null.
                DecimalSeparator= a_other.DecimalSeparator;
                Dependency = a_other.Dependency;
                Description = a_other.Description;
                Exponent = a_other.Exponent;
                Incremental = a_other.Incremental;
                IntegerZero = a_other.IntegerZero;
                DecimalZero = a_other.DecimalZero;
                LeadingZeros = a_other.LeadingZeros;
                OutputToTape = a_other.OutputToTape;
                SignOutput = a_other.SignOutput;
                TrailingZeros = a_other.TrailingZeros;
                Width = a_other.Width;
                WidthMode = a_other.WidthMode;
                // The existing part objects are kept and filled from the other format's parts, so
                // their Parent stays this format; Id and name are not copied by this method.
                Imperial.Assign(a_other.Imperial);
                Metric.Assign(a_other.Metric);
        }

        /// <summary>
        /// With an empty body this override rejects no name.
        /// </summary>
        public override void CheckName(string a_sName)
        {
        }

    #region members

    /// <summary>
    /// A new format starts with an empty description, width 9, the decimal separator on, output to
    /// tape Always and the zero modes given below. Fields without an initializer start at zero,
    /// false or the enum's zero value.
    /// </summary>
    private string              m_Description = string.Empty;

        private int                             m_Exponent;
        private int                             m_Width = 9;
        private bool                    m_Incremental;
        private bool                    m_LeadingZeros;

        private bool                    m_DecimalSeparator = true;
        private eDependency                     m_Dependency;
        private eIntegerZero                    m_IntegerZero = eIntegerZero.ODXXX;
        private eDecimalZero            m_DecimalZero = eDecimalZero.XXXDO;
        private eOutputToTape                   m_OutputToTape = eOutputToTape.Always;
        private eSignOutput                     m_SignOutput;
        private bool                    m_TrailingZeros;
        private eWidthMode                      m_WidthMode;

        /// <summary>
        /// Set only through the protected properties, first in the constructor and again on the
        /// copy in Clone.
        /// </summary>
        private domFormatUnitDependentPart      m_Imperial;
        private domFormatUnitDependentPart      m_Metric;

        #endregion

}
}
