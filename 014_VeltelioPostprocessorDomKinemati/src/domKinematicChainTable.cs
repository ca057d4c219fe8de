using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics48
{
	/// <summary> Chain of axis the form the axis chain; table chain
	/// </summary>
	public class domKinematicChainTable : domKinematicChainBase
	{
		#region Fields
		domAttachPointTable m_attachPoint = new domAttachPointTable();
		#endregion

		#region Properties
		/// <summary> Attach point, i.e. position and orientation of the subtable
		/// </summary>
		public domAttachPointTable AttachPoint
		{
			get { return m_attachPoint; }
			set { value.Parent = this; m_attachPoint = value; }
		}
		#endregion

		#region domElement members

		public override object Clone()
		{
			domKinematicChainTable obj = base.Clone<domKinematicChainTable>();
			// The table chain is deep-copied the same way as the head chain.
			obj.AttachPoint = AttachPoint.Clone() as domAttachPointTable;
			obj.Axes = Axes.Clone() as domAxisList;

			return obj;
		}

		public override void Accept(IKinematicsVisitor a_visitor)
		{
			if (a_visitor.VisitStart(this))
			{
				// Here too the attach point is visited before the axes, the same order as in the
				// head chain.
				m_attachPoint.Accept(a_visitor);
				Axes.Accept(a_visitor);

				a_visitor.VisitEnd(this);
			}
		}
		#endregion
	}

}
