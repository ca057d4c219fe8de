using System.Linq;
using System.Text.RegularExpressions;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>
	/// F is the concrete checker; one instance of F is created when this generic type is first
	/// used.
	/// </summary>
	public abstract class domNameChecker<F> : INameChecker where F : class, new()
	{
		/// <summary> Regular expression, which checks whether entered name
		/// satisfies name requirements (is acceptable as name)
		/// (initiation of it is necessary)
		/// initiation should occurs in constructors of inheritants
		///  </summary>
		protected Regex m_reFirst;

		/// <summary> Regular expression, which checks whether entered name
		/// satisfies name requirements (is acceptable as name)
		/// (initiation of it is necessary)
		/// initiation should occurs in constructors of inheritants
		///  </summary>
		protected Regex m_reNext;

		/// <summary> Message, which should be profixed by name itself, if
		/// entered name is not acceptable
		/// (initiation of it is necessary, providing localised strings)
		///  </summary>
		protected string m_sMessageEmptyName;

		/// <summary> Message, which should be profixed by name itself, if
		/// entered name is not acceptable
		/// (initiation of it is necessary, providing localised strings)
		///  </summary>
		protected string m_sMessageFirstCharacterIsWrong;

		/// <summary> Message, which should be profixed by name itself, if
		/// entered name is not acceptable
		/// (initiation of it is necessary, providing localised strings)
		///  </summary>
		protected string m_sMessageSecondCharacterIsWrong;

		/// <summary>
		/// One instance of itself to provide singlethone
		/// </summary>
		private static F s_instance = new F();

		/// <summary>
		/// Derived constructors must set both regexes and all three messages before Instance is
		/// used; otherwise the checks throw or report null messages.
		/// </summary>
		public static F Instance
		{
			get { return  s_instance; }
		}//eo Instance

		/// <summary> Analyzes correctness of character
		/// </summary>
		/// <param name="a_char">character to be analyzed</param>
		/// <param name="a_bFirst">flag, if character is first in name (true) or inside (false)</param>
		/// <returns>true, if character is allowed (correct), false otherwise </returns>
		public virtual bool IsCorrectChar(char a_char, bool a_bFirst) {
			// The regexes are unanchored and see a single character, so IsMatch is a test of that
			// one character.
			string sChar = a_char.ToString();

			if (!a_bFirst) {
				return m_reNext.IsMatch(sChar);
			} else {
				return m_reFirst.IsMatch(sChar);
			}
		}//eo IsCorrectChar

		/// <summary> Analyzes correctness of string
		/// </summary>
		/// <param name="a_sName">string to be analyzed</param>
		/// <returns>true, if character is allowed (correct), false otherwise </returns>
		public virtual bool IsCorrect(string a_sName) {
			// Empty and null names are rejected before a_sName[0] is read.
			if (string.IsNullOrEmpty(a_sName))
				return false;
			if (!IsCorrectChar(a_sName[0], true)) {
				return false;
			}

			// A one-character name leaves an empty rest, and All returns true for it.
			return a_sName.Substring(1).All(c => IsCorrectChar(c, false));
		}//eo IsCorrect

		/// <summary> Removes all incorrect characters from entered string
		/// and returns, which remains
		/// </summary>
		/// <param name="a_sName">string to be corrected</param>
		/// <returns>new string of acceptable characters as copy of entered string</returns>
		public virtual string Correct(string a_sName) {
			// Skips leading characters not allowed in first position, then filters the rest by the
			// inner rule, so for the general checker " a b!" becomes "a b". A null argument
			// throws.
			return new string(
				a_sName
				.SkipWhile(c => ! IsCorrectChar(c, true))
				.Where(c => IsCorrectChar(c, false))
				.ToArray()
			);
		}//eo Correct

		/// <summary> Throws exception, if name is not acceptable
		/// </summary>
		/// <param name="a_sName">tested name</param>
		/// <exception cref="domExceptionBadName"></exception>
		public virtual void Check(string a_sName) {
			if (string.IsNullOrEmpty(a_sName)) {
				// The empty string, not null, is passed so that formatting the message always has
				// a value.
				throw new domExceptionBadName(m_sMessageEmptyName, string.Empty);
			}
			if (!IsCorrectChar(a_sName[0], true)) {
				throw new domExceptionBadName(m_sMessageFirstCharacterIsWrong, a_sName);
			}
			// This rule applies to the characters after the first; the message name does not limit
			// it to the second one.
			if (false == a_sName.Substring(1).All(c => IsCorrectChar(c, false))) {
				throw new domExceptionBadName(m_sMessageSecondCharacterIsWrong, a_sName);
			}
		}//eo Check
	}//eo domNameChecker
}
