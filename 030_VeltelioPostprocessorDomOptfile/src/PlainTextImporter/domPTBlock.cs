/*
 * Holds one command block in mock form: the items parsed for it, plus Disabled and Long flags that
 * the translator copies onto the real block.
 */
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter
{
	public class domPTBlock : List<domPTObject>
	{
		private bool m_disabled = false;
		private bool m_long = false;

		public bool Disabled
		{
			get
			{
				return m_disabled;
			}
			set
			{
				m_disabled = value;
			}
		}
		public bool Long
		{
			get
			{
				return m_long;
			}
			set
			{
				m_long = value;
			}
		}
	}
}
