/*
 * Adapts CaseInsensitiveComparer to IComparer<string> for one chosen culture, so typed string
 * collections can order or match names while ignoring letter case.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Veltelio.Postprocessor.Dom.Fundamental {

	/// <summary>
	/// Strings comparener implementation
	/// </summary>
	public class domComparerCaseInsensitive : CaseInsensitiveComparer, IComparer<string>
	{
		/// <summary>
		/// Private, so each instance must be built with an explicit culture.
		/// </summary>
		private domComparerCaseInsensitive(){}

		public domComparerCaseInsensitive(CultureInfo a_cultureInfo) : base(a_cultureInfo)
		{
		}

		public int Compare(string a_x, string a_y)
		{
			return base.Compare(a_x, a_y);
		}
	}
}
