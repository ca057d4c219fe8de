namespace Interop.pmpCore48
{
    /// <summary>
    /// Coclass interface of pmpCoreLink48Class.
    /// </summary>
    public interface pmpCoreLink48 : IpmpCoreLink48, _IpmpCoreLink48Events_Event
    {
    }
}
