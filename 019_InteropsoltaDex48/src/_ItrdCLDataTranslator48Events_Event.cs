/*
 * Declares the four managed events callers subscribe to on the translator coclass. The
 * ComEventInterface attribute names the COM source interface and the provider type that handles
 * adding and removing handlers. ComVisible(false) keeps this interface out of COM.
 */
namespace Interop.soltaDex48
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Managed event interface of trdCLDataTranslator48Class; one event per method of
    /// _ItrdCLDataTranslator48Events.
    /// </summary>
    [ComEventInterface(typeof(_ItrdCLDataTranslator48Events), typeof(_ItrdCLDataTranslator48Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ItrdCLDataTranslator48Events_Event
    {
        
        event _ItrdCLDataTranslator48Events_OnProgressEventHandler OnProgress;
        
        event _ItrdCLDataTranslator48Events_OnCompletedEventHandler OnCompleted;
        
        event _ItrdCLDataTranslator48Events_OnErrorEventHandler OnError;
        
        event _ItrdCLDataTranslator48Events_OnMessageEventHandler OnMessage;
    }
}
