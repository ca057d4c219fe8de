// Stand-in for the native engine: the engine's licence object (ncbLicenseInfoClass). The native
// engine is a host these machines lack; the object has no members.
namespace Interop.vellaTo
{
    public class ncbLicenseInfoClass : ncbLicenseInfo
    {
    }
}
