/*
 * Adds the incremental mode to parameter block items.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domOptfileReader3094 : domOptfileReader3093 {
        public domOptfileReader3094(INotifierInteractive a_notifier) : base(a_notifier) { }

		public override domBlockItemParameter LoadBlockItemParameter(XmlElement a_node) {
			var item = base.LoadBlockItemParameter(a_node);
			// Runs after position type and value are read; without the attribute, Incremental
			// keeps its base value.
			if (item != null && a_node.HasAttribute("incremental")) {
				item.Incremental = uEnum<eIncrementality>.Parse(a_node.GetAttribute("incremental"), true);
			}
			return item;
		}
	}
}
