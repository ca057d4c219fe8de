using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	///<summary>
	/// Reads and extracts optfiles - derived from domOptfileReader3038:
	///     * now load the minimum arc height
	///</summary>
	public class domOptfileReader3039 : domOptfileReader3038
	{
		#region construction
		public domOptfileReader3039(INotifierInteractive a_notifier):
			base(a_notifier)
		{
		}
		#endregion

		#region LoadConfigArcsSplines
		///<summary>
		/// Process the Arcs and Splines Section.
		///</summary>
		public override void LoadConfigArcsSplines(XmlNode a_node)
		{
			base.LoadConfigArcsSplines(a_node);
			// A missing config-circular element throws here; an empty minHeight becomes 0 through
			// ParseDouble.
			m_optfile.ArcsSplines.MinHeight = ParseDouble(SelectNode(a_node, "pmp:configuration/pmp:config-circular").GetAttribute("minHeight"));
		}
		#endregion
	}
}
