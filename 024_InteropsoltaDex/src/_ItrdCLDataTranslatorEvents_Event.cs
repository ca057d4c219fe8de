using System.Runtime.InteropServices;

namespace Interop.soltaDex
{
    /// <summary>
    /// Managed event interface of the translator; handlers are attached with add_ and detached
    /// with remove_, one pair per event of _ItrdCLDataTranslatorEvents.
    /// </summary>
    [ComEventInterface(typeof(_ItrdCLDataTranslatorEvents), typeof(_ItrdCLDataTranslatorEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ItrdCLDataTranslatorEvents_Event
    {
        void add_OnProgress(_ItrdCLDataTranslatorEvents_OnProgressEventHandler handler);

        void remove_OnProgress(_ItrdCLDataTranslatorEvents_OnProgressEventHandler handler);

        void add_OnCompleted(_ItrdCLDataTranslatorEvents_OnCompletedEventHandler handler);

        void remove_OnCompleted(_ItrdCLDataTranslatorEvents_OnCompletedEventHandler handler);

        void add_OnError(_ItrdCLDataTranslatorEvents_OnErrorEventHandler handler);

        void remove_OnError(_ItrdCLDataTranslatorEvents_OnErrorEventHandler handler);

        void add_OnMessage(_ItrdCLDataTranslatorEvents_OnMessageEventHandler handler);

        void remove_OnMessage(_ItrdCLDataTranslatorEvents_OnMessageEventHandler handler);
    }
}
