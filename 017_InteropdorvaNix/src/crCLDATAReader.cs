namespace Interop.dorvaNix
{
    /// <summary>
    /// Coclass interface of crCLDATAReaderClass.
    /// </summary>
    public interface crCLDATAReader : ICLDATAReader, _ICLDATAReaderEvents_Event
    {
    }
}
