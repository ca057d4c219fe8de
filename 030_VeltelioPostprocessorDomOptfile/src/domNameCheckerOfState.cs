/*
 * Sets up the base name checker for state names: m_reFirst allows letters, digits and underscores,
 * and m_reNext also allows dots, plus, minus and spaces. Correct first swaps characters through
 * m_replacements and then hands the result to the base correction.
 */
using System;
using System.Text.RegularExpressions;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domNameCheckerOfState : domNameChecker<domNameCheckerOfState>
	{
		public	domNameCheckerOfState()
		{
			m_reFirst	= new Regex(@"[\p{L}\d_]+", RegexOptions.CultureInvariant);
			m_reNext	= new Regex(@"[\p{L}\d_\.\+\- ]+", RegexOptions.CultureInvariant);

			m_sMessageEmptyName = Strings.s71632009;
			m_sMessageSecondCharacterIsWrong = Strings.s71632010;
			m_sMessageFirstCharacterIsWrong = Strings.s71632011;
		}
		public override string	Correct(string a_sName)
		{
			string	rez	= a_sName;
			// Each row is a find/replace pair applied in table order, so "a*b" reaches
			// base.Correct as "a_b".
			for (int i = 0; i < this.m_replacements.GetLength(0); ++i)
			{
				rez	= rez.Replace(this.m_replacements[i, 0], this.m_replacements[i, 1]);
			}
			return	base.Correct(rez);
		}

		private string[,]	m_replacements =
			{
				{ "*", "_" }
			};
	}
}
