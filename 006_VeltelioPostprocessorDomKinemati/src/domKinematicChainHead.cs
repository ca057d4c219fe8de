/*
 * Head chain: an attach point carrying the head frame plus the inherited axis list, exposed
 * read-only through explicit interface members, and both cloned and visited as owned children.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
	/// <summary> head pf chain, that belongs to head
    /// </summary>
	public class domKinematicChainHead : domKinematicChainBase, IKinematicChainHeadRO
	{
		#region Fields
		domAttachPointHead m_attachPoint = new domAttachPointHead();
		#endregion

		#region Properties
		/// <summary> Attach point, i.e. position and orientation of the subtable
		/// </summary>
		public domAttachPointHead AttachPoint
		{
			get { return m_attachPoint; }
			set { value.Parent = this; m_attachPoint = value; }
		}
		#endregion

		#region IKinematicChainHeadRO
		IAttachPointHeadRO IKinematicChainHeadRO.AttachPoint
		{
			get { return m_attachPoint; }
		}

		IKinematicsElementArrayListRO IKinematicChainHeadRO.Axes
		{
			get { return Axes; }
		}
		#endregion

		#region domElement members

		public override object Clone()
		{
			domKinematicChainHead obj = base.Clone<domKinematicChainHead>();
			// The attach point and the axes are replaced with clones made by their own Clone
			// methods, and the setters reparent them to the copy.
			obj.AttachPoint = AttachPoint.Clone() as domAttachPointHead;
			obj.Axes = Axes.Clone() as domAxisList;

			return obj;
		}

		public override void Accept(IKinematicsVisitor a_visitor)
		{
			if (a_visitor.VisitKinematicChainHeadStart(this))
			{
				m_attachPoint.Accept(a_visitor);
				// Head axes are always walked in list order; only the table chain reverses them
				// for the axes-order visit.
				Axes.Accept(a_visitor);

				a_visitor.VisitKinematicChainHeadEnd(this);
			}
		}
		#endregion
	}
}
