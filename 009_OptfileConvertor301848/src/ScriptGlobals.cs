/// <summary>
/// Regular-expression literals of the JScript source, each built on first use by its caller and kept
/// for every later call.
/// </summary>
public static class ScriptGlobals
{
	public static Microsoft.JScript.RegExpObject RegExpHolder01, RegExpHolder02, RegExpHolder03, RegExpHolder04,
		RegExpHolder05, RegExpHolder06, RegExpHolder07, RegExpHolder08, RegExpHolder09, RegExpHolder10,
		RegExpHolder11, RegExpHolder12, RegExpHolder13, RegExpHolder14, RegExpHolder15, RegExpHolder16,
		RegExpHolder17, RegExpHolder19, RegExpHolder20, RegExpHolder21, RegExpHolder22, RegExpHolder23,
		RegExpHolder24, RegExpHolder25;
}
