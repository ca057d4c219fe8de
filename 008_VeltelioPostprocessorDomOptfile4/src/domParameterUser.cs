/*
 * A parameter kind marked as user-defined. Its constructor sets the User category and its flags
 * report IsUser and the User type, which places it in the list's User view and in
 * FindByCategory(User) results. Visiting passes into its value, and cloning gives the copy its own
 * value.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domParameterUser : domParameterBase
    {
        #region Constructors

        public domParameterUser(string a_sId, string a_sName) : base(a_sId, a_sName)
        {
            m_Category = eParameterCategory.User;
        }

        #endregion Constructors

        #region Methods

        public override void Accept(IOptfileVisitor a_visitor)
        {
            if (a_visitor.VisitStart(this))
            {
                // The value is visited between VisitStart and VisitEnd, and only when VisitStart
                // returns true.
                m_ParameterValue.Accept(a_visitor);
                a_visitor.VisitEnd(this);
            }
        }

        #endregion Methods

        #region Properties

        [Comparable]
        public override bool IsUser
        {
            get
            {
                return true;
            }
        }

        [Comparable]
        public override eParameterType Type
        {
            get
            {
                return eParameterType.User;
            }
        }

        #endregion Properties

        #region Clone

        public override object Clone()
        {
            domParameterUser clone = base.Clone<domParameterUser>();
            // The clone is given its own copy of this parameter's value object.
            clone.ParameterValue = m_ParameterValue.Clone() as domParameterValueBase;

            return clone;
        }

        #endregion Clone
    }
}
