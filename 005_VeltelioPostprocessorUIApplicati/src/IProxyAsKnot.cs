/*
 * Declares a contract for implementers that receive a notification handler list to initialize.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public interface IProxyAsKnot
    {
        void InitializeNotificationHandlers(domNotificationHandlerList a_handlers);
    }
}
