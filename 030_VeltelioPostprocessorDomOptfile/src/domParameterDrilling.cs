/*
 * Models a drilling-cycle parameter: a generic parameter fixed to the drilling type, which also
 * carries a sign factor and two origin values. Setting Sign or Origin to a new value notifies
 * listeners, while OriginSelf changes silently. Assign copies all three from another drilling
 * parameter, but never copies an Unavailable value.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Fundamental;
    using System;

    public class domParameterDrilling : domParameterGeneric, IParameterDrillingRO, IParameterRO, Fundamental.INamedRO, Fundamental.IIdentifiedRO
    {
        /// <summary>
        /// Both origins start as Unavailable, which Assign treats as nothing to copy.
        /// </summary>
        private eOrigin m_origin = eOrigin.Unavailable;
        private eOrigin m_originSelf = eOrigin.Unavailable;
        private eSignFactor m_sign;

        public domParameterDrilling(string a_sId, string a_sName, eParameterCategory a_category, eTableUsage a_tableUsage, eNcbType a_ncbType, int a_ncbParam1, int a_ncbParam2, bool a_isIncrementalSupported, string a_sHelp, eGuiContext a_guiContext) : base(a_sId, a_sName, eParameterType.Drilling, a_category, a_tableUsage, a_ncbType, a_ncbParam1, a_ncbParam2, a_isIncrementalSupported, a_sHelp, a_guiContext)
        {
        }

        /// <summary>
        /// Visits the start, then the parameter value, then the end; if the visitor declines at the
        /// start, it stops there.
        /// </summary>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            if (a_visitor.VisitParameterDrillingStart(this))
            {
                base.m_ParameterValue.Accept(a_visitor);
                a_visitor.VisitParameterDrillingEnd(this);
            }
        }

        /// <summary>
        /// The source must be a drilling parameter, because every read goes through an as cast to
        /// that type. Example: a source Origin of Unavailable leaves this Origin unchanged. A
        /// source Sign equal to this one is skipped and raises no notification.
        /// </summary>
        public override void Assign(domParameterBase a_source)
        {
            base.Assign(a_source);
            if (((a_source as domParameterDrilling).Sign != eSignFactor.Unavailable) && ((a_source as domParameterDrilling).Sign != this.Sign))
            {
                this.Sign = (a_source as domParameterDrilling).Sign;
            }
            if ((a_source as domParameterDrilling).Origin != eOrigin.Unavailable)
            {
                this.Origin = (a_source as domParameterDrilling).Origin;
            }
            if ((a_source as domParameterDrilling).OriginSelf != eOrigin.Unavailable)
            {
                this.OriginSelf = (a_source as domParameterDrilling).OriginSelf;
            }
        }

        public override object Clone()
        {
            domParameterDrilling drilling = base.Clone<domParameterDrilling>();
            // The copy gets a clone of this parameter's value rather than the same value object.
            drilling.ParameterValue = base.m_ParameterValue.Clone() as domParameterValueBase;
            return drilling;
        }

        public override bool IsDrilling
        {
            get
            {
                return true;
            }
        }

        public override bool IsGeneric
        {
            get
            {
                return false;
            }
        }

        [ComparableAttribute]
        public eOrigin Origin
        {
            get
            {
                return this.m_origin;
            }
            set
            {
                // Only a real change notifies, so assigning the current value raises nothing.
                if (this.m_origin != value)
                {
                    this.m_origin = value;
                    base.Notify(base.CreateNotification(eAction.Origin, new object[] { value }));
                }
            }
        }

        [ComparableAttribute]
        public eOrigin OriginSelf
        {
            get
            {
                return this.m_originSelf;
            }
            // No equality check and no notification here, unlike Origin and Sign.
            set
            {
                this.m_originSelf = value;
            }
        }

        [ComparableAttribute]
        public eSignFactor Sign
        {
            get
            {
                return this.m_sign;
            }
            set
            {
                if (this.m_sign != value)
                {
                    this.m_sign = value;
                    base.Notify(base.CreateNotification(eAction.Sign, new object[] { value }));
                }
            }
        }

        /// <summary>
        /// Always reports drilling, matching the type passed to the base constructor.
        /// </summary>
        [ComparableAttribute]
        public override eParameterType Type
        {
            get
            {
                return eParameterType.Drilling;
            }
        }
    }
}
