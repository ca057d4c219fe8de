/*
 * A settings page identified by the localized description of its eSettings value. It tracks
 * whether it is displayed and forwards change notifications to its parent list under the
 * SettingPage context.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domSettingPage : domIdentified<domSettingPageList>, INotifierElement, INotifier
    {
        private bool m_displayed;

        #region Construction
        /// <summary>
        /// The base identifier is the localized description text of the enum value, while
        /// SettingType keeps the enum itself.
        /// </summary>
        public domSettingPage(eSettings a_sId)
            : base(domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eSettings), a_sId))
        {
            SettingType = a_sId;
        }
        #endregion

        #region Element properties
        public bool Displayed
        {
            get { return m_displayed; }
            set
            {
                // Setting the current value again returns early, so no notification is raised.
                if (m_displayed == value) return;
                m_displayed = value;
                Notify(CreateNotification(eAction.Displayed, this));
            }
        }

        public eSettings SettingType { get; private set; }
        #endregion
        #region INotifier
        public virtual void Notify(INotification a_notification)
        {
            // Notifications are not handled here; they go straight to the parent list.
            domNotifier.NotifyAddressee(Parent, a_notification);
        }

        public INotification CreateNotification(eAction a_action)
        {
            // Both overloads stamp the notification with this page's context.
            return domNotifier.CreateNotification(Context, a_action);
        }

        public INotification CreateNotification(eAction a_action, params object[] a_parameters)
        {
            return domNotifier.CreateNotification(Context, a_action, a_parameters);
        }
        #endregion
        #region IIdentifiedElement
        public eContext Context
        {
            get
            {
                return eContext.SettingPage;
            }
        }
        #endregion
    }
}
