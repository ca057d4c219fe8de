// Stand-in for Microsoft.JScript.INeedEngine (JScript .NET runtime, not shipped by Mono): the engine hand-over
// that every JScript-born class of OptfileConvertor3018 implements.
using Microsoft.JScript.Vsa;

namespace Microsoft.JScript
{
	public interface INeedEngine
	{
		VsaEngine GetEngine();
		void SetEngine(VsaEngine engine);
	}
}
