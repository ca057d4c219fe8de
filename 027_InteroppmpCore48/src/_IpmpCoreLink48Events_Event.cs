/*
 * Managed code subscribes to the 4.8 core through this interface. ComEventInterface routes every
 * add_ and remove_ call to _IpmpCoreLink48Events_EventProvider, and ComVisible(false) keeps the
 * interface hidden from COM.
 */
namespace Interop.pmpCore48
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Managed event interface of the 4.8 core; handlers are attached with add_ and detached with
    /// remove_, one pair per event of _IpmpCoreLink48Events.
    /// </summary>
    [ComEventInterface(typeof(_IpmpCoreLink48Events), typeof(_IpmpCoreLink48Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IpmpCoreLink48Events_Event
    {
        /// <summary>
        /// OnProgress handlers receive the same current step and total that the core passes with
        /// DispId 1.
        /// </summary>
        void add_OnProgress(_IpmpCoreLink48Events_OnProgressEventHandler _OnProgressDelegate);

        void remove_OnProgress(_IpmpCoreLink48Events_OnProgressEventHandler _OnProgressDelegate);

        /// <summary>
        /// OnCompleted handlers receive the four arguments of _IpmpCoreLink48Events.OnCompleted,
        /// with the file name already converted from a BSTR.
        /// </summary>
        void add_OnCompleted(_IpmpCoreLink48Events_OnCompletedEventHandler _OnCompletedDelegate);

        void remove_OnCompleted(_IpmpCoreLink48Events_OnCompletedEventHandler _OnCompletedDelegate);

        void add_OnError(_IpmpCoreLink48Events_OnErrorEventHandler _OnErrorDelegate);

        void remove_OnError(_IpmpCoreLink48Events_OnErrorEventHandler _OnErrorDelegate);

        void add_OnMessage(_IpmpCoreLink48Events_OnMessageEventHandler _OnMessageDelegate);

        void remove_OnMessage(_IpmpCoreLink48Events_OnMessageEventHandler _OnMessageDelegate);

        /// <summary>
        /// Unlike the translator's event interface, this one also exposes OnEditParam, which
        /// matches DispId 5 of _IpmpCoreLink48Events.
        /// </summary>
        void add_OnEditParam(_IpmpCoreLink48Events_OnEditParamEventHandler _OnEditParamDelegate);

        void remove_OnEditParam(_IpmpCoreLink48Events_OnEditParamEventHandler _OnEditParamDelegate);
    }
}
