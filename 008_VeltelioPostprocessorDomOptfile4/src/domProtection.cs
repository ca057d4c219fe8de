/*
 * Holds a file's protection settings: a protected flag, a configuration-protected flag, a
 * check-password flag and a password string. Each setter stores the new value and raises a
 * notification whose payload is that value itself, not this object as the parameter values pass.
 * The visitor receives it through a single Visit call with nothing below it. Its context is
 * Protection, unlike the Parameter context of the value classes.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domProtection : domElement<domOptfile, IOptfileVisitor>
    {
        #region Member variables

        private bool    m_ConfigurationProtected;
        private bool    m_NeedCheckPassword;
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        private string  m_Password                  = string.Empty;
        private bool    m_Protected;

        #endregion Member variables

        #region Methods

        public domProtection()
        {
        }

        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }

        #endregion Methods

        #region Properties

        public bool ConfigurationProtected
        {
            get
            {
                return m_ConfigurationProtected;
            }
            set
            {
                m_ConfigurationProtected = value;
                Notify(CreateNotification(eAction.ConfigurationProtected, value));
            }
        }

        public bool NeedCheckPassword
        {
            get
            {
                return m_NeedCheckPassword;
            }
            set
            {
                m_NeedCheckPassword = value;
                Notify(CreateNotification(eAction.NeedCheckPassword, value));
            }
        }

        public string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                m_Password = value;
                Notify(CreateNotification(eAction.Password, value));
            }
        }

        public bool Protected
        {
            get
            {
                return m_Protected;
            }
            set
            {
                m_Protected = value;
                Notify(CreateNotification(eAction.Protected, value));
            }
        }

        #endregion Properties

        #region Clone

        /// <summary>
        /// Copying is left to the shared element Clone.
        /// </summary>
        public override object Clone()
        {
            domProtection clone = base.Clone<domProtection>();

            return clone;
        }

        #endregion Clone

        #region Properties

        public override eContext Context
        {
            get
            {
                return eContext.Protection;
            }
        }

        #endregion Properties
    }
}
