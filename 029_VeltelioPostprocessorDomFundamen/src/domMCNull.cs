/*
 * A command that does nothing: it is never reversible and ignores parameters and new ids. It
 * reports the id "null" and an empty log text, and passes string parameters through unparsed.
 * Clone returns the same instance because the command holds no per-execution state.
 */
using System.Collections;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	public class domMCNull : IModificationCommand 
	{
		#region IModificationCommand Members

		public void Execute() {
		}

		public void Unexecute() {
		}

		public IList Parameters {
			set { }
		}

		public object[] ParseParameters(IList<string> a_value)
		{
			object[] l_params = new List <string> (a_value).ToArray ();
			return l_params;
		}

		public bool Reversible {
			get { return false; }
		}

		public void Init(IModificationManager a_modificationManager) { }

		public object Clone() {
			return this;
		}

		public string Id {
			get { return "null"; }
			set { }
		}

		#endregion

		#region IChild Members

		object m_parent;

		public object Parent {
			get { return m_parent; }
			set { m_parent = value; }
		}

		#endregion
	
		public override string ToString() {
			return string.Empty;
		}
	
	}
}
