/*
 * Stores one parsed item as a dictionary of attributes keyed by eAction, plus its item type. Both
 * constructors store EditName, which Name reads back as a string.
 */
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter
{
	public class domPTObject : Dictionary<eAction, object>
	{
		protected eBIType m_type;

		public domPTObject(string a_sName)
		{
			this[eAction.EditName] = a_sName;
		}

		public domPTObject()
		{
			this[eAction.EditName] = string.Empty;
		}

		public string Name
		{
			get
			{
				return this[eAction.EditName].ToString();
			}
		}
		public eBIType Type
		{
			get
			{
				return m_type;
			}
			set
			{
				m_type = value;
			}
		}
	}
}
