namespace Interop.soltaDex
{
    /// <summary>
    /// Coclass interface of trdCLDataTranslatorClass.
    /// </summary>
    public interface trdCLDataTranslator : ItrdCLDataTranslator, _ItrdCLDataTranslatorEvents_Event
    {
    }
}
