namespace Interop.soltaDex48
{
    
    
    /// <summary>
    /// Coclass interface of trdCLDataTranslator48Class.
    /// </summary>
    public interface trdCLDataTranslator48 : ItrdCLDataTranslator48, _ItrdCLDataTranslator48Events_Event
    {
    }
}
