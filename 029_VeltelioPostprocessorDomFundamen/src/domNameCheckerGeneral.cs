using System;
using System.Linq;
using System.Text.RegularExpressions;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary> Checks whether entered string could be used as name
	/// </summary>
	public class domNameCheckerGeneral : domNameChecker< domNameCheckerGeneral >
	{
		/// <summary> Initializes checker </summary>
		public domNameCheckerGeneral() {

			// \w is Unicode-aware, so letters of any script and digits are accepted; the pattern
			// already includes _ so that part has no extra effect.
			m_reFirst = new Regex(@"[\w_\-]+", RegexOptions.CultureInvariant);
			// Inner characters may also be spaces, which first characters may not.
			m_reNext = new Regex(@"[\w_\- ]+", RegexOptions.CultureInvariant);

			m_sMessageEmptyName = Strings.s71632003;
			m_sMessageFirstCharacterIsWrong = Strings.s71632004;
			m_sMessageSecondCharacterIsWrong = Strings.s71632005;
		}//eo constructor

		/// <summary> String with removed incorrect characters and
		/// if resulted string is empty suitable for default name
		/// and with default name unique number as post fix if <paramref name="a_forcePostfix"/> is set TRUE
		/// </summary>
		///<param name="a_name"> string to be corrected</param>
		///<param name="a_forcePostfix"> true for forced adding postfix, prevents default name removing</param>
		/// <param name="a_predicate"> function, which determines, if name
		/// is already in use or not, if yes then default numbering is used
		/// to make name unique,
		/// a_predicate:
		///  a_predicate(a_sName) then the name a_sName is already in use,
		///  otherwise name may be freely used </param>
		///  <param name="a_defaultName"> name to be used, if entered string is empty
		/// </param>
		/// <returns>new string of acceptable characters as copy of entered string with added default string if necessary</returns>
		public static string CorrectName(string a_name, bool a_forcePostfix, Predicate<string> a_predicate, string a_defaultName) {
			// a_name must not be null, because Trim is called on it.
			a_name = Instance.Correct(a_name.Trim());

			// a_defaultName is not validated; it is used as given.
			if (string.IsNullOrEmpty(a_name)){
				a_name= a_defaultName;
			}

			// When the name is taken or a_forcePostfix is set, a number is appended, so "Tool" in
			// use gives "Tool1", or "Tool2" when "Tool1" is also taken.
			if((a_predicate(a_name) || a_forcePostfix)) {
				a_name = CreateDefaultNamesPostfix(a_name, a_predicate);
			}

			return a_name;
		}//eo CorrectName

		/// <summary> Detects unsuitables simbols inside and
		/// replaces them with underscore (_) simbol</summary>
		public string RemoveNeedlesSymbols(string a_sName) {
			// Unlike m_reNext, this also replaces spaces, so "a b.c" becomes "a_b_c".
			Regex reBad=new Regex(@"[^\w_-]", RegexOptions.CultureInvariant);
			return reBad.Replace(a_sName, "_");
		}//eo RemoveNeedlesSymbols

		/// <summary> Creates a name from default one by adding default
		/// name postfix numbering till it becomes unique
		/// </summary>
		///<param name="a_name"> string to be detected if name is used </param>
		/// <param name="a_predicate"> function, which determines, if name
		/// is already in use or not, if yes then default numbering is used
		/// to make name unique,
		/// a_predicate:
		///  a_predicate(a_sName) then the name a_sName is already in use,
		///  otherwise name may be freely used </param>
		///  <returns>New name with number at the end which is unique</returns>
		public static string CreateDefaultNamesPostfix(string a_name, Predicate<string> a_predicate) {
			int iNumber=0;
			string sNewName=string.Empty;
			// Numbering starts at 1, and a_name itself is never returned even when it is free; a
			// predicate that is always true makes the loop never end.
			do {
				iNumber++;
				sNewName = a_name + iNumber.ToString();
			}while(a_predicate(sNewName));
			return sNewName;
		}//eo CreateDefaultNamesPostfix
	}//eo domNameCheckerGeneral
}
