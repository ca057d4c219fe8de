/*
 * Declares the add_ and remove_ pairs through which managed handlers subscribe to the five CLDATA
 * reader events. ComEventInterface names the source interface and the provider type that the
 * runtime routes these calls to. crCLDATAReader inherits this interface, so one reader object
 * offers both ReadCLDATA and these subscriptions.
 */
namespace Interop.dorvaNix
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Managed event interface of the CLDATA reader; handlers are attached with add_ and detached
    /// with remove_, one pair per event of _ICLDATAReaderEvents.
    /// </summary>
    [ComEventInterface(typeof(_ICLDATAReaderEvents), typeof(_ICLDATAReaderEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ICLDATAReaderEvents_Event
    {
        void add_OnProgress(_ICLDATAReaderEvents_OnProgressEventHandler handler);

        void remove_OnProgress(_ICLDATAReaderEvents_OnProgressEventHandler handler);

        void add_OnCompleted(_ICLDATAReaderEvents_OnCompletedEventHandler handler);

        void remove_OnCompleted(_ICLDATAReaderEvents_OnCompletedEventHandler handler);

        /// <summary>
        /// The error and message events share the same parameters (a code and a description) but
        /// have distinct delegate types, so a handler for one cannot be attached to the other.
        /// </summary>
        void add_OnError(_ICLDATAReaderEvents_OnErrorEventHandler handler);

        void remove_OnError(_ICLDATAReaderEvents_OnErrorEventHandler handler);

        void add_OnMessage(_ICLDATAReaderEvents_OnMessageEventHandler handler);

        void remove_OnMessage(_ICLDATAReaderEvents_OnMessageEventHandler handler);

        void add_OnCompletedPartial(_ICLDATAReaderEvents_OnCompletedPartialEventHandler handler);

        void remove_OnCompletedPartial(_ICLDATAReaderEvents_OnCompletedPartialEventHandler handler);
    }
}
