/*
 * Base for one row of a comparer property grid. It holds the wrapped object, the side flag, its
 * child lines and a link to the matching row on the other side. Depth and visibility are found by
 * walking up through parent lines, and difference state by walking down through child lines.
 * Subclasses supply Name and ValueString, and ValueString drives the difference check.
 */
namespace Veltelio.Postprocessor.UI.ComparerGui
{
	using Veltelio.Postprocessor.Dom.ComparerApplication;
	using Veltelio.Postprocessor.Dom.Fundamental;
	using Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers;
	using Veltelio.Postprocessor.UI.ApplicationGui;
	using System;

	public abstract class guiPropertyLineBase : Dom.Fundamental.domChild<guiPropertyLineCollection>, IMergeHandler
	{
		protected domComparerApplication m_application;

		private bool m_isLeft;
		private IWrapper m_object;
		private guiPropertyLineCollection m_subLines;
		private guiPropertyLineBase m_lineOpposite;
		private bool m_expanded;
		private bool m_visible = true;

		public guiPropertyLineBase(IWrapper a_object, bool a_isLeft, domComparerApplication a_application)
		{
			m_application = a_application;
			m_isLeft = a_isLeft;
			m_subLines = new guiPropertyLineCollection();
			// Setting the collection's parent lets each child reach this line through ParentLine.
			m_subLines.Parent = this;
			m_object = a_object;
		}

		public bool IsLeft
		{
			get
			{
				return m_isLeft;
			}
		}

		public guiPropertyLineBase ParentLine
		{
			get
			{
				if (Parent == null)
					return null;
				// A line's direct parent is the owning collection, so the owning line is one step
				// further up.
				return Parent.Parent;
			}
		}

		public abstract string Name
		{
			get;
		}

		public abstract string ValueString
		{
			get;
		}

		/// <summary>
		/// Null gives an empty string, and booleans go through eProxyBoolean. Enums use their
		/// localized description, and everything else uses ToString.
		/// </summary>
		protected virtual string ValueToString(object a_obj)
		{
			if (a_obj == null)
				return string.Empty;

			if (a_obj is bool)
			{
				return ((bool)a_obj ? eProxyBoolean.True : eProxyBoolean.False).ToString();
			}

			if (a_obj.GetType().IsEnum)
				return Dom.Fundamental.domEnumConverterBase<Dom.Fundamental.DescriptionLocalisedAttribute>.GetString(a_obj.GetType(), a_obj);

			return a_obj.ToString();
		}

		public int Level
		{
			get
			{
				// Counting starts at -1, so a line whose parent is a root with no parent loops
				// once and gets level 0. A root itself stays at -1.
				int ret = -1;
				var parent = ParentLine;
				while (parent != null)
				{
					parent = parent.ParentLine;
					ret++;
				}
				return ret;
			}
		}

		public IWrapper PropertyObject
		{
			get
			{
				return m_object;
			}
		}

		public bool Visible
		{
			get
			{
				// A line is visible only if its own flag is set and every ancestor is both visible
				// and expanded, checked recursively.
				if (!m_visible)
					return false;
				if (ParentLine != null)
					if (!ParentLine.Visible || !ParentLine.Expanded)
						return false;
				return true;
			}
			set
			{
				m_visible = value;
			}
		}

		private void OnExpandedChanged(bool a_visible)
		{
			// Expanding or collapsing overwrites each direct child's own visibility flag with the
			// new state.
			foreach (var line in SubLines)
				line.Visible = a_visible;
		}

		public guiPropertyLineCollection SubLines
		{
			get
			{
				return m_subLines;
			}
		}

		public virtual bool IsEmpty
		{
			get
			{
				return m_object == null;
			}
		}

		public guiPropertyLineBase OppositeLine
		{
			get
			{
				return m_lineOpposite;
			}
			set {
				m_lineOpposite = value;
			}
		}

		/// <summary>
		/// Проверяет закладку данного узла
		/// </summary>
		/// <returns>
		/// true - у данного узла есть закладка
		/// false - отсутствует
		/// </returns>
		public bool HasOpposite
		{
			get
			{
				if (m_lineOpposite == null)
					return false;
				if ((m_lineOpposite).IsEmpty)
					return false;
				return true;
			}
		}

		/// <summary>
		/// Проверяет закладку данного узла
		/// </summary>
		/// <returns>
		/// true - узлы отличаются
		/// false - не отличаются или отсутветствуют оба
		/// </returns>
		public virtual bool IsDifferent
		{
			get
			{
				// A missing or empty counterpart counts as a difference. Otherwise values are
				// compared by their display strings, so two values with the same text count as
				// equal.
				if (!HasOpposite)
					return true;
				return ValueString != OppositeLine.ValueString;
			}
		}
		public bool HasDifferenceChild
		{
			get
			{
				foreach (var node in m_subLines)
				{
					// A child counts if it differs, has differing descendants, lacks a counterpart
					// or is empty itself. The check walks the whole subtree.
					if (node.IsDifferent || node.HasDifferenceChild || !(node.HasOpposite) || (node.IsEmpty))
						return true;
				}
				return false;
			}
		}

		public bool Expanded
		{
			get
			{
				return m_expanded;
			}
			set
			{
				// Returning early on an unchanged value avoids rewriting the children's visibility
				// flags.
				if (m_expanded == value)
					return;
				m_expanded = value;
				OnExpandedChanged(m_expanded);
			}
		}

		public virtual bool IsMergeAvailable
		{
			get
			{
				// An empty side has nothing to merge from, so it is never mergeable.
				if (m_object == null)
					return false;
				return IsDifferent;
			}
		}

		protected static AllowMergeAttribute s_allowMergeAttribute = new AllowMergeAttribute();

		/// <summary>
		/// Both operations do nothing unless a subclass overrides them.
		/// </summary>
		public virtual void CopyElement()
		{
		}

		public virtual void RemoveElement()
		{
		}

		/// <summary>
		/// Доступ к опции для данного узла.
		/// </summary>
		public Dom.Optfile.domOptfile Optfile
		{
			get
			{
				return IsLeft
					? m_application.Comparison.First
					: m_application.Comparison.Second;
			}
		}

		/// <summary>
		/// Доступ к опции для узла-оппонента.
		/// </summary>
		public Dom.Optfile.domOptfile OptfileOpposite
		{
			get
			{
				return IsLeft
					? m_application.Comparison.Second
					: m_application.Comparison.First;
			}
		}
	}
}
