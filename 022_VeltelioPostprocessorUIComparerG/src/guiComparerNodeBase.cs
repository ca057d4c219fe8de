namespace Veltelio.Postprocessor.UI.ComparerGui
{
	using System;
	using System.Drawing;

	using Veltelio.Postprocessor.Dom.OptfileComparer;
	using Veltelio.Postprocessor.UI.ApplicationGui;
	using Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers;
	using Veltelio.Postprocessor.Dom.Fundamental;
	using Veltelio.Postprocessor.Controls.TreeView;
	using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;
	using Veltelio.Postprocessor.Dom.ComparerApplication;


	/// <summary>
	/// Base for a tree node that sits in one of the two mirrored trees and is paired with a node in
	/// the other tree.
	/// </summary>
	public abstract class guiComparerNodeBase : Node, IMergeHandler
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		public guiComparerNodeBase(
			string a_text,
			bool a_isLeft,
			domComparerApplication a_application)
			: base(a_text)
		{
			m_application = a_application;
			IsLeft = a_isLeft;
		}

		/// <summary>
		/// Доступ к опции для данного узла.
		/// </summary>
		public Dom.Optfile.domOptfile Optfile
		{
			get
			{
				// The left tree always shows the first file of the comparison and the right tree
				// the second.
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

		/// <summary>
		/// Возвращает или устанавливает значение, показывающее является ли
		/// данный узел пустым. 
		/// </summary>
		public override bool IsEmpty
		{
			get
			{
				// A node with null or empty text counts as empty, even when the base flag is
				// false.
				return base.IsEmpty || Text == null || Text == "";
			}
			set
			{
				base.IsEmpty = value;
			}
		}

		/// <summary>
		/// Доступ к иконке узла дерева.
		/// </summary>
		public System.Drawing.Image Icon
		{
			get { return m_icon; }
			set { m_icon = value; }
		}

		/// <summary>
		/// Доступ к узлу - противопожнику текущего узла.
		/// </summary>
		public guiComparerNodeBase OppositeNode
		{
			get { return m_node_opposite; }
			set { m_node_opposite = value; }
		}

		/// <summary>
		/// устанавливает значения объекта для доступа через грид.
		/// </summary>
		public void SetPropertyObject(object a_value)
		{
			m_propertyObject = a_value;
		}

		/// <summary>
		/// Доступ к объекту для редактирования.
		/// </summary>
		public IWrapper PropertyObject
		{
			get
			{
				// A new wrapper is made on every read, so each caller gets its own instance tied
				// to the modification manager.
				IWrapper val = domWrapperFactory.Instance.CreateWrapper(m_propertyObject);
				if (val != null)
					val.Modifier = m_application.ModificationManager;
				return val;
			}
		}

		/// <summary>
		/// Доступ к объекту для объединения.
		/// </summary>
		public IAcceptor<IComparisonTupleVisitor> EditObject
		{
			get { return m_editObject; }
			set { m_editObject = value; }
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
				if (m_node_opposite == null)
					return false;
				// An empty placeholder on the other side counts as no opposite at all.
				if ((m_node_opposite).IsEmpty)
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
		public bool IsDifferent
		{
			get
			{
				// A missing opposite is compared as null, so a node without a partner counts as
				// different unless its own wrapper also compares equal to null.
				return !domComparerByContent.Compare(
					PropertyObject,
					m_node_opposite == null ? null : m_node_opposite.PropertyObject);
			}
		}

		public bool HasDifferenceChild
		{
			get
			{
				// Recursive: true if any descendant differs, has no real opposite or is an empty
				// placeholder.
				foreach (guiComparerNodeBase node in Nodes)
				{
					if (node.IsDifferent || node.HasDifferenceChild || !(node.HasOpposite) || (node.IsEmpty))
						return true;
				}
				return false;
			}
		}

		public override bool Expanded
		{
			get
			{
				return base.Expanded;
			}
			set
			{
				base.Expanded = value;
				// Expanding a node also expands every ancestor so the node is shown; collapsing
				// leaves the ancestors alone.
				if (Expanded)
				{
					Node parentTemp = Parent;
					while (parentTemp != null)
					{
						parentTemp.Expanded = Expanded;
						parentTemp = parentTemp.Parent;
					}
				}
			}
		}

		public bool IsMergeAvailable
		{
			get
			{
				// Merge needs a wrapper marked with AllowMergeAttribute and a real difference;
				// PropertyObject is rebuilt on each of these reads.
				return PropertyObject != null &&
					PropertyObject.GetAttributes().Contains(new AllowMergeAttribute()) &&
					IsDifferent;
			}
		}

		/// <summary>
		/// Удаляет элемент. Для включения этой возможности переопределить в наследнике.
		/// </summary>
		public abstract void RemoveElement();

		/// <summary>
		/// Копирует элемент. Для включения этой возможности переопределить в наследнике.
		/// </summary>
		public abstract void CopyElement();

		/// <summary>
		/// Indicates whether node is placed in the left tree.
		/// </summary>
		public bool IsLeft { get; protected set; }

		protected domComparerApplication m_application;
		private System.Drawing.Image m_icon;
		private guiComparerNodeBase m_node_opposite;
		private object m_propertyObject;
		private IAcceptor<IComparisonTupleVisitor> m_editObject;
	}
}
