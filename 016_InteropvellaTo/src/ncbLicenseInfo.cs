namespace Interop.vellaTo
{
    /// <summary>
    /// Coclass interface of ncbLicenseInfoClass, the licence object scripts see as licenceInfo.
    /// </summary>
    public interface ncbLicenseInfo
    {
    }
}
