using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
	/// <summary> Chain of axis the form the axis chain; table chain
	/// </summary>
	public class domKinematicChainTable : domKinematicChainBase, IKinematicChainTableRO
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

		#region IKinematicChainTableRO
		IAttachPointRO IKinematicChainTableRO.AttachPoint
		{
			get { return m_attachPoint; }
		}

		IKinematicsElementArrayListRO IKinematicChainTableRO.Axes
		{
			get { return Axes; }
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
			Accept(a_visitor, false);
		}

		/// <summary>
		/// With a_bAxesOrder set the axes are visited from the last to the first, the order of
		/// domKinematics.AxisChain.
		/// </summary>
		internal void Accept(IKinematicsVisitor a_visitor, bool a_bAxesOrder)
		{
			if (a_visitor.VisitKinematicChainTableStart(this))
			{
				// Here too the attach point is visited before the axes, the same order as in the
				// head chain.
				m_attachPoint.Accept(a_visitor);
				Axes.Accept(a_visitor, a_bAxesOrder);

				a_visitor.VisitKinematicChainTableEnd(this);
			}
		}
		#endregion
	}

}
