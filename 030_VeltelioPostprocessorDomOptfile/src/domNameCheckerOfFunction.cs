/*
 * Sets up the base name checker for function names: m_reFirst accepts letters and underscores,
 * m_reNext also accepts digits, and three resource strings give the messages for empty or badly
 * formed names.
 */
using System.Text.RegularExpressions;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class	domNameCheckerOfFunction : domNameChecker<domNameCheckerOfFunction>
	{
		public	domNameCheckerOfFunction()
		{
			m_reFirst	= new Regex(@"[\p{L}_]+", RegexOptions.CultureInvariant);
			m_reNext	= new Regex(@"[\p{L}\d_]+", RegexOptions.CultureInvariant);
			
			m_sMessageEmptyName				= Strings.s71632006;
			m_sMessageFirstCharacterIsWrong	= Strings.s71632007;
			m_sMessageSecondCharacterIsWrong= Strings.s71632008;
		}
	}
}
