// Stand-in for Microsoft.JScript.Vsa.VsaEngine (JScript .NET runtime). The converter only hands the engine on
// to conversions and late binding, asks it for the scope on top of the stack and for the RegExp constructor,
// so this engine holds nothing else.
using System;

namespace Microsoft.JScript.Vsa
{
	public class VsaEngine
	{
		private sealed class GlobalScope : ScriptObject, IActivationObject
		{
			public object GetDefaultThisObject()
			{
				return this;
			}
		}

		private readonly GlobalScope m_globalScope = new GlobalScope();
		private readonly RegExpConstructor m_regExpConstructor = new RegExpConstructor();

		public static VsaEngine CreateEngineWithType(RuntimeTypeHandle typeHandle)
		{
			return new VsaEngine();
		}

		public ScriptObject ScriptObjectStackTop()
		{
			return m_globalScope;
		}

		public RegExpConstructor GetOriginalRegExpConstructor()
		{
			return m_regExpConstructor;
		}
	}
}
