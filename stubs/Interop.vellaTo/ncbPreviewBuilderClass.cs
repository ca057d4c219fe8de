// Stand-in for the native engine: the NC preview builder COM server (ncbPreviewBuilderClass).
// The native engine is a host these machines lack, so no preview can be built: CreatePreviewMockup
// reports E_NOTIMPL as the COM server would.
using System.Runtime.InteropServices;

namespace Interop.vellaTo
{
    public class ncbPreviewBuilderClass : INCBPreviewBuilder
    {
        private const int E_NOTIMPL = unchecked((int)0x80004001);

        public INCBPreviewMockup CreatePreviewMockup(object a_optfile)
        {
            throw new COMException("The NC preview builder of the native engine is not available.", E_NOTIMPL);
        }
    }
}
