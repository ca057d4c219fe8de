// Stand-in for the vendored TreeViewAdv's node control base (third-party tree control, no registry serves it): one
// part of a row (icon, text) that reads its value from the model node's property named by DataPropertyName.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace Veltelio.Postprocessor.Controls.TreeView.NodeControls
{
	public abstract class NodeControl
	{
		/// <summary>Name of the model node's property this control shows.</summary>
		public string DataPropertyName { get; set; }

		/// <summary>Width the control takes in the node's row.</summary>
		internal abstract int MeasureWidth(TreeNodeAdv a_node, Graphics a_graphics, Font a_font);

		internal abstract void Draw(TreeNodeAdv a_node, Graphics a_graphics, Rectangle a_bounds, Font a_font, Color a_foreColor);

		/// <summary>The value of the DataPropertyName property of the node's model object, or null.</summary>
		protected object GetValue(TreeNodeAdv a_node)
		{
			if (a_node.Tag == null || string.IsNullOrEmpty(DataPropertyName))
			{
				return null;
			}
			Type l_type = a_node.Tag.GetType();
			PropertyInfo l_property;
			if (!m_properties.TryGetValue(l_type, out l_property))
			{
				l_property = l_type.GetProperty(DataPropertyName, BindingFlags.Public | BindingFlags.Instance);
				m_properties[l_type] = l_property;
			}
			return l_property == null ? null : l_property.GetValue(a_node.Tag, null);
		}

		private readonly Dictionary<Type, PropertyInfo> m_properties = new Dictionary<Type, PropertyInfo>();
	}
}
