using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
/// <summary>   Relation link to another parameter. </summary>
public class domLink: domNamedElement<IOptfileVisitorOfBlockItem>, IReferring<domParameterBase>
{
        /// <summary>   Constructor. </summary>
        ///
        /// <param name="a_param">  The parameter. </param>
        public domLink(domParameterBase a_param):base(a_param.Id, a_param.Id)
        {
                // Both id and name are taken from the parameter, so a_param must not be null and a
                // link's key equals its parameter's id.
                Reference = a_param;
        }



        /// <summary>   Accept a visitor. </summary>
        ///
        /// <param name="a_visitor">    The visitor. </param>
        public override void Accept(IOptfileVisitorOfBlockItem a_visitor)
        {
                a_visitor.Visit(this);
        }

        /// <summary>   Gets/sets the sign used in the link. </summary>
        ///
        /// <value>   The sign. </value>
        [ComparableAttribute]
        public eSignFactor Sign
        {
                get{return m_Sign;}
                set
                {
                        m_Sign = value;
                    Notify(CreateNotification(eAction.Sign, this));
                }
        }

        /// <summary>   Clone. </summary>
        ///
        /// <returns>   A copy of this object. </returns>
        public override object Clone()
        {
            return Clone<domLink>();
        }

        public override eContext Context
        {
                get { return eContext.Link; }
        }

        /// <summary>
        /// Setting Reference does not update the link's id or name, and it raises no notification.
        /// </summary>
        [ComparableAttribute]
        public domParameterBase Reference { get { return m_reference; } set { m_reference = value; } }

        #region Links related

        /// <summary>   Checks for equality to other domLink. </summary>
        ///
        /// <param name="a_other">  The other. </param>
        ///
        /// <returns>   True if Equals, false otherwise. </returns>
        public override bool Equals(object a_other)
        {
            // Any object that is not a domLink, null included, compares unequal.
            domLink link = a_other as domLink;
            return (link != null) && Equals(link);
        }

        /// <summary>   Checks to other for equality. </summary>
        ///
        /// <param name="a_other">  The other. </param>
        ///
        /// <returns>   True if Equals, false otherwise. </returns>
        public virtual bool Equals(domLink a_other)
        {
            // Two links are equal when their references are equal and their signs match, whatever
            // their id or name. m_reference must not be null.
            return m_reference.Equals(a_other.m_reference) && m_Sign.Equals(a_other.m_Sign);
        }

        /// <summary>   Gets a hash code for use in typed collections. </summary>
        ///
        /// <returns>   The hash code. </returns>
        public override int GetHashCode()
        {
            // Built from the same two fields as Equals, so equal links hash alike. Changing
            // Reference or Sign changes the hash while the link sits in a hashed set.
            return m_reference.GetHashCode() ^ m_Sign.GetHashCode();
        }

        #endregion


        private domParameterBase        m_reference;

        private eSignFactor                     m_Sign;
}
}
