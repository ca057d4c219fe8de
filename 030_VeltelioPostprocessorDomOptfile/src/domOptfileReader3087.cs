/*
 * Adds the choice of workplane source to multi-axis loading.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domOptfileReader3087 : domOptfileReader3086 {
		public domOptfileReader3087(INotifierInteractive a_notifier) : base(a_notifier) {}

		public override bool LoadConfigMultiaxis(XmlNode a_root) {
			// Skips the workplane source when the base reports failure, passing that false result
			// on to callers.
			if (!base.LoadConfigMultiaxis(a_root))
				return false;

			// Runs after the Euler angle style has been read, so both come from the same
			// config-wp-definition element.
			LoadConfigMultiaxisWorkplaneSource(a_root);

			return true;
		}

		/// <summary>
		/// A true approachOriginalWorkplane gives Original. Any other value gives ToolVectorAndOrientation.
		/// </summary>
		protected virtual void LoadConfigMultiaxisWorkplaneSource(XmlNode a_root) {
			var node = SelectNode(a_root, "pmp:configuration/pmp:config-wp-definition");
			m_optfile.Multiaxis.WorkplaneSource = ParseBool( node.GetAttribute( "approachOriginalWorkplane" ) )
				? eWorkplaneSource.Original : eWorkplaneSource.ToolVectorAndOrientation;
		}
	}
}
