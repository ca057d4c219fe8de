namespace Tests.Shared
{
	/// <summary>
	/// Hand-made option files of old versions, shared by the test projects (linked into each).
	/// </summary>
	internal static class OldOptfiles
	{
		/// <summary>
		/// An option file of version 3005 (plain XML, converted on load): the given parameters in its
		/// format "Real", the given commands, an empty JScript function.
		/// </summary>
		public static string Version3005(string a_sParameters, string a_sCommands)
		{
			return "<pmp:option-file xmlns:pmp='urn:dorvitro'><pmp:header><pmp:version value='3,0,0,5'/>" +
				"<pmp:history created='1500000000000' lm='1500000000000' author='me' customer='' mtool='' controller='' csoft=''/></pmp:header>" +
				"<pmp:configuration><pmp:config-nc-file-extension value='nc'/><pmp:config-units linear='MM' angular='DEG'/><pmp:config-spline value='0'/>" +
				"<pmp:config-number-formatting decimalSeparator='.' exponentLetter='E'/><pmp:config-separator value=' '/><pmp:config-trim-spaces value='ON'/>" +
				"<pmp:config-line-end value='CRLF'/><pmp:config-arc-tolerance mode='0' value='0.01'/><pmp:config-tool-length-comp value='ON'/>" +
				"<pmp:config-wp-definition value='euler'/><pmp:config-frame-number output='ON' start='10' end='99999' step='10'/>" +
				"<pmp:config-arcs origin='0' min='0' max='360'/><pmp:config-circular interpolation='ON' quadrant='OFF' linSource='OFF' minRadius='0.1' maxRadius='1000'/>" +
				"<pmp:config-feedrates min='1' maxRapid='10000' maxCutting='5000'/></pmp:configuration>" +
				"<pmp:parameters><pmp:format name='Real' definition='1---m1100`0`1023W8S1i-the same'>" + a_sParameters + "</pmp:format></pmp:parameters>" +
				"<pmp:structures/><pmp:commands>" + a_sCommands + "</pmp:commands>" +
				"<pmp:script language='JScript'><![CDATA[function f(){}]]></pmp:script></pmp:option-file>";
		}
	}
}
