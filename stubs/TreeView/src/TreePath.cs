// Stand-in for the vendored TreeViewAdv's TreePath (third-party tree control, no registry serves it): the chain of
// model objects from the top level down to one node; an empty path stands for the hidden root.
namespace Veltelio.Postprocessor.Controls.TreeView
{
	public class TreePath
	{
		public static readonly TreePath Empty = new TreePath();

		public TreePath()
		{
			m_path = new object[0];
		}

		public TreePath(object[] a_path)
		{
			m_path = a_path;
		}

		/// <summary>The objects from the top level down to the node.</summary>
		public object[] FullPath
		{
			get { return m_path; }
		}

		/// <summary>The node itself, or null for the empty path.</summary>
		public object LastNode
		{
			get { return m_path.Length > 0 ? m_path[m_path.Length - 1] : null; }
		}

		public bool IsEmpty()
		{
			return m_path.Length == 0;
		}

		private readonly object[] m_path;
	}
}
