/*
 * Holds the protection settings of an optfile: whether the configuration is protected, whether a
 * password must be checked, the password and the protection mode. Each setter stores the new value
 * and then sends a notification carrying that value, not the element. Protected is derived from
 * NeedCheckPassword alone.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Class represents protection element of optfile
    /// </summary>
    public class domProtection : domElement<domOptfile, IOptfileVisitor>,
        IProtectionRO
    {
        /// <summary>
        /// Each of these fields is written only by its property setter, which also notifies.
        /// </summary>
        private bool m_ConfigurationProtected;
        private bool m_NeedCheckPassword;
        private eProtectionMode m_eProtectionMode;
        /// <summary>
        /// Starts empty instead of null, so Password reads as a string before anything is assigned.
        /// </summary>
        private string m_Password = string.Empty;

        #region implementing domElement
        /// <summary>
        /// Double dispatch definition
        /// </summary>
        /// <param name="a_visitor">visitor</param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.VisitProtection(this);
        }
        #endregion

        /// <summary>
        /// default constructor
        /// </summary>
        public domProtection()
            : base()
        {
        }

        /// <summary>
        /// configuration protection flag
        /// </summary>
        public bool ConfigurationProtected
        {
            get { return m_ConfigurationProtected; }
            // Notifies on every assignment, even when the value is unchanged; the payload is the
            // new flag.
            set { m_ConfigurationProtected = value; Notify(CreateNotification(eAction.ConfigurationProtected, value)); }
        }

        /// <summary>
        /// password check flag
        /// </summary>
        public bool NeedCheckPassword
        {
            get { return m_NeedCheckPassword; }
            // Protected reads this flag, so changing it also changes Protected without a
            // notification of its own.
            set { m_NeedCheckPassword = value; Notify(CreateNotification(eAction.NeedCheckPassword, value)); }
        }

        /// <summary>
        /// password of optfile
        /// </summary>
        public string Password
        {
            get { return m_Password; }
            // The payload is the new password text.
            set { m_Password = value; Notify(CreateNotification(eAction.Password, value)); }
        }

        /// <summary>
        /// protection mode flag
        /// </summary>
        public eProtectionMode ProtectionMode
        {
            get { return m_eProtectionMode; }
            // The payload is the new mode value.
            set { m_eProtectionMode = value; Notify(CreateNotification(eAction.ProtectionMode, value)); }
        }

        public bool Protected
        {
            // Ignores ConfigurationProtected and ProtectionMode; only NeedCheckPassword decides.
            get { return this.NeedCheckPassword; }
        }

        #region implementing domElement<domProtection,IOptfileVisitor>
        /// <summary>
        /// Clone 
        /// </summary>
        /// <returns>clone object</returns>
        public override object Clone()
        {
            // Delegates to the generic base clone for this type.
            return Clone<domProtection>();
        }
        #endregion
        #region  implementing domElement
        public override eContext Context
        {
            // Uses the Protection context, unlike the parameter values, which use Parameter.
            get { return eContext.Protection; }
        }
        #endregion
    }
}
