using Veltelio.Postprocessor.Utilities;
using pmpLicencing;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Singleton class which provides security services during .optfile conversion.
    /// </summary>
    public sealed class domSecurityService
    {
        /// <summary>
        /// Lazy initializer for new object.
        /// </summary>
        private static readonly System.Lazy<domSecurityService> s_lazyInstance = new System.Lazy<domSecurityService>(()=>
        {
            return new domSecurityService();
        });
        /// <summary>
        /// Prevents a default instance of the <see cref="domSecurityService"/> class from being created.
        /// </summary>
        private domSecurityService() { }
        /// <summary>
        /// Gets the <see cref="domSecurityService"/> instance.
        /// </summary>
        public static domSecurityService Instance
        {
            // System.Lazy creates the single instance on first access and is thread-safe by
            // default.
            get { return s_lazyInstance.Value; }
        }

        /// <summary>
        /// Gets or sets the handle to the parent window.
        /// </summary>
        public static System.IntPtr ParentWindow { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the Licence check is enabled.
        /// </summary>
        public static bool LicenceCheckEnabled { get; set; }



        private pelleRel m_licenceInfo;
        /// <summary>
        /// Gets the <see cref="pelleRel"/> instance.
        /// </summary>
        public pelleRel LicenceInfo
        {
            get
            {
                // This lazy creation is not locked, so two threads reading LicenceInfo at once may
                // each create a pelleRel.
                if (m_licenceInfo == null)
                {
                    m_licenceInfo = new pelleRel();
                }
                return m_licenceInfo;
            }
        }

        /// <summary>
        /// Initializes the <see cref="domSecurityService"/> instance.
        /// </summary>
        /// <param name="a_bSilent">if true hides Licence errors.</param>
        public void Initialize(bool a_bSilent)
        {
            // With the check switched off, the licence information is never prepared, so
            // Initialize and CheckLicense do nothing.
            if (!LicenceCheckEnabled)
                return;

            LicenceInfo.Initialize(a_bSilent);
        }

        /// <summary>
        /// Checks the user's Licence if <see cref="LicenceCheckEnabled"/> is true.
        /// </summary>
        public void CheckLicense()
        {
            if (!LicenceCheckEnabled)
                return;

            // EnsureInitialization runs before IsValid is read, so CheckLicense does not depend on
            // Initialize having been called first.
            LicenceInfo.EnsureInitialization();
            if (!LicenceInfo.IsValid)
            {
                // An invalid licence stops conversion with an exception carrying the licence error
                // message; nothing is returned to signal failure.
                throw new uExceptionLocalised("s97398002", LicenceInfo.ErrorMessage);
            }
        }
    }
}
