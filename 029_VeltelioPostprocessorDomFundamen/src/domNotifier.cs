namespace Veltelio.Postprocessor.Dom.Fundamental
{
    public class domNotifier
    {
        /// <summary>
        /// Null notifications and addressees that are not INotifier are dropped, which is where
        /// bubbling up the parent chain stops.
        /// </summary>
        public static void NotifyAddressee(object a_addressee, INotification a_notification)
        {
            if (a_notification == null)
            {
                return;
            }
            // Check to see if we need to do anything with this notification
            // by looking to see if we are the notfier we are being notified of
            INotifier notifier = a_addressee as INotifier;

            if (notifier == null)
            {
                return;
            }

            // We are relevant to this notification then so notify

            notifier.Notify(a_notification);
        }

        public static INotification CreateNotification(eContext a_context, eAction a_action)
        {
            return new domNotification(a_context, a_action);
        }

        /// <summary>
        /// Only this overload sets Parameters; the other leaves them null.
        /// </summary>
        public static INotification CreateNotification(eContext a_context, eAction a_action, params object[] a_parameters)
        {
            return new domNotification(a_context, a_action){Parameters = a_parameters};
        }
    }
}
