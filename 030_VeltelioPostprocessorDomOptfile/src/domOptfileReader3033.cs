using System.Linq;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	///<summary>
	/// Reads and extracts optfiles - derived from domOptfileReader3029:
	///		Derived from domOptfileReader3029
	///     * now load isReadOnly
	///</summary>
	public class domOptfileReader3033 : domOptfileReader3029
	{
		#region construction
		public domOptfileReader3033(INotifierInteractive a_notifier):
			base(a_notifier)
		{
		}
		#endregion
		
		#region LoadParameter
		///<summary>
		/// Load a Parameter
		///</summary>
		///<param name="a_node"></param>
		///<param name="a_format"></param>
		///<returns>The new Parameter</returns>
		public override domParameterBase LoadParameter(XmlElement a_node, domFormat a_format)
		{
			// The base may return null for a node it cannot load, so the flag is set only on a
			// real parameter.
			domParameterBase parameter = base.LoadParameter(a_node, a_format);
			if (parameter != null)
				parameter.IsReadOnly = ( a_node.GetAttribute("access") == "false" );
			return parameter;
		}
		#endregion
	}
}
