using System;
using System.ComponentModel;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	///<summary>
	/// Should be used in enumeration fields to get query enumerated values as raw (not-localised) plain text rather than translated
	///</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class PlainTextDefinitionAttribute : DescriptionAttribute
	{

		/// <summary>
		/// a_key is used as given as the description text, with no translation.
		/// </summary>
		public PlainTextDefinitionAttribute(string a_key): base(a_key)
		{
		}

		public override string Description
		{
			get
			{
				// The base value is read once and cached; the flag means a null result is still
				// cached instead of being read again.
				if (!m_initialized)
				{
					m_value = base.Description;
					m_initialized = true;
				}
				return m_value;
			}
		}

		private bool m_initialized;
		private string m_value = string.Empty;
	}
}
